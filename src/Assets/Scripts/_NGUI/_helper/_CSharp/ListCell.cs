using UnityEngine;

// 列表单元: TileList 为每条数据建一个, 先 createChildren 再 setData
public class ListCell : NewBieButton
{
	public object data;

	private bool isCreated = false;

	void Start()
	{
		create();
	}

	private void create()
	{
		if (isCreated)
			return;
		isCreated = true;
		createChildren();
	}

	// TileList 赋数据
	public void setValue(object v)
	{
		create();
		data = v;
		setData(v);
	}

	protected virtual void createChildren()
	{
	}

	protected virtual void setData(object v)
	{
		data = v;
	}

	public virtual void clean()
	{
	}
}
