/*
 * Event data holding a byte array, stored as passed and publicly read-only.
 */
using System;

namespace WelmeBex.OBD2
{
    public class ByteArrayEventArgs : EventArgs
    {
        public ByteArrayEventArgs(byte[] data)
        {
            this.Data = data;
        }

        public byte[] Data { get; private set; }
    }
}
