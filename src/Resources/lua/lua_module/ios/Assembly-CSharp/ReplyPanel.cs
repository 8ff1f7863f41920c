using UnityEngine;
using SimpleFramework;
using Cmd;
using DeepCore.Log;
using Proto;
using AssemblyCSharp;
using Google.ProtocolBuffers;

public class ReplyVO{
	public long  id;
	public int score;
}
