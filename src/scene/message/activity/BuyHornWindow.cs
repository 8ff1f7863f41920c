/*
 * Provides a small window for picking how many horns to buy. OnStart sets the background, builds
 * the title, a number input starting at 1 and plus, minus and +10 buttons. Every button routes to
 * onBtnClick, which switches on the clicked object's name. The "mybutton" case sends "sBuyHorn"
 * with the chosen count and destroys the window. getInstance creates the window object lazily.
 */
using UnityEngine;
using AssemblyCSharp;

public class BuyHornWidnow :Window
{
    public static BuyHornWidnow instance;
	private UILabel lblTitle;
	private CustomInlayButton add;
	private CustomInlayButton reduce;
	private CustomInlayButton batchAdd;
	private NumTextInput numInput;

	protected override void OnStart ()
	{
		setBGStyle("cellbg1");
		initUI();
		z=-700;
        
        updateReaderQ(3420);
    }

	public void showWindow()
	{
		this.show();
	}

	
	/// <summary>
	/// 初始化页面
	/// </summary>
	private void initUI()
	{
		setSize(345,191);
		content.transform.localPosition = new Vector3(0,107);
		et = UICreate.createLabel(content,LanUtil.getValue(110238),33,-151,100,30,20);
		et.name="titleLabel";
		et.fontSize = 24;
        et.color = Color.black;
		et.depth=1;
        et.effectStyle = UILabel.Effect.None;
		add = UICreate.createCustomInlayButton(content,"add","add","add","",195, -200,onBtnClick,"mall",true);  
		add.setSize(35,35);
		add.setDepth(2);


		// Passes the empty clampInputValue as the input's callback.
		numInput = UICreate.CreateNumTextInput(content,"numInput",95,25,77,-200,clampInputValue);
        numInput._depth = 2;
		numInput.text=1;
        // Sets the input's upper bound to 999 through setMax.
        numInput.setMax(999);
		reduce = UICreate.createCustomInlayButton(content,"reduce","reduce","reduce","",55,-200,onBtnClick,"mall",true);  
		reduce.setSize(35,35);
		reduce.setDepth(2);
		batchAdd = UICreate.createCustomInlayButton(content,"batchAdd","batchAdd","batchAdd","",265,-200,onBtnClick,"mall",false);
		batchAdd.fontSize = 20;
		batchAdd.setText(LanUtil.getValue(100929),false);
		batchAdd.setSize(90,35);
		batchAdd.setTextlabelPosition(Vector3.zero);
		batchAdd.setTextlabelColor(Color.white);
		batchAdd.setDepth(2);
		batchAdd.setSpace(0,0);

		Button buyButton = UICreate.createButton(content,"button",0,0,125,54,22);


		buyButton.setText(LanUtil.getValue("100928"));
		buyButton.setLocation(170,-258,-10);
		buyButton.onClick = onBtnClick;

	}
	
	private void clampInputValue()
    {
	}
	
	private void onBtnClick(GameObject go)
	{
		// The cases match the names given to the buttons at creation.
		switch(go.name)
		{
		case "add":
			numInput.text += 1;
			break;
		case "reduce":
			// Keeps the count at 1 or more: 5 becomes 4, while 1 stays 1.
			if( numInput.text > 1 )
				numInput.text -= 1;
			break;
		case "batchAdd":
			// Adds ten at a time: 1 becomes 11.
			numInput.text += 10;
			break;
		case "mybutton":
            AppFacade.getInstance().SendNotification("sBuyHorn", numInput.text);
            // The window is destroyed right after the request, so each purchase closes it.
            this.destroy();
			break;

		}
	}

	
	/// <summary>
	/// 初始化窗口
	/// </summary>
	static public BuyHornWidnow getInstance()
	{
		// On first call, makes a new GameObject holding this window, names it "ToolUseWindow" and
		// returns the same instance afterwards.
		if(instance == null)
		{
			GameObject winObject = new GameObject();
			instance = winObject.AddComponent<BuyHornWidnow>();
			winObject.name = "ToolUseWindow";
		}
		return instance;
	}

}
