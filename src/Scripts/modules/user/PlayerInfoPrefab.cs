/*
 * Drives a character's blood and energy bars. In Start, the component either builds the bar
 * sprites itself or, when isLoadChild is false, finds existing "playerBlood" and "playerEnergy"
 * children and adds a modeBlank sprite. setValue and SetEnergy scale each bar to its value-to-max
 * ratio of the widths set by SetMaxWidth. Small widths switch the bar to Filled, zero lowers its
 * depth, and forceUpdate restores fixed full widths.
 */
using UnityEngine;

public class PlayerInfoPrefab : MonoBehaviour 
{
    void Start()
    {
        if (isLoadChild)
        {
            gameObject.name = "PlayerInfoPrefab";
            UISprite bg = UICreate.createUISprite(this.gameObject, "user_bg_s");

            bg.transform.name = "bg";
            
            playerBlood = UICreate.createSlicedSprite(this.gameObject, "playerBlood_s", MyUISettings.atlas2, 0f, 0f, 1f, -1);

            playerBlood.SetDimensions(83, 11);
            playerBlood.name = "playerBlood";
            playerBlood.pivot = UIWidget.Pivot.TopLeft;
            playerBlood.transform.localPosition = new Vector3(-10, 3.5f, 1);
            playerBlood.depth = 0;

            playerEnergy = UICreate.createSlicedSprite(this.gameObject, "playerEnergy_s", MyUISettings.atlas2, 0f, 0f, 1f, 1);
            playerEnergy.SetDimensions(60,8,1);
            playerEnergy.name = "playerEnergy";
            playerEnergy.pivot = UIWidget.Pivot.TopLeft;
            playerEnergy.transform.localPosition = new Vector3(-14, -9, 1);
            playerEnergy.depth = 0;
        }
        else
        {

            // These children must already exist; otherwise Find returns null and GetComponent
            // throws.
            playerBlood = transform.Find("playerBlood").GetComponent<UISlicedSprite>();

            playerEnergy = transform.Find("playerEnergy").GetComponent<UISlicedSprite>();
            modeBlank = UICreate.createUISprite(this.gameObject, "blankMode", 65f, -99f);
            modeBlank.depth = 0;
            modeBlank.name = "modeBlank";
            modeBlank.SetDimensions(84, 32);
        }
    }

    /// <summary>
    /// 设置宽度
    /// </summary>
    public void  SetMaxWidth(int blood,int energy)
    { 
        // Needed before setValue or SetEnergy when the bars should scale to widths other than the
        // defaults of 169 and 136.
        bloodWidth = blood;
        energyWidth = energy;
    }

	public void setValue(int value, int maxValue)
	{
		if ( this.playerBlood != null)
		{			
			// The ratio is clamped at 1 only above, so values over max draw a full bar. For
			// example, a bloodWidth of 169, value 50 and max 100 give 84.5 and a Sliced width of
			// 84. A max of 0 with a positive value gives an infinite ratio, which is clamped to
			// full.
			float  ratio = (float)value / maxValue;
			currentExp = bloodWidth * (ratio > 1 ? 1 : ratio);
			// At exactly zero the width is left as it was and the bar's depth is lowered to -2;
			// both other branches restore depth 0.
			if (currentExp == 0)
			{
				playerBlood.depth = -2;
			}
			else
			{
				// Below 18 the bar becomes Filled. For example, value 10 of 100 gives 16.9 and a
				// width of 16.
				if (currentExp < 18)
				{
                    // isOffset makes the 3-unit shift happen once on entering the small range, and
                    // the branch below reverses it on leaving, so repeated calls do not drift the
                    // bar.
                    if (!isOffset)
                    {
                        isOffset = true;
                        Vector3 pos = playerBlood.transform.localPosition;
                        playerBlood.transform.localPosition = new Vector3(pos.x + 3, pos.y, pos.z);
                    }
					playerBlood.type = UISprite.Type.Filled; 
					playerBlood.depth = 0;				
					playerBlood.SetDimensions((int)(currentExp ),(int)playerBlood.localSize.y);
				}else
				{
                    if (isOffset)
                    {
                        isOffset = false;
                        Vector3 pos = playerBlood.transform.localPosition;
                        playerBlood.transform.localPosition = new Vector3(pos.x - 3, pos.y, pos.z);
                    }
					playerBlood.type = UISprite.Type.Sliced; 
					playerBlood.depth = 0;				
					playerBlood.SetDimensions((int)(currentExp),(int)playerBlood.localSize.y);
				}
			}
		}
		
    }

    /// <summary>
    /// 设置能量值
    /// </summary>
    public void SetEnergy(long mp, long maxMp)
    {
        if (this.playerEnergy != null)
        {
            // Works like setValue, with a cutoff of 12 and no position shift. currentExp is a
            // shared scratch value that both methods overwrite.
            float ratio = (float)mp / maxMp;
            currentExp = energyWidth * (ratio > 1 ? 1 : ratio);
            if (currentExp == 0)
            {
                playerEnergy.depth = -2;
            }
            else
            {
                if (currentExp < 12)
                {
                    playerEnergy.type = UISprite.Type.Filled;
                    playerEnergy.depth = 0;
                    playerEnergy.SetDimensions((int)(currentExp), (int)playerEnergy.localSize.y);
                }
                else
                {
                    playerEnergy.type = UISprite.Type.Sliced;
                    playerEnergy.depth = 0;
                    playerEnergy.SetDimensions((int)(currentExp), (int)playerEnergy.localSize.y);
                }
            }
                
            
        }


    }
    /// <summary>
    /// 强制刷新 
    /// </summary>
    public void forceUpdate()
    {
        if (this.playerBlood != null)
        {
            // Resets both bars to Sliced at widths 83 and 60, which are the sizes Start gives them
            // when it builds them, rather than to bloodWidth and energyWidth.
            playerBlood.type = UISprite.Type.Sliced;
            playerBlood.SetDimensions(83, (int)playerBlood.localSize.y);
           }
        if (this.playerEnergy != null)
        {
            playerEnergy.type = UISprite.Type.Sliced;
            playerEnergy.SetDimensions(60, (int)playerEnergy.localSize.y);
        }
    }

    /// <summary>
    /// 角色气血
    /// </summary>
    public UISlicedSprite playerBlood;
    /// <summary>
    /// 角色能量
    /// </summary>
    public UISlicedSprite playerEnergy;
    /// <summary>
    /// 内功标识
    /// </summary>
    private UISprite modeBlank;
    /// <summary>
    /// 气血的长度
    /// </summary>
    private int bloodWidth = 169;
    /// <summary>
    /// 能量的长度
    /// </summary>
    private int energyWidth = 136;

    /// <summary>
    /// Must be set before Start runs, because Start reads it once to choose between building the
    /// bar sprites and finding existing ones.
    /// </summary>
    public bool isLoadChild = true;

    public long thingId;
    /// <summary>
    /// 生命或魔法的当前值
    /// </summary>
    private float currentExp;

    /// <summary>
    /// 标记血条是否偏移
    /// </summary>
    private bool isOffset = false;

    

     



   
}
