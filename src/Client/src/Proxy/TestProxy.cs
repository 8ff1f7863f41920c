/*
 * A test proxy that takes the "default" connection when it is built and registers a listener for
 * message id "1000001" whose handler is empty.
 */
using System;
using PureMVC.Patterns;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class TestProxy:Proxy
{
	public new static string NAME = "TestProxy";
	private IConnection con;

	public TestProxy ():base(NAME)
	{
		
		// The connection is stored in con but not used by anything else in this class.
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("1000001", onMainConnectted); //服务器连接

	}


	private void onMainConnectted (System.Object evt)
	{
	}
}
