/*
 * Sends and receives length-prefixed messages over one TCP connection, sharing a queue between the
 * frame-loop thread and a background reader. connect starts one reader thread per connection. The
 * reader splits incoming bytes into whole packets and queues each one with the frame number last
 * recorded. dispatch runs each frame and hands queued packets to MsgUtil in arrival order. close
 * drops the socket and the queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// TCP连接。包格式:4字节长度(小端,头+体),8字节头(类型id,错误码),protobuf消息体。
	/// 后台线程收包并用ByteArrayBuffer拆成整包,放进队列;帧循环线程取出派发。
	/// </summary>
	class SocketConnection : IConnection
	{
		private TcpClient client;
		private NetworkStream stream;
		private ConcurrentQueue<KeyValuePair<int, ByteCode>> received = new ConcurrentQueue<KeyValuePair<int, ByteCode>>();	//收到时的帧号,整包
		private volatile int frame;	//帧循环线程最近一次连接、发送或派发时的帧号(后台线程不能读Time.frameCount)

		public bool connect(string ip, int port)
		{
			// Closing first discards any earlier connection and its queued packets, so that
			// connection's reader stops enqueueing once client changes.
			close();
			TcpClient c = new TcpClient();
			try
			{
				c.NoDelay = true;
				c.Connect(ip, port);
			}
			catch (Exception e)
			{
				c.Close();
				Debug.LogError("连接服务器失败 " + ip + ":" + port + " " + e.Message);
				return false;
			}
			client = c;
			stream = c.GetStream();
			frame = Time.frameCount;
			ConnectionManager.getManager().startUpdate();
			Thread reader = new Thread(read);
			reader.IsBackground = true;
			reader.Start(c);
			return true;
		}

		public void sendMsg<T>(T msg)
		{
			if (stream == null)
			{
				Debug.LogWarning("未连接服务器,消息未发送: " + MsgUtil.getTypeId(msg));
				return;
			}
			ByteCode bc = new ByteCode(0);
			BitConverter.GetBytes(MsgUtil.getTypeId(msg)).CopyTo(bc.getHead(), 0);
			// This is set before the write, so a reply that arrives during this frame carries this
			// frame's number and dispatch holds it for the next frame.
			frame = Time.frameCount;
			bc.setBody(MsgUtil.serialize(msg));
			DebugConfig.output(msg, "send", bc.getBody());
			// The packet layout is a 4-byte length, then the 8-byte head at offset 4, then the
			// body at offset 12; the length field holds bc.getLength() and does not count itself.
			byte[] packet = new byte[4 + bc.getLength()];
			BitConverter.GetBytes(bc.getLength()).CopyTo(packet, 0);
			bc.getHead().CopyTo(packet, 4);
			bc.getBody().CopyTo(packet, 12);
			try
			{
				stream.Write(packet, 0, packet.Length);
			}
			catch (Exception e)
			{
				Debug.LogError("发送失败: " + e.Message);
				close();
			}
		}

		public void close()
		{
			if (client != null)
			{
				client.Close();
				client = null;
				stream = null;
			}
			received.Clear();
		}

		/// <summary>
		/// 帧循环线程:派发这一帧发出请求、开始派发之前已收到的整包(这一帧发出的请求,回包下一帧再派发);切换场景时停下,余下的包到新场景里再派发
		/// </summary>
		internal void dispatch()
		{
			KeyValuePair<int, ByteCode> p;
			frame = Time.frameCount;
			// The loop stops at the first packet tagged with the current frame or later, which
			// keeps packets in order: a send at frame 10 tags its reply 10, and since 10 < 10
			// fails, the reply is dispatched at frame 11.
			while (!Application.isLoadingLevel && received.TryPeek(out p) && p.Key < frame && received.TryDequeue(out p))
			{
				DebugConfig.output(p.Value, "recv", p.Value.getBody());
				MsgUtil.dispatch(p.Value);
			}
		}

		//后台线程:读到连接关闭为止
		private void read(object state)
		{
			TcpClient c = (TcpClient)state;
			ByteArrayBuffer buffer = new ByteArrayBuffer();
			byte[] chunk = new byte[8192];
			try
			{
				NetworkStream s = c.GetStream();
				int n;
				while ((n = s.Read(chunk, 0, chunk.Length)) > 0)
				{
					//ByteArrayBuffer会保留传入的数组,每次给一份新的
					byte[] ba = new byte[n];
					Array.Copy(chunk, ba, n);
					buffer.pushByteArray(ba);
					List<byte[]> packets = buffer.split();
					if (packets == null)
						continue;
					foreach (byte[] p in packets)
					{
						ByteCode bc = new ByteCode(p.Length - 8);
						Array.Copy(p, 0, bc.getHead(), 0, 8);
						Array.Copy(p, 8, bc.getBody(), 0, p.Length - 8);
						// Packets read from a connection that has since been closed or replaced
						// are dropped here.
						if (c == client)
							received.Enqueue(new KeyValuePair<int, ByteCode>(frame, bc));
					}
				}
			}
			catch (Exception)
			{
			}
			if (c == client)
				Debug.Log("与服务器的连接已断开");
		}
	}
}
