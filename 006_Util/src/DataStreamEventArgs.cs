/*
 * Event data holding a byte array; Response returns the constructor's array reference as is,
 * without copying.
 */
using System;
using System.Windows.Forms;

namespace Util
{
    public class DataStreamEventArgs : EventArgs
    {
        private byte[] _bytes;

        public DataStreamEventArgs(byte[] bytes)
        {
            _bytes = bytes;
        }

        public byte[] Response
        {
            get { return _bytes; }
        }
    }
}
