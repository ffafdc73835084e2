using System.IO.Ports;
using System.Windows.Forms;

namespace SolnoRel
{
    public struct EPOCH_DST
    {
        public uint dstStart;
        public uint dstStop;
    }

    /// <summary>
    /// Byte-level serial device access. Each call returns true on success, and getByte writes its
    /// result through the ref argument.
    /// </summary>
    public interface device
    {
        string[] listDevices();
        bool open(int device, uint baud);
        bool close();
        bool putByte(byte b);
        bool getByte(ref byte b);
        bool flush();
        bool synchronize();
        bool signal(bool on);
    }
}
