using PureMVC.Patterns;

namespace AssemblyCSharp
{
	public class DivineProxy : Proxy
	{
		private IConnection con;
		public static string NAME = "DivineProxy";
		public DivineProxy() : base(NAME)
		{
			
		}
	}
}
