/*
 * A plain holder for a level's chapter, level, force, roleLv and isFinish, all set once in the
 * constructor.
 */
using UnityEngine;

public class LevelDetailData{
	public int chapter;
	public int level;
	public int force;
	public int roleLv;
	public bool isFinish;

	public LevelDetailData(int chapter,int level,int force,int roleLv,bool isFinish){
		this.chapter = chapter;
		this.level = level;
		this.force = force;
		this.roleLv = roleLv;
		this.isFinish = isFinish;
	}
	
}
