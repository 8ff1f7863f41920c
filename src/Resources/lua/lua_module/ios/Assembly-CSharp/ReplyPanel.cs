/*
 * Declares ReplyVO, a plain pair of a long id and an int score.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class ReplyVO{
	public long  id;
	public int score;
}
