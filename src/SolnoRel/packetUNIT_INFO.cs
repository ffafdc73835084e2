/*
 * Reads a unit-info reply containing a connect flag, a 32-bit date time, the unit address, a
 * 16-byte name and a firmware word. It also holds program and log counters, and a 1024-byte screen
 * from offset 30. Only connect can be set, and setting it turns the packet into a 1-byte request
 * of this type.
 */
namespace SolnoRel
{
    public class packetUNIT_INFO : packet
    {
        private const int OFS_CONNECT = 0;
        private const int OFS_DATETIME = 1;
        private const int OFS_UNITADR = 5;
        private const int OFS_UNITNAME = 6;
        private const int OFS_FIRMWARE = 22;
        private const int OFS_PROGREC = 24;
        private const int OFS_PROGTOT = 26;
        private const int OFS_LOGREC = 28;
        private const int OFS_LOGTOT = OFS_SCREEN;
        private const int OFS_SCREEN = 30;
        /// <summary>
        /// 1054 = 30 + 32*32, the end of the screen block; a reply shorter than that makes every
        /// getter throw errorFORMAT.
        /// </summary>
        private const int SIZE = 1054;

        public packetUNIT_INFO()
        {
            type = packetDirectory.PKT_UNIT_INFO;
        }

        // Protect get
        private void checkGet()
        {
            if (type != packetDirectory.PKT_UNIT_INFO) throw new errorBADTYPE();
            if (size < SIZE) throw new errorFORMAT();
        }

        // Protect set
        private void checkSet()
        {
            type = packetDirectory.PKT_UNIT_INFO;
            // A request sends only the connect byte, while a reply must reach 1054 bytes before
            // any getter works.
            size = 1;  // an ack is enought
        }

        // Get/Set connected flag
        public byte connect
        {
            set { checkSet(); contentWriteByte(value, OFS_CONNECT); }
            get { checkGet(); return contentReadByte(OFS_CONNECT); }
        }

        // Get datetime epoch
        public uint dateTime
        {
            // Read from offset 1, so it is not 4-byte aligned, in host byte order through
            // BitConverter.
            get { checkGet(); return contentReadUInt32(OFS_DATETIME); }
        }

        // Unit address
        public byte unitAdr 
        {
            get { checkGet(); return contentReadByte(OFS_UNITADR); }
        }
        
        // Unit name
        public byte[] unitName
        {
            get { checkGet(); return contentReadBytes(16, OFS_UNITNAME); }
        }
        
        // Firmware version (low is internal, high is major version acronym)
        public ushort firmware
        {
            get { checkGet(); return contentReadUInt16(OFS_FIRMWARE); }
        }
        
        // Current program record
        public ushort progrRec
        {
            get { checkGet(); return contentReadUInt16(OFS_PROGREC); }
        }

        // Total program record
        public ushort progrTot
        {
            get { checkGet(); return contentReadUInt16(OFS_PROGTOT); }
        }
        
        // Current log record
        public ushort logRec
        {
            get { checkGet(); return contentReadUInt16(OFS_LOGREC); }
        }

        // Total log record
        public ushort logTot
        {
            get { checkGet(); return contentReadUInt16(OFS_LOGTOT); }
        }
        
        // Screen
        public byte[] screen
        {
            get { checkGet(); return contentReadBytes(32 * 32, OFS_SCREEN); }
        }
    }
}
