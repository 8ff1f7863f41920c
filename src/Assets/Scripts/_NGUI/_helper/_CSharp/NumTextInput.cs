/*
 * A numeric input. Awake builds a sliced, left-pivoted background, a centred number label and a
 * collider, and a click opens NumberCountWindow. The value entered there is clamped to 0 through
 * max, shown, and then reported through confirmCallBack. Start fires onComplete after Awake, so a
 * caller can assign it right after adding the component.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	// 数字输入框: 点击打开 NumberCountWindow 输入数量(不超过上限), 确定后回调 confirmCallBack; 建好后回调 onComplete
	public class NumTextInput : MonoBehaviour
	{
		public delegate void Complete();

		public VoidCallback confirmCallBack;
		public Complete onComplete;
		public UILabel numTxt;

		private UISprite bg;
		private BoxCollider box;
		private int w = 100;
		private int h = 30;
		/// <summary>
		/// No limit until setMax is called; setMax does not re-clamp the current value.
		/// </summary>
		private int max = int.MaxValue;
		private int num = 1;

		void Awake()
		{
			bg = UICreate.createUISprite(gameObject, Style.getValue("moneyBlank", "upSkin"));
			bg.name = "bg";
			bg.type = UISprite.Type.Sliced;
			bg.pivot = UIWidget.Pivot.Left;
			bg.SetDimensions(w, h);

			numTxt = UICreate.createLabel(gameObject, num.ToString(), w / 2, 0, w, h, 20);
			numTxt.name = "numTxt";
			numTxt.pivot = UIWidget.Pivot.Center;
			numTxt.depth = 1;

			box = gameObject.AddComponent<BoxCollider>();
			setSize(w, h);
			UIEventListener.Get(gameObject).onClick = numClick;
		}

		void Start()
		{
			if (onComplete != null)
				onComplete();
		}

		public void numClick(GameObject go)
		{
			NumberCountWindow.show(onInput);
		}

		private void onInput(int n)
		{
			// Example: with max 5, an input of 9 gives 5 and an input of -3 gives 0.
			text = Mathf.Clamp(n, 0, max);
			if (confirmCallBack != null)
				confirmCallBack();
		}

		/// <summary>
		/// Holds the int value; its setter also updates the label.
		/// </summary>
		public int text
		{
			get { return num; }
			set
			{
				num = value;
				if (numTxt != null)
					numTxt.text = value.ToString();
			}
		}

		public int _depth
		{
			get { return bg.depth; }
			set
			{
				bg.depth = value;
				// The label is kept one depth above the background.
				numTxt.depth = value + 1;
			}
		}

		public void setMax(int max)
		{
			this.max = max;
		}

		public void setSize(int w, int h)
		{
			this.w = w;
			this.h = h;
			bg.SetDimensions(w, h);
			// The background spans 0 to w from its left pivot, so the label and box are centred at
			// w / 2; for example, w 120 gives 60.
			numTxt.transform.localPosition = new Vector3(w / 2, 0, 0);
			box.center = new Vector3(w / 2, 0, 0);
			box.size = new Vector3(w, h, 0);
		}

		public void setLocation(float x, float y)
		{
			gameObject.transform.localPosition = new Vector3(x, y, 0);
		}
	}
}
