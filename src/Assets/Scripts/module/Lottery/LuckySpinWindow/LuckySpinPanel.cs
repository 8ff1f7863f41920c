/*
 * Runs the wheel itself. InitUI lays out eight item cells on a circle of radius 150, a needle
 * inside the rotating objectMiddle, three draw buttons, a skip-animation checkbox and a detail
 * label. A button click sends sLottery with the wheel type and draw type and locks the shared
 * LuckySpinConfig.canClick flag. SetData fills the cells, the description and the button costs.
 * SetLotteryData spins objectMiddle with iTween to the last won cell. During the spin
 * AnimationUpdate lights the cell under the needle, and when it ends AnimationComplete lights
 * every won cell and unlocks clicks. startIndex carries the needle's resting cell from one spin to
 * the next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class LuckySpinPanel : MonoBehaviour
{
    private GameObject objectMiddle;
    private SimpleBg winTitleBg;
    private UIAtlasSimpleBg spriteNeedle;
    private GameObject content;
    private GameObject eachContent;
    public int windowIndex = 0;

    private List<LuckSpinPanelItem> itemList;
    /// <summary>
    /// This is the cell the needle points at. It starts at 2 because InitUI turns objectMiddle by
    /// 90 degrees and cell i sits at i*45 degrees, and 90/45 = 2.
    /// </summary>
    private int startIndex = 2;
    private Button luckyOneBtn;
    private Button luckyTenBtn;
    private Button luckyFiveTenBtn;
    private CheckBox buySomething;
    private UILabel lblDetail;
    private List<Button> buttonList;
    /// <summary>
    /// Set to false when the skip-animation checkbox is checked.
    /// </summary>
    private bool isEnableAnimation = true;

    // angle
    private float angle;

    // init
    private int eachAngle = 45;
    /// <summary>
    /// The eight cells of 45 degrees fill the circle: 8 x 45 = 360. GetNeedAngle also uses the
    /// literals 8 and 45, so it must change together with these fields.
    /// </summary>
    private int each = 8;

    private LuckySpinPanel()
    {

    }


    private void Start()
    {
        gameObject.name = "LuckySpinPanel";
        InitUI();
    }

	private void InitUI()
	{
		buttonList = new List<Button>();

        // 跳过动画
        buySomething = UICreate.createCheckBox(this.gameObject, "checkbox", 0, 0);
        buySomething.setLabelEffect(UILabel.Effect.None);
        buySomething.name = "autoUseBox";
        buySomething.setLocation(605, -455, 0);
        buySomething.setText("跳过动画");
        // A checked box means skip, so OnStateChange stores the inverse in isEnableAnimation.
        buySomething.onStateChange = OnStateChange;
        // label
        lblDetail = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblDetail.name = "lblDetail";
        lblDetail.depth = 6;
        lblDetail.effectStyle = UILabel.Effect.None;
		lblDetail.transform.localPosition = new Vector3(33, -496, 0);

		// 抽1次
		luckyOneBtn = UICreate.createButton(gameObject, "抽1次", 136, -537, 154, 54, 22);
		luckyOneBtn.onClick = ClickBtn;
        luckyOneBtn.name = "luckyOneBtn";
        luckyOneBtn.styleName = "Button_select_y";
		luckyOneBtn.FontSize = 20;
		luckyOneBtn.effectStyle(UILabel.Effect.Outline, new Color(0.87058824f, 0.4392157f, 0f));

		// 抽10次
		luckyTenBtn = UICreate.createButton(gameObject, "抽10次", 356, -537, 154, 54, 22);
		luckyTenBtn.onClick = ClickBtn;
		luckyTenBtn.name = "luckyTenBtn";
		luckyTenBtn.styleName = "Button_select_y";
		luckyTenBtn.FontSize = 20;
		luckyTenBtn.effectStyle(UILabel.Effect.Outline, new Color(0.87058824f, 0.4392157f, 0f));

		// 抽50次
		luckyFiveTenBtn = UICreate.createButton(gameObject, "抽50次", 575, -537, 154, 54, 22);
		luckyFiveTenBtn.onClick = ClickBtn;
        luckyFiveTenBtn.name = "luckyFiveTenBtn";
        luckyFiveTenBtn.styleName = "Button_select_y";
		luckyFiveTenBtn.FontSize = 20;
		luckyFiveTenBtn.effectStyle(UILabel.Effect.Outline, new Color(0.87058824f, 0.4392157f, 0f));

		// list		
		buttonList.Add(luckyOneBtn);
		buttonList.Add(luckyTenBtn);
		buttonList.Add(luckyFiveTenBtn);

		winTitleBg = UICreate.createSimpleBg (gameObject,UrlManager.GetImagesPath("LuckSpin/spin.png"),371,-305);
		winTitleBg.depth = -1;

		itemList = new List<LuckSpinPanelItem>();
        // T盘容器
        content = UICreate.createGameObject(gameObject, 371, -305, 0);
		content.name = "content";

		objectMiddle = UICreate.createGameObject(content, 0, 0, 0);
        objectMiddle.name = "objectMiddle";


        spriteNeedle = UICreate.createUIAtlasSimpleBg(objectMiddle, UrlManager.ModuleAtlasPath("LuckySpin", "spin", "uiatlas"), 22, 0, 55, 99);
        spriteNeedle.transform.localEulerAngles = new Vector3(0, 0, -90);
        objectMiddle.transform.localEulerAngles = new Vector3(0, 0, 90);

		eachContent = UICreate.createGameObject(content, 0, 0, 0);
		eachContent.name = "eachContent";
		for (var i = 0; i < each; i++)
		{
			GameObject itemObj = UICreate.createGameObject(eachContent, 0, 0, 0);
			itemObj.name = string.Format("tool{0}", i);
			
			// Converts degrees to radians. For example, i = 2 gives PI/2, which puts the cell at
			// (0, 150), straight up where the needle starts.
			float tempAngle = Mathf.PI * i * eachAngle / 180;
			
			itemObj.transform.localPosition = new Vector3(150 * Mathf.Cos(tempAngle), 150 * Mathf.Sin(tempAngle));
			// 调整位置
			switch (i)
			{
				// The cells on the axes (0, 2, 4, 6) are pulled 15 units toward the centre, so
				// cell 0 moves from (150, 0) to (135, 0); the diagonal cells keep radius 150.
				case 0:
					itemObj.transform.localPosition += new Vector3(-15, 0, 0);
					break;
				case 2:
					itemObj.transform.localPosition += new Vector3(0, -15, 0);
					break;
				case 4:
					itemObj.transform.localPosition += new Vector3(15, 0, 0);
					break;
				case 6:
					itemObj.transform.localPosition += new Vector3(0, 15, 0);
					break;
			}

			// The itemList position equals i, so indexes from the server in item_list and
			// item_index_list map directly to cells by angle.
			LuckSpinPanelItem panelItem = itemObj.AddComponent<LuckSpinPanelItem>();

			itemList.Add(panelItem);
		}
    }

    private void OnStateChange(bool isEnable)
    {
        isEnableAnimation = !isEnable;
    }

    private void ClickBtn(GameObject go)
    {
        // canClick is static and shared. It stays false from here until SpinObject or
        // AnimationComplete sets it back, and LuckySpinWindow.OnStart also resets it.
        if (!LuckySpinConfig.canClick)
            return;
        LuckySpinConfig.canClick = false;

        // The button names map to draw types 0, 1 and 2 for 1, 10 and 50 draws; an unmatched name
        // keeps 0.
        var lotteryType = 0;
        switch (go.name)
        {
            case "luckyOneBtn":
                lotteryType = 0;
                break;
            case "luckyTenBtn":
                lotteryType = 1;
                break;
            case "luckyFiveTenBtn":
                lotteryType = 2;
                break;
        }

        Proto10101802 pro = new Proto10101802();
        // type1 is 0 for the purchase wheel and 1 for the recharge wheel, as chosen in SetWindow.
        pro.type1 = windowIndex;
        pro.type2 = lotteryType;

        AppFacade.getInstance().SendNotification("sLottery",pro);
    }

    public void SetData(List<ProtoItem> list, List<int>cost,int line)
    {
        // Reads list[i] for all eight cells, so list must hold at least eight items or an
        // ArgumentOutOfRangeException is thrown.
        for (var i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetTool(list[i]);
        }
        // The purchase wheel (0) describes cumulative spending and the recharge wheel cumulative
        // top-up; either grants one draw per line amount shown.
        if (windowIndex == 0)
        {
            lblDetail.text = string.Format("活动期间角色累计消费[00ff00][u]{0}元宝[/u][-]，获得一次抽奖次数",line);
        }
        else
        {
            lblDetail.text = string.Format("活动期间角色累计充值[00ff00][u]{0}元宝[/u][-]，获得一次抽奖次数",line);
        }
        SetBtn(cost);
        // Clears any highlight left from an earlier result.
        CleanSelect();
    }

    private void SetBtn(List<int>list)
    {
        // cost[i] pairs with buttonList[i] (one, ten, fifty draws). A zero cost leaves that
        // button's text as it is and adds no icon. For example, cost [0, 100, 500] adds " 100" to
        // the ten-draw button and " 500" to the fifty-draw button, each with an icon.
        int i = 0;
        while (i < list.Count)
        {
            if (!(list[i] == 0))
            {
                // The cost is appended to the current text rather than replacing it.
                buttonList[i].setText(buttonList[i].getText() + " " + list[i] );
                buttonList[i].FontSize = 20;
                buttonList[i].label.transform.localPosition = new Vector3(-12, 0, 0);
                StartCoroutine(CreateIcon(buttonList[i]));
            }
            i++;
        }
    }

    private IEnumerator CreateIcon(Button btn)
    {
        // Waits one frame so the label has laid out the appended cost before its width is used to
        // place the icon.
        yield return 1;

        UISprite x = UICreate.createUISprite(btn.label.gameObject, "money_3", 47, 0, null, null);
        x.depth = 5;
        x.SetDimensions(30, 23);
        x.name = "money_3";
        x.pivot = UIWidget.Pivot.Left;
        x.transform.localPosition = new Vector3(btn.label.width/2, 0, 0);
    }

    public void SetLotteryData(List<int> list)
    {
        // The last entry of item_index_list decides where the wheel stops, so the list must not be
        // empty; all the entries are lit once the spin ends.
        SpinObject(list[list.Count - 1], list);
    }
    
    public void SpinObject(int lastIndex, List<int> list)
    {
        if (!isEnableAnimation)
        {
            // With the animation skipped, the results show at once and clicks unlock immediately.
            ShowSelect(list);
            LuckySpinConfig.canClick = true;
            return;
        }
        // An index past the last cell is clamped to 7; negative values are not clamped.
        if (lastIndex >= (each - 1))
            lastIndex = each - 1;

        // GetNeedAngle also moves startIndex to this stop cell before the rotation starts.
        angle = GetNeedAngle(lastIndex);
        Hashtable ht = new Hashtable();
        ht.Add("speed", 500.0f);
        ht.Add("easeType", iTween.EaseType.easeOutCubic);
        ht.Add("z", angle);
        ht.Add("onupdate", "AnimationUpdate");
        ht.Add("onupdateparams", "z");
        ht.Add("onupdatetarget", this.gameObject);
        ht.Add("oncomplete", "AnimationComplete");
        ht.Add("oncompletetarget", this.gameObject);
        ht.Add("oncompleteparams", list);
        // RotateAdd turns objectMiddle by angle degrees around z with an ease-out. iTween calls
        // AnimationUpdate and AnimationComplete on this gameObject by name, so renaming either
        // method silently drops the callback.
        iTween.RotateAdd(objectMiddle, ht);
    }

    private void AnimationComplete(List<int> list)
    {
        ShowSelect(list);
        LuckySpinConfig.canClick = true;
    }

    private void AnimationUpdate()
    {
        float _zAngle = objectMiddle.transform.localEulerAngles.z;
        
        // Unity reports z in the range 0 to 360, so this only turns 0 into 360, which the default
        // index below then covers.
        if (_zAngle <= 0)
            _zAngle += 360;

        // Cell i spans i*45 plus or minus 22.5 degrees. For example, z = 100 falls in 67.5 to
        // 112.5 and lights cell 2. Values from 337.5 up to 360 match no range and keep the default
        // 0.
        int index = 0;

        for (var i = 0; i < each; i++)
        {
            if (_zAngle >= (i * eachAngle - eachAngle / 2f) && _zAngle < ((i + 1) * eachAngle - eachAngle / 2f))
            {
                index = i;
            }
        }

        for (var i = 0; i < each; i++)
        {
            if (i == index)
                itemList[i].SetEnable(true);
            else
                itemList[i].SetEnable(false);
        }
    }

    private void CleanSelect()
    {
        for (var i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetEnable(false);
        }
    }

    private void ShowSelect(List<int> indexList)
    {
        int i = 0;
        for (; i < itemList.Count; i++)
        {
            itemList[i].SetEnable(false);
        }
        i = 0;
        for (; i < indexList.Count; i++)
        {
            int value = indexList[i];
            // Each value must be a valid cell index from 0 to 7; a duplicate just lights the same
            // cell again.
            itemList[value].SetEnable(true);
        }
    }

    public void SetWindow(string name)
    {
        // Any name other than PurchaseSpin, including an empty string, selects the recharge wheel
        // (1).
        if (name == LuckySpinConfig.PurchaseSpin)
            windowIndex = 0;
        else
            windowIndex = 1;
    }

    /// <summary>
    /// Counts the cells to move forward from startIndex to _endIndex, adds 5 to 9 full turns of 8
    /// cells (the integer Range excludes 10), then multiplies by 45. From 2 to 6 with 5 turns gives
    /// (4 + 40) * 45 = 1980 degrees. From 2 back to 1 wraps: 1 + 8 - 1 - 2 + 1 = 7 steps, plus the
    /// turns.
    /// </summary>
    private int GetNeedAngle(int _endIndex)
    {
        int temp = 0;
        if (startIndex > _endIndex)
            temp = _endIndex + each - 1 - startIndex + 1 + 8 * UnityEngine.Random.Range(5, 10);
        else
            temp = _endIndex - startIndex + 8 * UnityEngine.Random.Range(5, 10);

        // Remembering the stop cell lets the next spin start from where the needle now rests.
        startIndex = _endIndex;
        return temp * 45;
    }

    void OnDestroy()
    {
        if (winTitleBg != null)
        {
            winTitleBg.Unload();
            winTitleBg = null;
        }

        if (spriteNeedle != null)
        {
            spriteNeedle.Clean();
            spriteNeedle = null;
        }
    }
}
