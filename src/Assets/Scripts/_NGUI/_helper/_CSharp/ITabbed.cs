// TabbedPane 的标签页
public interface ITabbed
{
	/// <summary>
	/// This interface only declares signatures; each tab class supplies its own setup, teardown and
	/// both titles.
	/// </summary>
	void init();
	void dispose();
	string getTitle();
	string getEnglishTitle();
}
