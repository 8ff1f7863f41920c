/*
 * Draws a centred row of page-indicator dots and highlights the selected one. CreateSubviews
 * writes count and selection directly, rebuilds every dot and applies the highlight. The count and
 * index setters rebuild or re-highlight on their own. Dispose removes the dots and resets both
 * values to -1.
 */
using System.Collections.Generic;
using UnityEngine;

public class XPagePointView : MonoBehaviour
{
    #region Public Properties

    const int Space=30;
    private int _count = -1;
    private int _index = -1;
    private List<UISprite> pointList;

    /// <param name="pointCount">点的数量</param>
    public void CreateSubviews(int pointCount, int selectedIndex = 0)
    {
        if (pointList == null)
            pointList = new List<UISprite>();
        _count = pointCount;
        CleanPointList();
        CreatePointList();
        _index = selectedIndex;
        UpdateSelectIndex();
    }

    public void Dispose()
    {
        CleanPointList();
        _count = -1;
        _index = -1;
    }

    #endregion
    
    #region Private Methods
    
    private void CleanPointList()
    {
        if (pointList == null)
            pointList = new List<UISprite>();
        for (int i = pointList.Count, j = 0; j < i; j++)
        {
            Destroy(pointList[j]);
        }
        pointList.Clear();
    }
    
    private void CreatePointList()
    {
        CleanPointList();
        if (count <= 0)
            return;
        
        
        for (int i = 0; i < count; i++)
        {
			UISprite Star=UICreate.createUISprite (gameObject,"btnDotNormal",GetPosition(i),0);
			Star.name="Point_" + (i);
			Star.depth=NGUITools.CalculateNextDepth(gameObject);
            pointList.Add(Star);
        }
    }

    private float GetPosition(int itemIndex)
    {
        float pos=0;
        
        bool isEven = count % 2 == 0;
        
        // Dots sit 30 apart, centred on 0: a count of 4 gives -45, -15, 15, 45, and a count of 3
        // gives -30, 0, 30.
        if (count % 2 == 0)
       		pos = (itemIndex - count / 2) * Space + (int)(Space *0.5f);
        else
		    pos = (itemIndex - count / 2) * Space;

        return pos;
    }
	
	private void UpdateSelectIndex()
	{
		for (int i = pointList.Count, j = 0; j < i; j++)
        {
            pointList[j].spriteName = "btnDotNormal";
        }
		
		// An index of -1 or past the last dot leaves every dot unselected.
		if (index < 0 || index >= pointList.Count)
			return;
		pointList[index].spriteName="btnDotSelected";

	}
	
    #endregion

    #region Public Data AllottedElements
    /// <summary>
    /// 下拉点数量
    /// </summary>
    public int count
    {
        get { return _count; }
        set
        {
            if (_count == value)
                return;

            _count = value;
            // Every rebuilt dot starts normal; the highlight is not reapplied here.
            CreatePointList();
        }
    }

    /// <summary>
    /// 当前下拉点索引
    /// </summary>
    public int index
    {
        get { return _index; }
        set
        {
            // A value equal to count passes this check, and UpdateSelectIndex then highlights no
            // dot.
            if (value>count)
                return;
            if (_index == value)
                return;
            
            _index = value;
			UpdateSelectIndex();
        }
    }
    #endregion
}
