/*
 * Empty contract; serializing it yields a message with no fields.
 */
using ProtoBuf;

namespace Proto
{
	[ProtoContract]
	public class Proto11403003
	{
	}
}
