using UnityEngine;

// 列表单元: TileList 为每条数据建一个; Start 时 createChildren, 再 setData
public class ListCell : NewBieButton
{
	public object data;
	// 在列表里的序号
	public int cellSeqIndex;

	private bool isCreated = false;
	private bool hasData = false;

	void Start()
	{
		isCreated = true;
		createChildren();
		if (hasData)
			setData(data);
	}

	// TileList 赋数据
	public void setValue(object v)
	{
		data = v;
		hasData = true;
		if (isCreated)
			setData(v);
	}

	protected virtual void createChildren()
	{
	}

	protected virtual void setData(object v)
	{
		data = v;
	}

	// 选中/取消选中: 子类显示自己的选中框
	public virtual void selected(bool b)
	{
	}

	public virtual void clean()
	{
	}
}
