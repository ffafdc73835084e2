/*
 * Holds one frame's header fields and a fixed content buffer, with helpers that read and write
 * values at byte offsets in the content. The typed packet classes build their properties on these
 * helpers, and communication fills and sends instances. Multi-byte values go through BitConverter,
 * so they follow the host byte order. The separate size field says how many content bytes are
 * sent.
 */
using System;
using System.Text;

namespace SolnoRel
{
    public class packet
    {
        // Constantes
        public const uint MAX_CONTENT_SIZE = 1058;  // Maximum size of data content in different directions
        /// <summary>
        /// This equals the frame start byte, so it is escaped whenever it is sent as dest or
        /// source.
        /// </summary>
        public const byte MASTER_ID = 0xff;
        public const byte ALL_ID = 0x00;
        /// <summary>
        /// Static and shared: each new packet copies it into dest at construction, so changing it
        /// only affects packets created afterwards.
        /// </summary>
        public static byte defaultDest;

        // attributes
        public byte dest;
        public byte source;
        public byte type;
        public ushort size;
        public ushort sequence;
        /// <summary>
        /// Always MAX_CONTENT_SIZE long whatever size says; bytes past size keep whatever they held
        /// before.
        /// </summary>
        public byte[] content = new byte[MAX_CONTENT_SIZE];

        // Constructor, set default destination and discater as source
        public packet()
        {
            dest = defaultDest;
            source = MASTER_ID;
        }

        // Copy the packet
        public void copyTo(packet pkt)
        {
            pkt.dest = dest;
            pkt.source = source;
            pkt.type = type;
            pkt.size = size;
            pkt.sequence = sequence;
            // Copies the whole buffer and not only size bytes, so pkt must have a buffer of at
            // least MAX_CONTENT_SIZE.
            for (uint i = 0; i < MAX_CONTENT_SIZE; i++)
                pkt.content[i] = content[i];
        }

        // Message functions
        public void contentWriteByte(byte b, int offset) { content[offset] = b; }

        public void contentWriteBytes(byte[] bytes, uint num, int offset)
        {
            // Writes exactly num bytes, padding with zeros when bytes is shorter and ignoring any
            // extra input.
            for (uint i = 0; i < num; i++)
                content[offset + i] = (i < bytes.Length) ? bytes[i] : (byte)0;
        }

        public void contentWriteBytes(byte[] bytes, int offset)
        {
            for (uint i = 0; i < bytes.Length; i++)
                content[offset + i] = bytes[i];
        }

        public void contentWriteUInt16(ushort u16, int offset)
        {
            // BitConverter uses the host byte order; on little-endian hosts this matches the
            // low-byte-first order used for size and sequence on the wire.
            byte[] b = BitConverter.GetBytes(u16);
            contentWriteBytes(b, offset);
        }

        public void contentWriteUInt32(uint u32, int offset)
        {
            byte[] b = BitConverter.GetBytes(u32);
            contentWriteBytes(b, offset);
        }
    
        public void contentWriteFloat(float f, int offset)
        {
            byte[] b = BitConverter.GetBytes(f);
            contentWriteBytes(b, offset);
        }

        public byte contentReadByte(int offset) { return content[offset]; }
        public byte[] contentReadBytes(uint num, int offset)
        {
            byte[] b = new byte[num];
            for (uint i = 0; i < num; i++)
                b[i] = content[offset + i];
            return b;
        }

        public ushort contentReadUInt16(int offset) { return BitConverter.ToUInt16(content, offset); }
        public uint contentReadUInt32(int offset) { return BitConverter.ToUInt32(content, offset); }
        public float contentReadFloat(int offset) { return BitConverter.ToSingle(content, offset); }
    }
}
