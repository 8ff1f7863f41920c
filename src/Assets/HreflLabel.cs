/*
 * Makes a label clickable and reacts to links in its text. Start gives the object a BoxCollider
 * sized to the label's printed text if it has none, and wires a click handler that opens the item
 * detail and tips panels. OnClick reads the link under the last UI hit and, unless the game state
 * or current scene blocks it, opens a web address in the browser, opens a game module, or starts
 * an automatic route walk.
 */
using AssemblyCSharp;
using System;
using System.Text.RegularExpressions;
using UnityEngine;

	public class HreflLabel : MonoBehaviour
	{
		private UILabel label;

		private void Start()
		{
            label = gameObject.GetComponent<UILabel>();
			if (gameObject.GetComponent<BoxCollider>() == null)
			{
				BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
                // A centered pivot keeps the collider centered on the object; otherwise it is
                // shifted half the width right and half the printed height down, which fits a
                // top-left pivot.
                if (label.pivot == UIWidget.Pivot.Center)
                {
                    boxCollider.center = Vector3.zero;
                }
                else
                {
                    boxCollider.center = new Vector3(label.width / 2, -label.printedSize.y / 2);
                }
                boxCollider.size = new Vector3(label.width, label.printedSize.y);
			}
            UIEventListener listener = UIEventListener.Get(gameObject);
            listener.onClick = onDecClickHandler;
		}
	private void onDecClickHandler(GameObject go)
	{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("itemDetail", -1, 2, null));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TipsPanel", -1, 2, null));
	}
		private void OnClick()
		{
			UILabel component = base.GetComponent<UILabel>();
			string urlAtPosition = component.GetUrlAtPosition(UICamera.lastHit.point);
			// If there is no link under the pointer, or the game state is 2, the click ends with
			// nothing sent.
			if (urlAtPosition == null || DragonRoadUtil.gameState == 2)
			{
				return;
			}
			// Scene ids above 20000 block links, except the three ids listed here.
			if (PlayerData.getInstance().data.sceneId > 20000 && PlayerData.getInstance().data.sceneId != 40103 && PlayerData.getInstance().data.sceneId != 40113 && PlayerData.getInstance().data.sceneId != 40104)
			{
				return;
			}
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("OPENBOX", 0, 2, null));
			string pattern = "((http|ftp|https)://)(([a-zA-Z0-9\\._-]+\\.[a-zA-Z]{2,6})|([0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}))(:[0-9]{1,4})*(/[a-zA-Z0-9\\&%_\\./-~-]*)?";
			Regex regex = new Regex(pattern);
			if (regex.IsMatch(urlAtPosition))
			{
				Application.OpenURL(urlAtPosition);
			}
			else
			{
                if (MainWinUtil.IsCanJump(urlAtPosition))
                {
                    // The module key is the text before the first underscore. The module opens,
                    // after every window is closed, only when its config's isShow is false.
                    if (!ModuleConfig.getInstance().getModule(urlAtPosition.Split(new char[]
					{
						'_'
					})[0], true).isShow)
					{
						NewBieUtil.closeAllWin();
						AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(urlAtPosition.Split(new char[]
						{
							'_'
						})[0], 0, 1, null));
					}
				}
				else if (urlAtPosition.Split(new char[]
				{
					','
				})[0] == "route")
				{
					// A route link is comma-separated as route,sceneId,x,y,thingId. For
					// "route,1001,30,40,7" the target is scene 1001 at (30,40), and thingId 7 sets
					// the action to NPC_TALK; a thingId of 0 leaves the default action.
					AutoRouteVO autoRouteVO = new AutoRouteVO();
					autoRouteVO.sceneId = int.Parse(urlAtPosition.Split(new char[]
					{
						','
					})[1]);
					autoRouteVO.thingId = int.Parse(urlAtPosition.Split(new char[]
					{
						','
					})[4]);
					if (autoRouteVO.thingId != 0)
					{
						autoRouteVO.action = RolePlayer.NPC_TALK;
					}
					autoRouteVO.absolute = new Vector2((float)int.Parse(urlAtPosition.Split(new char[]
					{
						','
					})[2]), (float)int.Parse(urlAtPosition.Split(new char[]
					{
						','
					})[3]));
					// The route is kept in WorldMapUtil.endPoint, and moveTo is then given that
					// same object.
					WorldMapUtil.endPoint = autoRouteVO;
					WorldMapUtil.moveTo(WorldMapUtil.endPoint, false);
				}
			}
		}
	}
