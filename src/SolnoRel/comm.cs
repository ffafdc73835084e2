/*
 * Declares a pair of uint dst bounds and an abstract byte-level device: implementations list
 * devices, open one by index at a baud rate, and report each operation's success as a bool.
 */
using System.IO.Ports;
using System.Windows.Forms;

namespace SolnoRel
{
    public struct EPOCH_DST
    {
        public uint dstStart;
        public uint dstStop;
    }

    public abstract class device
    {
        public abstract string[] listDevices();
        public abstract bool open(int device, uint baud);
        public abstract bool close();
        public abstract bool putByte(byte b);
        /// <summary>
        /// The byte read is written into the caller's variable through ref.
        /// </summary>
        public abstract bool getByte(ref byte b);
        public abstract bool flush();
        public abstract bool synchronize();
        public abstract bool signal(bool on);
    }
}
