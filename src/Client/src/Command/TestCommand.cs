/*
 * A test command that reads a notification's body and name, fetches the registered TestProxy and
 * switches on the name. None of its branches calls the proxy.
 */
using System;
using UnityEngine;
using Proto;

namespace  AssemblyCSharp
{

	/// <summary>
	/// UI的命令模式
	/// </summary>
	public class TestCommand : PureMVC.Patterns.SimpleCommand
	{


		public override void Execute (PureMVC.Interfaces.INotification notification)
		{
			System.Object obj = notification.Body;
			string name = notification.Name;

			// The proxy is looked up by its static NAME, so it must already be registered with the
			// facade or the `as` cast yields null.
			TestProxy proxy = Facade.RetrieveProxy(TestProxy.NAME) as TestProxy;

			switch (name) {
			case "":
				break;
			default:
				break;
			}
		}
	}
}
