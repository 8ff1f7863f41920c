/// <summary>
/// 功能提示的模块id("sClickTipIcon" 点过提示图标的模块)
/// </summary>
public enum ModuleNum
{
	UNITY_PETFUSE_FET_BTN = 1029,	//宠物融合的喂养按钮
}
