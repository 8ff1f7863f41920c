// Small working replacement of PureMVC (Proxy), written for this game's calls.
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class Proxy : Notifier, IProxy
	{
		public Proxy(string proxyName)
		{
			ProxyName = proxyName;
		}

		public string ProxyName { get; private set; }

		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}
}
