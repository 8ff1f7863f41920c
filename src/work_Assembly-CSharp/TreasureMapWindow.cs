/*
 * Runs a tile-swapping picture puzzle for a treasure map and, once it is solved, shows the
 * treasure coordinates with a button that moves the player there. callShow creates or reuses one
 * shared window, stores the data and applies it through setData, which lays out the tiles on a
 * grid and shuffles them while the map is in progress. Clicks select two tiles, neighbouring tiles
 * swap places, and checkDone compares every tile with its home slot. Solving the puzzle, or
 * receiving a state other than 1, marks the window done; after that, clicks are ignored and the
 * path label and button appear.
 */
using AssemblyCSharp;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
public class TreasureMapWindow : Window
{

	private static TreasureMapWindow instance;
	private int ninePicWidth = 185;
	private int ninePicHeight = 204;
	private int fourPicWidth = 278;
	private int fourPicHeight = 204;
	/// <summary>
	/// True when the map has 6 tiles, laid out as 3 columns by 2 rows; otherwise tiles use 2
	/// columns and the wider picture size.
	/// </summary>
	private bool isNine = false;
	private int widthGap = 1;
	private int heightGap = 1;

	private UILabel tipLabel;
	private Button pathBtn;
	private UILabel pathLabel;

	private Image firstImage;

	private Image secondImage;

	private List<Image> imageList;
	private UIAtlasSimpleBg titleLabel;
	private UIAtlasSimpleBg winbg;

	private UIAtlasSimpleBg geBg;
	/// <summary>
	/// Set once the puzzle is solved or arrives solved; blocks further tile selection.
	/// </summary>
	private bool isDone = false;
	private int currentPx;
	private int currentPy;
	private Hashtable _data;
	/// <summary>
	/// True while the puzzle is in progress; tiles are shuffled only then.
	/// </summary>
	private bool isBeigin = false;

	public TreasureMapWindow()
	{
	}

	protected override void OnStart()
	{
		imageList = new List<Image>();
		setWidgetsAreStatic(false);
		initUI();
	}

	protected void initUI()
	{
		setSize(1038, 598);

		winbg =UICreate.createUIAtlasSimpleBg(imageContain.gameObject,UrlManager.ModuleAtlasPath("treasureMap" , "treasureMapBg","uiatlas" ),405, -279, 751, 434, 0.1f);
		pathLabel = UICreate.createLabel(this.content, "label", 0, 0, 100, 30, 20);
		pathLabel.depth = NGUITools.CalculateNextDepth(this.content);
		pathLabel.name = "pathLabel";
		pathLabel.text = "";
		pathLabel.pivot = UIWidget.Pivot.TopLeft;
		pathLabel.lineWidth = 130;
		pathLabel.transform.localPosition = new Vector3(625, -245, 0);
		pathLabel.gameObject.SetActive(false);
		pathLabel.depth = 1;

		pathBtn = UICreate.createButton(this.content, "button", 0, 0, 125, 54, 22);
		pathBtn.setText(LanUtil.getValue(107485));
		pathBtn.setLocation(698, -353, 0);
		pathBtn.setSize(100, 40);
		pathBtn.name = "pathBtn";
		pathBtn.gameObject.SetActive(false);
		pathBtn.onClick = onPathBtnClick;
		pathBtn.setDepth(1);
		// Applies data that callShow stored before the window's UI existed.
		setData(_data);
	}

	/// <summary>
	/// Called with null from setData for a finished map: reveals the coordinates and the path
	/// button and reports the position to FactionUtil.
	/// </summary>
	private void ondoneBtnBtnClick(GameObject btn)
	{
		pathLabel.gameObject.SetActive(true);
		pathBtn.gameObject.SetActive(true);
		pathLabel.text = String.Format(LanUtil.getValue(107486), currentPx, currentPy);
		FactionUtil.isFinishTreasureShowEffect = true;
		FactionUtil.checkTreasure(currentPx, currentPy);

	}

	private void onDigBtnClick(GameObject btn)
	{

	}

	/// <summary>
	/// Stores the target in WorldMapUtil.endVo, then moves straight to it when the player is
	/// already in that scene, or to that scene's special exit point otherwise.
	/// </summary>
	private void onPathBtnClick(GameObject btn)
	{
		BaseVo v = new BaseVo();
		v.posX = currentPx;
		v.posY = currentPy;
		v.sceneId = 10300;

		WorldMapUtil.endVo = v;
		if (PlayerData.getInstance().data.sceneId == v.sceneId)
		{
			WorldMapUtil.move(WorldMapUtil.endVo);
		}
		else
		{
			WorldMapUtil.move(WorldMapUtil.getSpecialExitPoint(v.sceneId));
		}
	}

	public void setData(Hashtable table)
	{
		// All five keys must hold boxed ints, or the casts throw.
		int id = (int)table["id"];
		int counts = (int)table["counts"];  //需要挖出的数量
		int state = (int)table["state"]; //目前是怎么样的状态 1挖完还没完成
		currentPx = (int)table["px"];
		currentPy = (int)table["py"];
		// State 1 means the puzzle is still in progress; any other state shows the map as finished
		// straight away.
		if (state == 1)
		{
			isBeigin = true;
			isDone = false;
		}
		else
		{
			this.done();
			ondoneBtnBtnClick(null);
			isBeigin = false;
		}
		//随机分图片
		isNine = counts == 6;
		if (isNine)
		{
			// The background is created only on the first call, so later calls keep the one chosen
			// then.
			if (geBg == null)
				geBg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("treasureMap", "sixGeBg", "uiatlas"), 319, -279, 561, 413, 0);
		}
		else
		{
			if (geBg == null)
				geBg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("treasureMap", "fourGeBg", "uiatlas"), 319, -279, 561, 413, 0);
		}


		// posArr starts as the home slots in index order, so without shuffling each tile sits in
		// its solved position.
		List<Vector2> posArr = new List<Vector2>();
		//随机生成pos
		for (int i = 1; i <= counts; i++)
		{
			posArr.Add(getPosByIndex(i));
		}

		//判断后初始化6张或者4张图片
		if (isBeigin)
		{
			// Reversing and then swapping ten random pairs scrambles the slots; a pair with equal
			// indices leaves the list unchanged.
			posArr.Reverse();
			int length = posArr.Count;
			for (int i = 0; i < 10; i++)
			{
				int beginIndex = UnityEngine.Random.Range(0, length - 1);
				int endIndex = UnityEngine.Random.Range(0, length - 1);
				posArr = getRandom(beginIndex, endIndex, posArr);
			}
		}



		// Tiles from a previous call are destroyed and any selection is cleared before the new set
		// is built.
		foreach (Image old in imageList)
		{
			if (old != null)
				UnityEngine.Object.Destroy(old.gameObject);
		}
		imageList.Clear();
		clear();

		for (int i = 1; i <= counts; i++)
		{
			string rsp = "";
			if (isNine)
			{
				rsp = UrlManager.GetImagesPath("faction/treasureMap/high/" + id.ToString() + "/" + i.ToString() + ".png");
			}
			else
			{
				rsp = UrlManager.GetImagesPath("faction/treasureMap/low/" + id.ToString() + "/" + i.ToString() + ".png");
			}


			// Tile i loads picture i from the map id's folder and is placed at posArr[i-1]; its
			// name records the id and the index.
			Image image = UICreate.createImage(content, rsp, 0, -10, isNine ? ninePicWidth : fourPicWidth, isNine ? ninePicHeight : fourPicHeight);
			image.setPivot(UIWidget.Pivot.Left);
			image.setLocation((int)posArr[i - 1].x, (int)posArr[i - 1].y, 0);
			image.onClick = onHeadImageClick;
			image.name = id.ToString() + "-" + i.ToString();
			imageList.Add(image);
		}
	}

	private Vector2 getPosByIndex(int index)
	{
		Vector2 v;
		v = new Vector2();
		int colum = isNine ? 3 : 2;
		// Slot position from a 1-based index in rows of colum tiles: with 6 tiles, index 5 gives
		// column 1 and row 1, so x = 179 + 186 = 365 and y = -126 - 205 = -331.
		v.x = 179 + (index - 1) % colum * ((isNine ? ninePicWidth : fourPicWidth) + widthGap);
		v.y = -126 - ((index - 1) / colum) * ((isNine ? ninePicHeight : fourPicHeight) + heightGap);
		return v;
	}


	private List<Vector2> getRandom(int beginIndex, int endIndex, List<Vector2> pos)
	{

		// Equal indices return the list as is; otherwise the two entries swap in place and the
		// same list is returned.
		if (beginIndex.Equals(endIndex))
			return pos;
		else
		{
			Vector2 v = pos[beginIndex];
			Vector2 v2 = pos[endIndex];
			pos[beginIndex] = v2;
			pos[endIndex] = v;
			return pos;
		}
	}

	//==============================>点击交换图片位置
	//第一张图片
	//第二章图片
	//交换位置
	//判断结果是否完成。
	private void onHeadImageClick(GameObject image)
	{
		// Clicking the selected tile again deselects it; the first click highlights a tile, and
		// the second picks its partner and attempts the swap.
		if (isDone)
			return;
		Image target = image.GetComponent<Image>();
		if (firstImage != null && firstImage == target)
		{
			clear();
		}
		else if (firstImage == null)
		{
			firstImage = target;

			FactionUtil.showLightBg(target.gameObject, true, 0, 0, -1,
			(isNine ? ninePicWidth : fourPicWidth) + 20, (isNine ? ninePicHeight : fourPicHeight) + 20, 2);
		}
		else if (secondImage == null)
		{
			secondImage = target;
			swapPicPos();
		}

	}
	//交换位置
	private void swapPicPos()
	{
		if (firstImage != null && secondImage != null)
		{
			// A rejected pair clears the selection and shows an alert without moving anything.
			if (!canSwap())
			{
				clear();
				OperateAlert.getInstance().show(LanUtil.getValue(107487));
				return;
			}
			UnityEngine.Vector3 v1 = firstImage.transform.localPosition;
			UnityEngine.Vector3 v2 = secondImage.transform.localPosition;
			firstImage.setLocation(v2.x, v2.y, v2.z);
			secondImage.setLocation(v1.x, v1.y, v1.z);
			// Checked before clear so the result reflects the swap just made.
			checkDone();
			clear();
		}
	}
	//检查结果
	private void checkDone()
	{
		//位置图像对应  坐上角索引为1 ，横向递增。
		int counts = imageList.Count;
		//当前图片
		Image image = null;
		int currentCounts = 0;
		// imageList keeps creation order, so tile i+1 must sit at slot i+1; the loop stops at the
		// first mismatch, and only a full count counts as solved.
		for (int i = 0; i < counts; i++)
		{
			Vector2 v = getPosByIndex(i + 1);
			image = imageList[i];
			//值为图像中 图片的位置
			if ((int)v.x == (int)image.transform.localPosition.x && (int)v.y == (int)image.transform.localPosition.y)
			{
				currentCounts++;
			}
			else
			{
				break;
			}
		}
		if (currentCounts == counts)
		{
			OperateAlert.getInstance().show(LanUtil.getValue(107488));
			AppFacade.getInstance().SendNotification("sFinishTreasureMap");
			this.done();
		}
	}
	private void done()
	{
		isDone = true;
		isBeigin = false;
	}
	//终于是否可以交换
	private bool canSwap()
	{
		// Allows only neighbours: the same column within 10 units with rows less than 1.5 tile
		// heights apart, or the same row with columns less than 1.5 widths apart. With 6 tiles,
		// adjacent columns are 186 apart, under 277.5, while columns two apart are 372 and
		// rejected; diagonal pairs fail both tests.
		UnityEngine.Vector3 v1 = firstImage.transform.localPosition;
		UnityEngine.Vector3 v2 = secondImage.transform.localPosition;
		//高度误差范围+-10;
		if (DataUtils.absFloat(v1.x - v2.x) < 10 && 
		    DataUtils.absFloat(v1.y - v2.y) < (isNine ?ninePicHeight*1.5 : fourPicHeight*1.5))
		{
			return true;
		}
		else if (DataUtils.absFloat(v1.y - v2.y) < 10 && DataUtils.absFloat(v1.x - v2.x) <( isNine ?ninePicWidth*1.5 : fourPicWidth*1.5))
		{
			return true;
		}
		return false;
	}

	//clear
	private void clear()
	{
		// Drops both selections and hides the highlight shown on the first pick.
		firstImage = null;
		secondImage = null;
		FactionUtil.showLightBg(content, false, 0, 0, 0, 200, 200, 0);
	}
	public static void callShow(Hashtable data)
	{
		// Only one window exists; later calls reuse it and show it again.
		if (instance == null)
		{
			//create
			GameObject go = new GameObject();
			instance = go.AddComponent<TreasureMapWindow>();
			go.name = "TreasureMapWindow";
			go.transform.localPosition = new Vector3(0, 0, -5);
		}
		instance.gameObject.SetActive(true);
		instance.show();
		// setData runs now only if content is already set; the data is stored as well so that
		// initUI applies it when the window starts.
		if (instance.content != null)
			instance.setData(data);
		instance._data = data;
	}

	public static void dispose()
	{
		instance.destroy();
	}
	public override void destroy()
	{
		base.destroy();
	}


	/// <summary>
	/// Deactivates the shared window without destroying it, so callShow can reuse it.
	/// </summary>
	public static void hide()
	{
		instance.gameObject.SetActive(false);
	}
}
