/*
 * Maps an epoch frame of 72 content bytes. It holds a 32-bit epoch at 0, an 8-byte key at 4 and a
 * 16-byte user at 12. Three 32-bit time values follow at 28, 32 and 36, then a table of DST
 * periods from offset 40. Setters force type and size before writing, and getters throw unless the
 * type is PKT_EPOCH and at least 72 bytes are present. dstStart and dstStop are two indexed views
 * over that one table.
 */
namespace SolnoRel
{
    public class packetEPOCH : packet
    {
        private const int OFS_EPOCH = 0;
        private const int OFS_KEY = 4;
        private const int OFS_USER = 12;
        private const int OFS_TIMEZONE = 28;
        private const int OFS_STANDARDBIAS = 32;
        private const int OFS_DAYLIGHTBIAS = 36;
        private const int OFS_DSTPERIOD = 40;
        private const int SIZE = 72;

        /// <summary>
        /// Start and stop words are interleaved: period i takes 8 bytes at 40+8i, with the start
        /// first and the stop 4 bytes later.
        /// </summary>
        public INDEXED dstStart;
        public INDEXED dstStop;

        public packetEPOCH()
        {
            type = packetDirectory.PKT_EPOCH;
            dstStart = new INDEXED(this, 0);
            dstStop = new INDEXED(this, 4);
        }

        private void checkGet()
        {
            if (type != packetDirectory.PKT_EPOCH) throw new errorBADTYPE();
            if (size < SIZE) throw new errorFORMAT();
        }

        // check before set any property
        private void checkSet()
        {
            type = packetDirectory.PKT_EPOCH;
            size = SIZE;
        }

        // Get/set Epoch time
        public uint epoch
        {
            set { checkSet(); contentWriteUInt32(value, OFS_EPOCH); }
            get { checkGet(); return contentReadUInt32(OFS_EPOCH); }
        }

        // Get/set authorization key
        public byte[] key
        {
            // key is padded with zeros or cut to 8 bytes, and user likewise to 16.
            set { checkSet(); contentWriteBytes(value, 8, OFS_KEY); }
            get { checkGet(); return contentReadBytes(8, OFS_KEY); }
        }

        // Get/set authorization user number
        public byte[] user
        {
            set { checkSet(); contentWriteBytes(value, 16, OFS_USER); }
            get { checkGet(); return contentReadBytes(16, OFS_USER); }
        }

        // Get/set time zone
        public uint timeZone
        {
            set { checkSet(); contentWriteUInt32(value, OFS_TIMEZONE); }
            get { checkGet(); return contentReadUInt32(OFS_TIMEZONE); }
        }

        public uint standardBias
        {
            set { checkSet(); contentWriteUInt32(value, OFS_STANDARDBIAS); }
            get { checkGet(); return contentReadUInt32(OFS_STANDARDBIAS); }
        }

        public uint daylightBias
        {
            set { checkSet(); contentWriteUInt32(value, OFS_DAYLIGHTBIAS); }
            get { checkGet(); return contentReadUInt32(OFS_DAYLIGHTBIAS); }
        }

        // Class implementing indexed attribute
        public class INDEXED
        {
            private packetEPOCH main;
            private int offset;

            public INDEXED(packetEPOCH main, int offset)
            {
                this.main = main;
                this.offset = offset;
            }

            /// <summary>
            /// Index is not range-checked; within the 72 sent bytes the table holds periods 0 to 3,
            /// and the last stop word ends at 40+8*3+4+3 = 71.
            /// </summary>
            public uint this[int index]
            {
                set { main.checkSet(); main.contentWriteUInt32(value, OFS_DSTPERIOD + index * 8 + offset); }
                get { main.checkGet(); return main.contentReadUInt32(OFS_DSTPERIOD + index * 8 + offset); }
            }
        }
    }
}
