/*
 * String constants naming six shop pages, from drug and equipment through buyback.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 商店分页
	/// </summary>
	public class ShopConfig
	{
		public const string DRUG = "drug";
		public const string EQUIP = "equip";
		public const string EXPLOIT = "exploit";
		public const string REPUTATION = "reputation";
		public const string POINTS = "points";
		public const string BUYBACK = "buyback";
	}
}
