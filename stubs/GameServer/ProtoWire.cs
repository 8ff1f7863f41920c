// Part of the game server stand-in: writes protobuf wire format from a JSON object keyed by field number, so a
// tester writes a reply body by hand from a Proto class's [ProtoMember(n)] numbers:
// integers and booleans -> varint, strings -> UTF-8, objects -> embedded messages, arrays -> repeated fields.
using System;
using System.IO;
using System.Text;
using System.Text.Json;

namespace GameServer
{
	public static class ProtoWire
	{
		public static byte[] Encode(JsonElement message)
		{
			var stream = new MemoryStream();
			foreach (JsonProperty p in message.EnumerateObject())
			{
				int field = int.Parse(p.Name);
				if (p.Value.ValueKind == JsonValueKind.Array)
					foreach (JsonElement item in p.Value.EnumerateArray()) Field(stream, field, item);
				else
					Field(stream, field, p.Value);
			}
			return stream.ToArray();
		}

		static void Field(MemoryStream stream, int field, JsonElement value)
		{
			switch (value.ValueKind)
			{
				case JsonValueKind.Number:
					// Fractional numbers throw here: unlike protobuf, this never writes the
					// fixed32 or fixed64 wire types (float, double).
					if (!value.TryGetInt64(out long number)) throw new FormatException("field " + field + ": only whole numbers");
					Varint(stream, (ulong)field << 3);
					Varint(stream, (ulong)number);
					break;
				case JsonValueKind.True:
				case JsonValueKind.False:
					Varint(stream, (ulong)field << 3);
					Varint(stream, value.GetBoolean() ? 1UL : 0UL);
					break;
				case JsonValueKind.String:
					Delimited(stream, field, Encoding.UTF8.GetBytes(value.GetString()));
					break;
				case JsonValueKind.Object:
					Delimited(stream, field, Encode(value));
					break;
				case JsonValueKind.Null:
					break;
				default:
					throw new FormatException("field " + field + ": " + value.ValueKind + " is not a field value");
			}
		}

		static void Delimited(MemoryStream stream, int field, byte[] bytes)
		{
			Varint(stream, (ulong)field << 3 | 2);
			Varint(stream, (ulong)bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
		}

		static void Varint(MemoryStream stream, ulong value)
		{
			for (; value >= 0x80; value >>= 7) stream.WriteByte((byte)(value | 0x80));
			stream.WriteByte((byte)value);
		}
	}
}
