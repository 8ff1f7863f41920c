/*
 * A drag-list row showing one scene's name. Clicking it marks the row as selected and starts
 * movement to that scene through WorldMapUtil.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class MapListCell : DragListCell
{
    
    private UILabel nameLabel;
	private UISprite bg;
	/// <summary>
	/// This field is static, so one selection highlight is shared by every MapListCell, and
	/// selecting a row hides the background of the previously selected row.
	/// </summary>
	private static UISprite last;

	private BaseVo infovo;
	private object data;
	protected override void createChildren ()
	{
		transform.localScale = Vector3.one;
		onClick = onAllClick;
		//背景
		UICreate.creategroupSprite(gameObject, "defaultBoard2", 0, -10, 180, 46, 2, 2, 54, 27);
		//创建按下背景框
		bg = UICreate.createUISprite (gameObject, "cellSelect", 0, -10);
		bg.depth = 1;
		bg.SetDimensions (180, 50);
		bg.gameObject.SetActive (false);
		
		//创建名字
		nameLabel = UICreate.createLabel (gameObject,"", 0, -11, 100, 30);
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.name = "nameLabel";
		nameLabel.depth = 2;
		nameLabel.fontSize = 24;
		nameLabel.color = Color.black;
		nameLabel.effectStyle = UILabel.Effect.None;
		
		base.createChildren ();
    }

    private Color32 labelColor = new Color32(4, 77, 131,255);


	void onAllClick(GameObject go)
	{

		// Clicking the row that is already selected skips the toggle but still stops the hook
		// controller and moves again.
		if(last !=bg)
		{
			//关闭上一个选择的背景框
			if(last !=null)
				last.gameObject.SetActive(false);
			last = bg;
			//打开此次选中的背景框
			last.gameObject.SetActive(true);
		}
        
        

        AssemblyCSharp.HookControl.Instance.Stop();
        WorldMapUtil.move(infovo);
	}
	
	protected override void setData (System.Object v)
	{
		data = v;

		initData ();
	}
	
	private void initData(){
		
		infovo = data as BaseVo;
		
        // If setData runs before createChildren, nameLabel is still null and the name stays blank
        // until setData is called again.
        if (infovo != null&&nameLabel!=null)
        {
            nameLabel.text = infovo.name;
        }
	}

    public void resetSelecte(bool light)
    {

    }

	public override void clean ()
	{
		base.clean ();
	}
}
