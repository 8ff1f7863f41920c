/*
 * Polls through the default frame timer for the first monster whose nickname equals data.cid and
 * checks only that monster. Once it is dead or its health has fallen to data.step percent, polling
 * stops and onOver is called. If no monster matches, polling continues.
 */
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 剧情：等名为 data.cid 的怪物血量降到 data.step% 以下（或死去）时回调 onOver
/// </summary>
public class DramaExeCheckBlood : IExeAction
{
	public DramaExeVO data;
	public UIEventListener.VoidDelegate onOver;

	public void start()
	{
		FrameTimerManager.getInstance("default").add(1, 0, check);
	}

	private void check()
	{
		foreach (KeyValuePair<string, ThingPlayer> pair in ThingUtil.things())
		{
			AnimalPlayer monster = pair.Value as AnimalPlayer;
			if (monster == null || monster.data.nickname != data.cid)
				continue;
			AnData an = monster.anData;
			// This uses integer math: with maxHp 2000 and step 30, the condition becomes true once
			// hp is 600 or less.
			if (monster.isDead || an.hp * 100 <= an.maxHp * data.step)
			{
				dispose();
				if (onOver != null)
					onOver(null);
			}
			return;
		}
	}

	public void dispose()
	{
		FrameTimerManager.getInstance("default").remove(check);
	}
}
