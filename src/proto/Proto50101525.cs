/*
 * Team worth ranking reply; worth_list reads empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 战队身价排行返回
	[ProtoContract]
	public class Proto50101525
	{
		[ProtoMember(1)]
		public List<ProtoTravPeakWorth> worth_list = new List<ProtoTravPeakWorth>();
	}
}
