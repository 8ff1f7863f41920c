/*
 * Joins byte chunks from a stream and cuts them into packets, each framed by a 4-byte length read
 * with BitConverter. pushByteArray appends a chunk and reads a pending length prefix. split then
 * copies out every packet that is complete. Three fields carry state between calls: buffer holds
 * unconsumed bytes, length holds the payload size still expected (0 means no prefix has been read
 * yet), and afterLength is the read offset into buffer. clear resets all three.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
namespace AssemblyCSharp
{
    class ByteArrayBuffer
    {
        //缓冲区
        private byte[] buffer = null;
        //数据总长度
        private int length = 0;
        //处理后的长度
        private int afterLength=0;
        //数据部分
        private List<byte[]> bag;
        private byte[] tempBag;

        /// <summary>
        /// 向buffer压入一段数据
        /// </summary>
        /// <param name="ba"></param>
        public void pushByteArray(byte[] ba)
        {
            // The first chunk becomes the buffer as it is, and its prefix is read at offset 0.
            // Later chunks are concatenated, and the prefix is read at afterLength only when no
            // length is pending.
            if (buffer == null)//第一段数据到来
            {
                readLength(ba, 0);
                buffer = ba;
                return;
            }
            byte[] bu = new byte[buffer.Length+ba.Length];
            buffer.CopyTo(bu, 0);
            ba.CopyTo(bu, buffer.Length);
            buffer = bu;
            this.readLength(buffer, this.afterLength);
        }

        /// <summary>
        /// 读取数据包的长度值
        /// </summary>
        /// <param name="ba"></param>
        private bool readLength(byte[] ba, int position)
        {
            // Reads a prefix only when at least 4 bytes remain and no packet length is waiting.
            // afterLength then moves past the 4 prefix bytes.
            if (ba.Length -  position >= 4 && this.length == 0)
            {
                this.length = BitConverter.ToInt32(ba, position);
                this.afterLength += 4;
                return ba.Length - position >= this.length;
             }
            return false;
        }

        /// <summary>
        /// Returns null until a whole payload is buffered. Example: a 7-byte chunk holding prefix 3
        /// and then bytes a, b, c gives length=3 and afterLength=4. split copies bytes 4 to 6, so
        /// afterLength becomes 7. No further prefix fits, so the buffer is released and one packet
        /// is returned.
        /// </summary>
        public List<byte[]> split()
        {
            try
            {
                //如果为null,长度不够,则继续等待数据
                if (buffer == null || length == 0 || (buffer != null && buffer.Length - afterLength < length))
                {
                    return null;
                }
                bag = new List<byte[]>();
                while (true)
                {
                    tempBag = new byte[length];
                    Array.Copy(buffer, afterLength, tempBag, 0, length);
                    afterLength += length;
                    length = 0;
                    bag.Add(tempBag);
                    // Keeps looping while another prefix was read and bytes remain after it.
                    if (readLength(buffer, this.afterLength) && buffer.Length - afterLength != 0)
                    //如果还没处理完,并且buffer是足够长
                    {
                        continue;
                    }
                    // When every byte is consumed, the buffer and offset are reset. Otherwise the
                    // consumed bytes stay in place and afterLength keeps indexing past them.
                    if (buffer.Length - afterLength == 0)
                    {
                        //清空消耗完的byte[],释放内存
                        buffer = null;
                        afterLength = 0;
                    }
                    break;
                }
            }
            catch (Exception)
            { }
            return bag;
        }

        public void clear()
        {
            this.buffer = null;
            this.length = 0;
            this.afterLength = 0;
        }
    }
}
