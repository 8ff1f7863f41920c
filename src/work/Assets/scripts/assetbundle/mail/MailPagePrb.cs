/*
 * One page-indicator dot with two stacked sprites. setChoose creates them on first use and shows
 * the selected or the normal one.
 */
using UnityEngine;

public class MailPagePrb : MonoBehaviour {
		//元件的属性
		private int w = 17;
		private int h = 17;
		//默认背景
		private UISprite normal;
		//选中时的背景
		private UISprite select;

		/// <summary>
		/// w and h are applied only when the sprites are created, so setSize takes effect only if
		/// it runs before the first setChoose.
		/// </summary>
		private void CreateChildren () {
				if (this.normal == null) {
						this.normal = UICreate.createUISprite (this.gameObject, "btnDotNormal", 0f, 0f);
						this.normal.SetDimensions (this.w, this.h);
						this.normal.name = "Normal";
						this.normal.depth = 1;
				}
				if (this.select == null) {
						this.select = UICreate.createUISprite (this.gameObject, "btnDotSelected", 0f, 0f);
						this.select.SetDimensions (this.w, this.h);
						this.select.name = "Selected";
						this.select.depth = 2;
				}
		}

		// Update is called once per frame
		void Update () {
		}

		/// <summary>
		/// Exactly one of the two sprites is active after each call; MailWindow passes true only
		/// for the dot matching its current page index.
		/// </summary>
		public void setChoose (bool bo) {
				CreateChildren ();
				if (bo) {
						this.normal.gameObject.SetActive (false);
						this.select.gameObject.SetActive (true);
				} else {
						this.normal.gameObject.SetActive (true);
						this.select.gameObject.SetActive (false);
				}
		}
		
		public void setSize (int w, int h) {
				this.w = w;
				this.h = h;
		}
}
