/*
 * A single list of name strings, which is empty when none arrive.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 结义:询问是否与队友结义(队友名单)
	[ProtoContract]
	public class Proto80101701
	{
		[ProtoMember(1)]
		public List<string> name_list = new List<string>();
	}
}
