/*
 * A sample ITabbed page for TabbedPane that places one labelled button, with empty init and
 * dispose and a title looked up through LanUtil.
 */
using UnityEngine;

public class TabbedTest : MonoBehaviour, ITabbed
{
	private Button button ;

	void Start()
	{
		createChildren();
	}
	
	protected void createChildren()
	{
		this.gameObject.transform.localScale = Vector3.one;
		
		button = UICreate.createButton( this.gameObject , "button" , 0 , 0 , 125 , 54 , 22 );
		button.setLocation( 200 , -50 , -10 );
		button.setSize( 150 , 30 );
		button.setText( "list button" );
	}

	public void init()
	{
	}
	public void dispose()
	{
	}
	public bool isCreated()
	{
		return true;
	}
	public string getTitle()
	{
		return LanUtil.getValue(110211);
	}
	public string getEnglishTitle()
	{
		// TabbedPane.appendTab uses this as the page GameObject's name.
		return "tab1";
	}
}
