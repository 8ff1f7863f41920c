/*
 * Draws one result slot of the copy window: an item image, a name label 51 units below it and a
 * choose button at y = -78. Init must run before SetData. SetData stores the slot's id and index,
 * resolves the tool data that GetSkillWindow.GetLevel reads, and may load an effect
 * asynchronously. A choose click passes index and id to GetSkillWindow.instance.SetDisableBtn,
 * which calls SetBtnDisable or SetChoose back on the slots.
 */
using AssemblyCSharp;
using UnityEngine;

public class GetSkillWindowItem : MonoBehaviour
{
	/// <summary>
	/// Read by GetSkillWindow.GetLevel for its color; null until SetData runs.
	/// </summary>
	public ToolVO toolVO;

	private GameObject effectObj;

	private GetSkillWindowVO myVO;

	private CustomInlayButton btnChoose;

	private Button buyBtn;

	private UILabel lblExp;

	private UILabel lblName;

	private ToolImage thingImage;

	private int posId;

	public void Init()
	{
		this.thingImage = UICreate.create<ToolImage>(base.gameObject, 0f, 0f, 0f);
		this.thingImage.setSize((float)PackUtil.packImageWidth, (float)PackUtil.packImageHeight);
		this.thingImage.showBind = true;
		this.thingImage.showItemCount = true;
		this.thingImage.cellType = 12;
		this.thingImage.setPackImageDepth(5);
		this.btnChoose = UICreate.createCustomInlayButton(base.gameObject, "btn_small_default", "btn_small_default", "click_Mask", string.Empty, 0, -78, new UIEventListener.VoidDelegate(this.OnClickBtn), "MyUISettings", false);
		this.btnChoose.fontSize = 20;
		this.btnChoose.setText("选择", false);
		this.btnChoose.setSize(68, 35);
		this.btnChoose.setTextlabelPosition(Vector3.zero);
		this.btnChoose.setTextlabelColor(Color.white);
		this.btnChoose.setDepth(5);
		this.btnChoose.SetBoxSize(new Vector3(68f, 35f, 1f));
		this.lblName = UICreate.createLabel(base.gameObject, "label", 0, 0, 100, 30, 20);
		this.lblName.pivot = UIWidget.Pivot.Center;
		this.lblName.transform.localPosition = new Vector3(0f, -51f);
		this.lblName.text = "初级命中";
		this.lblName.effectStyle = UILabel.Effect.None;
		this.lblName.depth = 5;
	}

	public void SetData(GetSkillWindowVO vo)
	{
		this.myVO = vo;
		if (vo.isEffect)
		{
			// The effect loads only when the window marked it; loadCompelete attaches it later.
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_getSb", "effects/pet"), new LoadRequest.DownCompleteDelegate(this.loadCompelete), null, null, null, LoadType.CACHE_AND_REPLACE);
		}
		string id = vo.id;
		this.toolVO = new ToolVO();
		this.toolVO = MoreUtil.PackVo(id);
		this.thingImage.Value = this.toolVO;
		this.lblName.text = this.toolVO.name;
	}

	private void loadCompelete(LoadParam param)
	{
		// The load can finish after the slot is gone; it then returns without creating the effect.
		if (base.transform == null)
		{
			return;
		}
		this.effectObj = (UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_getSb", typeof(GameObject))) as GameObject);
		this.effectObj.transform.parent = base.transform;
		this.effectObj.transform.localScale = Vector3.one;
		this.effectObj.transform.eulerAngles = Vector3.zero;
		this.effectObj.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	private void OnClickBtn(GameObject go)
	{
		// Clicks before SetData are ignored because there is no index or id to pass on.
		if (this.myVO == null)
		{
			return;
		}
		GetSkillWindow.instance.SetDisableBtn(this.myVO.index, this.myVO.id);
	}

	public void SetBtnDisable()
	{
		this.btnChoose.setEnable(false);
	}

	public void SetChoose()
	{
		// The chosen button is not disabled like the others; its box size goes to zero and its
		// text changes.
		this.btnChoose.SetBoxSize(Vector3.zero);
		this.btnChoose.setText("已选择", false);
	}

	public void showGuide()
	{
		NewBieUtil.ShowGuiding(this.btnChoose, null, 1, 0.01f);
	}
}
