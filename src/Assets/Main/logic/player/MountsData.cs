namespace AssemblyCSharp
{
	/// <summary>
	/// 骑着的坐骑
	/// </summary>
	public class MountsData
	{
		public string srcCid;			//坐骑模型资源名
		public int lvl;					//坐骑等级,到进化等级换挂点特效
		public bool useDefault;			//坐骑模型加载失败,用默认模型
	}
}
