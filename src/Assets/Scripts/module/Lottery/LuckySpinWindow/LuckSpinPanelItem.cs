/*
 * Shows one reward cell on the spin wheel. Start builds a clickable ToolImage and begins an
 * asynchronous load of the GUI_luckeyRing effect, which loadUpDateEffectComplete instantiates
 * hidden under the cell. SetTool fills the image from a ProtoItem, and SetEnable shows or hides
 * the effect. SetTool relies on thingImage from Start, so it must not run before Start. SetEnable
 * does nothing while the effect is still loading or if the load failed.
 */
using UnityEngine;
using AssemblyCSharp;

public class LuckSpinPanelItem : MonoBehaviour
{
    private GameObject content;
    private UISprite toolSelect;
    private ToolImage thingImage;
    private ToolVO toolVO;
    private string id = "";
    private GameObject effectObejct;

    private void Start()
    {

        thingImage = UICreate.create<ToolImage>(this.gameObject, 0, 0, 0);
        thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        thingImage.showBind = true;
        thingImage.isCountLabelShow = true;
        thingImage.cellType = 12;
        thingImage.can_click = true;
        thingImage.setBoxColliderPro(Vector3.zero, new Vector3(100, 100, 1));

        thingImage.onClick = (go) =>
        {
        };
        // 		load model      
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_luckeyRing","effects"), loadUpDateEffectComplete, null, null, null, 2);
    }

    private static UIEventListener.VoidDelegate clickBoxCollider;

    // update model
    private void loadUpDateEffectComplete(LoadParam param)
    {
        // Returns without an effect when the bundle lacks the asset, so SetEnable stays a no-op
        // for this cell.
        if (param.assetbundle.Load("GUI_luckeyRing", typeof(GameObject)) == null)
            return;
        effectObejct = Instantiate(param.assetbundle.Load("GUI_luckeyRing", typeof(GameObject))) as GameObject;
        effectObejct.transform.parent = transform;
        effectObejct.transform.localScale = Vector3.one;
        effectObejct.transform.localPosition = new Vector3(0, 0, 0);
        // The effect starts hidden; LuckySpinPanel lights it through SetEnable while spinning and
        // when showing results.
        effectObejct.gameObject.SetActive(false);
    }


    public void SetTool(Proto.ProtoItem itemData)
    {

        // The numeric id is turned into a string for MoreUtil.PackVo, and the amount and bind flag
        // are then written onto the ToolVO it returns.
        id = itemData.id.ToString();
        toolVO = new ToolVO();
		toolVO = MoreUtil.PackVo( id);
        toolVO.counts = itemData.amount;
        toolVO.bind = itemData.bind;
        thingImage.Value = toolVO;
    }

    public void SetEnable(bool isEnable)
    {
        if (effectObejct != null)
            effectObejct.gameObject.SetActive(isEnable);
    }
}
