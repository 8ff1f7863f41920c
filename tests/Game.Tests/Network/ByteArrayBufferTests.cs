/*
 * Checks that ByteArrayBuffer rebuilds framed packets from a byte stream fed in chunks of any
 * size, giving back each whole packet minus its length field once all of its bytes have come.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Xunit;

namespace Game.Tests.Network
{
	public class ByteArrayBufferTests
	{
		/// <summary>
		/// Frames a packet: a 4-byte length counting the bytes after it, the id, four zero bytes,
		/// then the body; a 5-byte body makes 17 bytes with length 13.
		/// </summary>
		static byte[] Packet(int id, int bodyLength)
		{
			byte[] p = new byte[12 + bodyLength];
			BitConverter.GetBytes(8 + bodyLength).CopyTo(p, 0);
			BitConverter.GetBytes(id).CopyTo(p, 4);
			for (int i = 0; i < bodyLength; i++) p[12 + i] = (byte)(id + i);
			return p;
		}

		// 1: every byte alone (length fields cut); 2, 7: packets cut and joined; 1000: several packets in one push.
		[Theory]
		[InlineData(1)]
		[InlineData(2)]
		[InlineData(7)]
		[InlineData(1000)]
		public void SplitGivesWholePacketsHowEverTheStreamIsCut(int chunk)
		{
			byte[][] sent = { Packet(50101801, 0), Packet(50101802, 5), Packet(81400911, 20) };
			byte[] stream = sent.SelectMany(p => p).ToArray();
			var buffer = new ByteArrayBuffer();
			var got = new List<byte[]>();
			for (int at = 0; at < stream.Length; at += chunk)
			{
				buffer.pushByteArray(stream.Skip(at).Take(chunk).ToArray());
				got.AddRange(buffer.split() ?? new List<byte[]>());
			}
			// Each packet comes back, in the order sent, without its first 4 bytes.
			Assert.Equal(sent.Select(p => p.Skip(4).ToArray()), got);
		}
	}
}
