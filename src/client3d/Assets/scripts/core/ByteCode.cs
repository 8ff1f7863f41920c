/*
 * Wraps a message as an 8-byte head and a body. The head holds the type id as an int at offset 0
 * and the error code as an int at offset 4, both read with BitConverter. getLength returns head
 * length plus body length.
 */
using System;

namespace AssemblyCSharp
{
    public class ByteCode
    {
        byte[] _head;
        byte[] _body;
        public ByteCode(int body_length)
        {
            _head = new byte[8];
            _body = new byte[body_length];
        }
        /// <summary>
        /// Reads the first 4 bytes of whatever head array is currently set, so a head replaced
        /// through setHead must hold at least 8 bytes.
        /// </summary>
        public int getTypeId()
        {
            return BitConverter.ToInt32(getHead(), 0);
        }
        public int getErrorCode()
        {
            byte[]head = getHead();
            return BitConverter.ToInt32(head, 4);
        }
        public byte[] getHead()
        {
            return _head;
        }
        public void setHead(byte[] value)
        {
            _head = value;
        }
        public byte[] getBody()
        {
            return _body;
        }
        public void setBody(byte[] value)
        {
            _body = value;
        }
        public int getLength()
        {
            return _head.Length + _body.Length;
        }
    }
}
