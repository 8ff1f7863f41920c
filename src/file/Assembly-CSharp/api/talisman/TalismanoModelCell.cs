/*
 * Sets the label from the rank level and queues an asynchronous model load. LoadModelComplete then
 * replaces the shown model only if the load still matches the latest requested source.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 法宝窗口左侧的模型:加载预览等级那一阶的法宝模型,标签写出预览的阶级(未达到的为灰色)
/// </summary>
public class TalismanoModelCell : MonoBehaviour
{
    private GameObject model;
    private string modelSrc;
    private float modelScale = 1;

    public void SetData(TalismanVo vo, UILabel viewLb)
    {
        viewLb.text = TalismanData.GetLvlName(vo.rankLvl);
        viewLb.color = vo.activityState == 1 ? Color.white : Color.gray;

        // The model stage is rankLvl / 10 + 1 in integer division, so rankLvl 0 to 9 picks stage 1
        // and 25 picks stage 3.
        string src = JsonUtil.getString(TalismanData.getConfig(), vo.id + ".srcId." + (vo.rankLvl / 10 + 1));
        if (src == modelSrc) return;
        modelSrc = src;
        modelScale = JsonUtil.getFloat(TalismanData.getConfig(), vo.id + ".scale");
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(src, "roles"), LoadModelComplete, src);
    }

    private void LoadModelComplete(LoadParam param)
    {
        LoadManager.getInstance().removeResource(param.url);
        // Drops the result if the component was destroyed, or if a newer SetData asked for another
        // source in the meantime.
        if (this == null || param.customParam.ToString() != modelSrc) return;
        if (model != null) Destroy(model);
        model = Instantiate(param.assetbundle.Load(modelSrc, typeof(GameObject))) as GameObject;
        model.name = modelSrc;
        model.transform.parent = transform;
        model.transform.localPosition = Vector3.zero;
        model.transform.localScale = modelScale * Vector3.one;
        EffectUitl.resetShader(model.transform);
    }

    public void dispose()
    {
        Destroy(gameObject);
    }
}
