/*
 * Keeps the buffs the server pushes. Each 80100006 message is unpacked into a fresh list of
 * BuffVo, which is stored in the static buffList and handed to BuffPanel if the panel already
 * exists, so the latest list is still there after the message is handled.
 */
using System.Collections.Generic;
using Proto;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// 身上的增益:服务器推来的增益列表,交给主界面的增益图标(BuffPanel;进游戏时推来的,主界面建好时取)
	/// </summary>
	public class BuffProxy : Proxy
	{
		public new const string NAME = "BuffProxy";
		public static List<BuffVo> buffList;

		public BuffProxy() : base(NAME)
		{
			MsgUtil.addEventListener("80100006", onBuffList);
		}

		private void onBuffList(object evt)
		{
			Proto80100006 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80100006)) as Proto80100006;
			List<BuffVo> list = new List<BuffVo>();
			foreach (ProtoBuff buff in msg.buff_list)
			{
				BuffVo vo = new BuffVo();
				vo.buffId = buff.buff_id;
				vo.endTime = buff.end_time;
				foreach (int v in buff.value_list)
					vo.valueList.Add(v);
				list.Add(vo);
			}
			// The static field is replaced rather than added to, so it holds only the latest push.
			buffList = list;
			if (BuffPanel.Instance != null)
				BuffPanel.Instance.setData(list);
		}
	}
}
