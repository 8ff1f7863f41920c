using UnityEngine;

/// <summary>
/// 镶嵌格子的数据:type 1 装备上的孔 2 下方宝石列表;孔是否开启与开启要求,孔里/列表里的宝石,拖动时挂到的父节点
/// </summary>
public class InlayData
{
	public int type;
	public bool isOpen;
	public int openLvl;
	public ToolVO toolVo;
	public Transform tranParent;
}
