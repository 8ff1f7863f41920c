/*
 * Draws one tab button in the serving activity's sub-activity list; clicking it moves a shared
 * selection highlight onto the button and requests that sub-activity by its index. setData shows
 * the title and a tip dot when rewards are waiting.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class SAButtonListItem : DragListCell
	{
		private UISprite tipsSprite;

		public  Proto.PActPanelInfo data;//子活动数据
		private UIAtlasSimpleBg buttonPic;
		private UILabel activityName;

		/// <summary>
		/// Both highlight widgets are static, created by the first button and then re-parented to
		/// whichever button was clicked last, so only one selection shows.
		/// </summary>
		private static UIAtlasSimpleBg selectPic;

		private static UIAtlasSimpleBg selectEffect;

		protected override void createChildren()
		{
			onClick = onBtnClick;
			if (selectEffect == null)
			{
				selectEffect = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("servingActivity", "select_effect", "uiatlas"), 0, 0, 174, 75, 0);
				selectEffect.depth = 3;

				selectPic = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("servingActivity", "button_light", "uiatlas"), 0, 0, 155, 55, 0);
				selectPic.depth = 2;
			}

			activityName = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
			activityName.pivot = UIWidget.Pivot.Center;
			activityName.transform.localPosition = Vector3.zero;
			activityName.depth = 3;

			buttonPic = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("servingActivity", "button_normal", "uiatlas"), 0, 0, 155, 55, 0);
			buttonPic.depth = 1;
			// The base class builds its children after this button's own widgets.
			base.createChildren();
		}
		private void baseCreateChildren()
		{
			base.createChildren();
		}
		private void onBtnClick(GameObject go)
		{
			AudioUtil.playClickBtnSound();
			selectEffect.transform.parent = this.transform;
			selectEffect.transform.localPosition = Vector3.zero;
			selectPic.transform.parent = this.transform;
			selectPic.transform.localPosition = Vector3.zero;
			// act_index comes from the last bound data, so setData must run before a click.
			AppFacade.getInstance().SendNotification("sOpenActivity", data.act_index);
		}

		protected override void setData(object v)
		{
			data = v as Proto.PActPanelInfo;
			activityName.text = data.title;
			ShowTips(data.reward_count>0);
		}

		public override void clean()
		{

		}

		public void ShowTips(bool show)
		{
			if (show)
			{
				// The tip dot is created once per button and destroyed when no rewards remain, so
				// repeated calls do not stack sprites.
				if (tipsSprite == null)
				{
					tipsSprite = UICreate.createUISprite(this.gameObject, "tipsIcon", width / 2 - 15, height / 2 - 10);
					tipsSprite.name = "tipsSprite";
					tipsSprite.depth = 4;
					tipsSprite.SetDimensions(15, 15);
				}
			}
			else
			{
				if (tipsSprite != null )
				{
					GameObject.Destroy(tipsSprite.gameObject);
					tipsSprite = null;
				}
			}
		}
	}
}
