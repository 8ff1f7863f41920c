/*
 * Plays a sprite-sheet animation by moving the main texture's offset over a grid of rowCount ×
 * colCount cells, shown one cell at a time. Start scales the texture so exactly one cell fills the
 * surface. Update then steps one column every 1/fps seconds, wraps at the end of a row, and either
 * stops, repeats the row or moves on to the next row. play only chooses the row through
 * animationDic. Every write goes to mat when it is assigned, and to the renderer's own material
 * otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class SequenceFrame : MonoBehaviour
{
    public int rowCount = 3;
    public int colCount = 4;
    public int fps = 3;
    public bool isLoop = true;
    public bool playAll = false;

    /// <summary>
    /// 动画播放情况
    /// 注意：动画名字对应了动画的行数（从0开始）
    /// </summary>
    public Dictionary<string,int> animationDic = new Dictionary<string, int>();

    private float curTime = 0.0f;
    private float lastTime = 0.0f;

    private int curRow = 0;
    private int curCol = 0;

    private bool isEnd = false;

    public Material mat;

    void Start () 
    {
        if (mat != null)
        {
            // Scale 1/colCount by 1/rowCount shows one cell; with 4 columns and 3 rows that is
            // 0.25 × 0.333 of the texture.
            mat.SetTextureScale("_MainTex",new Vector2(1f/colCount,1f/rowCount));
            mat.SetTextureOffset("_MainTex", new Vector2(0, 0));
        }
        else
        {
            renderer.material.SetTextureScale("_MainTex", new Vector2(1f / colCount, 1f / rowCount));
            renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
        }
	}

    void Update()
    {
        if (isEnd)
            return;

        // curTime grows only in the else branch, so the frame that advances a column adds no time.
        // A step therefore takes 1/fps seconds plus one frame. With fps at 0 the threshold is
        // infinite and the animation never advances.
        if (curTime >= lastTime + 1f / fps)
        {
            curCol++;

            if (curCol >= colCount)
            {
                curCol = 0;

                // A non-looping animation returns before the offset is written, so it stays on the
                // row's last column rather than showing column 0 again.
                if (!isLoop)//如果不是循环播放
                {
                    isEnd = true;
                    return;
                }

                // Without playAll a looping animation repeats the current row, which play may have
                // chosen.
                if (playAll)//是否不断换行播放
                {
                    curRow++;

                    if (curRow >= rowCount)
                        curRow = 0;
                }
            }
            if (mat != null)
                mat.SetTextureOffset("_MainTex",  new Vector2(curCol * 1f / colCount, curRow * 1f / rowCount)); 
            else
                renderer.material.SetTextureOffset("_MainTex", new Vector2(curCol * 1f / colCount, curRow * 1f / rowCount)); 

            lastTime = curTime;
        }
        else
        {
            curTime += Time.deltaTime;
        }
    }

    public void play(string name)
    {
        // The name must be a key of animationDic, or the indexer throws. The column is kept, so
        // the new row carries on from the current column.
        curRow = animationDic[name];
    }
}
