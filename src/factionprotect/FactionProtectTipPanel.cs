/*
 * Shows a small faction protect tip panel under the main UI: a countdown, two formatted values, a
 * mode line and a fixed red tip. getInstance creates the single panel lazily, and setData stores
 * its four values and writes them to any labels that already exist. If setData runs before Start
 * has built the labels, only the fields are stored, and initUI replays them once the labels exist.
 * setData also restarts a one-second repeating countdown. destroy cancels that timer, clears
 * isShow and the static instance, and destroys the object, so the next getInstance builds a new
 * panel.
 */
using UnityEngine;
using AssemblyCSharp;
namespace AssemblyCSharp {
	public class FactionProtectTipPanel:MonoBehaviour {
		/// <summary>
		/// Remaining seconds of the countdown; onTimeFrame lowers it by one each second and holds
		/// it at zero.
		/// </summary>
		private int _str1=0;
		private string _str2="";
		private string _str3="";
		private int _str4=0;
		
		private UILabel timeTxt;
		private UILabel boTxt;
		private UILabel monsterTxt;
		private UILabel tipLabel;
		
		private static FactionProtectTipPanel instance;
		public static bool isShow=false;
		private UISprite bg;
		private UILabel type;
		
		/// <summary>
		/// The panel is created once under the main UI at (25, 396) and reused until destroy clears
		/// the static field.
		/// </summary>
		public static FactionProtectTipPanel getInstance() {
			if (instance == null) {
				instance = UICreate.create<FactionProtectTipPanel>(DataUtils.getMainUIGo,25,396);
				instance.gameObject.name="FactionProtectTipPanel";
			}
			return instance;
		}
		private void Start() {
			initUI ();
		}
		private void initUI() {
			this.gameObject.transform.localScale=new Vector3(1,1,1);
			bg = UICreate.createUISprite (gameObject, "task_cell_bg", 0,0);
			bg.transform.localScale=new Vector3(300,140,0);
			bg.transform.localPosition=new Vector3(190,-145,2);
			
			if (timeTxt == null) {
				timeTxt = UICreate.createLabel (gameObject, "label", 0, 0, 100, 30, 20);
				timeTxt.depth=NGUITools.CalculateNextDepth(gameObject);
				timeTxt.name="timeTxt";
				timeTxt.transform.localPosition=new Vector3(74,-103,0);
				timeTxt.text="";
				timeTxt.color=Color.white;
			}
			if (boTxt == null) {
				boTxt = UICreate.createLabel (gameObject, "label", 0, 0, 100, 30, 20);
				boTxt.depth=NGUITools.CalculateNextDepth(gameObject);
				boTxt.name="boTxt";
				boTxt.transform.localPosition=new Vector3(74,-130,0);
				boTxt.text="";
				boTxt.color=Color.white;
			}
			if (monsterTxt == null) {
				monsterTxt = UICreate.createLabel (gameObject, "label", 0, 0, 100, 30, 20);
				monsterTxt.depth=NGUITools.CalculateNextDepth(gameObject);
				monsterTxt.name="monsterTxt";
				monsterTxt.transform.localPosition=new Vector3(74,-158,0);
				monsterTxt.text="";
				monsterTxt.color=Color.white;
			}
			if (tipLabel == null) {
				tipLabel = UICreate.createLabel (gameObject, "label", 0, 0, 100, 30, 20);
				tipLabel.depth=NGUITools.CalculateNextDepth(gameObject);
				tipLabel.name="tipLabel";
				tipLabel.transform.localPosition=new Vector3(42,-203,0);
				tipLabel.text=LanUtil.getValue("104805");
				tipLabel.color=Color.red;
			}
			if (type == null) {
				type = UICreate.createLabel (gameObject, "label", 0, 0, 100, 30, 20);
				type.depth=NGUITools.CalculateNextDepth(gameObject);
				type.name="type";
				type.transform.localPosition=new Vector3(74,-182,0);
				type.text="";
				type.color=Color.white;
			}
			
			// Replays the values of any setData call made before the labels existed; otherwise it
			// shows the zero and empty defaults.
			setData (_str1, _str2,_str3,_str4);
		}
		public void setData(int indexStr ,string nameStr,string valueStr,int mode) {
			// isShow turns true even when the labels are not built yet, so destroy works on a
			// panel that has not started.
			isShow = true;
			_str1=indexStr;
			_str2=nameStr;
			_str3=valueStr;
			_str4=mode;
			if (type != null) {
				type.text=string.Format(LanUtil.getValue("110561"),getValue(mode));
			}
			if (timeTxt != null) {
				timeTxt.text=string.Format(LanUtil.getValue("104806"),TimeTransform.getInstance().transSeconds5(_str1));
				// The old timer is cancelled before a new one starts; without this, two setData
				// calls would tick twice per second.
				CancelInvoke("onTimeFrame");
				InvokeRepeating ("onTimeFrame", 1, 1);
			}
			if (boTxt != null) {
				boTxt.text=string.Format(LanUtil.getValue("104807"),nameStr);
			}
			if (monsterTxt != null) {
				monsterTxt.text=string.Format(LanUtil.getValue("104808"),valueStr);
			}
		}
		/// <summary>
		/// Maps mode 0, 1 and 2 to localized text; any other mode gives an empty string in the type
		/// line.
		/// </summary>
		private string getValue(int i) {
			string value="";
			switch(i) {
			case 0:
				value=LanUtil.getValue(110253);
				break;
			case 1:
				value=LanUtil.getValue(110254);
				break;
			case 2:
				value=LanUtil.getValue(110255);
				break;
			}
			return value;
		}
		/// <summary>
		/// Example: at 3 the ticks show 2, 1, 0 and then stay at 0, because the repeating timer
		/// keeps running until destroy.
		/// </summary>
		private void onTimeFrame() {
			_str1--;
			if (this._str1 > 0) {
			} else {
				_str1 = 0;
			}
			timeTxt.text=string.Format(LanUtil.getValue("104806"),TimeTransform.getInstance().transSeconds5(_str1));
		}
		public void setLocation(float x, float y, float z = 0) {
			this.gameObject.transform.localPosition = new Vector3(x, y, z);
		}
		public void destroy() {
			// A second destroy call, or one made after isShow was reset, does nothing.
			if (!isShow)
				return;
			CancelInvoke("onTimeFrame");
			isShow=false;
			if (bg != null) {
				bg=null;
			}
			// Clearing the static instance lets getInstance build a fresh panel next time.
			instance=null;
			GameObject.Destroy(this.gameObject);
			
		}
	}
}
