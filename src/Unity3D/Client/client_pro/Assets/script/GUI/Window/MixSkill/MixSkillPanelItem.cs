/*
 * Builds one titled section of the book-selection panel. The title is entry num of the pet
 * config's skillBook.title list, followed by one MixMixItem per ID in list, five per row. Each
 * SetData call adds a new title, background and set of items.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
public class MixSkillPanelItem : MonoBehaviour
{
	private UILabel lblTitle;
	private UISprite spriteBg;
	bool isChange = false;


	public void SetData (List<object> list, int num)
	{
		object value = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("pet"),"skillBook.title");
		List<object> content = value as List<object>;
		
		lblTitle=UICreate.createLabel(gameObject,"label");
		lblTitle.text=content[num].ToString();
		lblTitle.pivot=UIWidget.Pivot.Center;
		lblTitle.transform.localPosition=Vector3.zero;
		lblTitle.depth=5;
		
		spriteBg=UICreate.createUISprite(gameObject,"titleBg6",0,0);
		spriteBg.SetDimensions (498, 37);
		spriteBg.depth = 2;
		
		int count = list.Count;
		// For example, 12 IDs give 2 full rows plus 2 items in a third row. x runs from -200 to
		// 200 in steps of 100; y starts at -75 and drops 100 per row.
		int rowNum = count / 5;
		int remainder = count % 5;
		int i = 0;
		
		//没多出来需要新行的情况
		if (remainder == 0)
		{
			for (int j = 0; j < rowNum; j++)
			{
				for (int k = 0; k < 5; k++)
				{
					GameObject item = UICreate.createGameObject(gameObject,0.0F,0.0F);
					item.transform.localPosition = new Vector3((k-2)*100,-75-j*100);
					MixMixItem mmItem = item.AddComponent<MixMixItem>();
					mmItem.Init();
					mmItem.SetData(list[i].ToString());
					mmItem.gameObject.name = "item_"+i;
					i++;
				}
			}
		}
		else
		{
			int num1 = 0;
			for (int j = 0; j < rowNum; j++)
			{
				for (int k = 0; k < 5; k++)
				{
					GameObject item = UICreate.createGameObject(gameObject,0.0F,0.0F);
					item.transform.localPosition = new Vector3((k-2)*100,-75-j*100);
					MixMixItem mmItem = item.AddComponent<MixMixItem>();
					mmItem.Init();
					mmItem.SetData(list[i].ToString());
					mmItem.gameObject.name = "item_"+i;
					i++;
				}
			}
			num1 = rowNum;
			// Leftover items start at x -200 in the row below the full rows, so the last row is
			// left-aligned.
			for (int k = 0; k < remainder; k++)
			{
				GameObject item = UICreate.createGameObject(gameObject,0.0F,0.0F);
				item.transform.localPosition = new Vector3((k-2)*100,-75-num1*100);
				MixMixItem mmItem = item.AddComponent<MixMixItem>();
				mmItem.Init();
				mmItem.SetData(list[i].ToString());
				mmItem.gameObject.name = "item_"+i;
				i++;
			}
		}
	}
}
