using System.Linq;

namespace SolnoRel
{
    /// <summary>
    /// Layout: address 0, length 2, error 4, 5 bytes in all.
    /// </summary>
    public class packetMEM2 : packet
    {
        private const int OFS_EEPADR = 0;
        private const int OFS_SIZE = 2;
        private const int OFS_ERROR = 4;

        public packetMEM2()
        {
            type = packetDirectory.PKT_MEM2_WRITE;
        }

        private void checkGet()
        {
            if ((type != packetDirectory.PKT_MEM2_WRITE)
                && (type != packetDirectory.PKT_MEM2_READ)
                ) throw new errorBADTYPE();
            if (size < 5) throw new errorFORMAT();
        }

        // check before set any property
        private void checkSet()
        {
            type = packetDirectory.PKT_MEM2_WRITE;
            size = 5;
        }

        public ushort eepAdr
        {
            set { checkSet(); contentWriteUInt16(value, OFS_EEPADR); }
            get { checkGet(); return contentReadUInt16(OFS_EEPADR); }
        }

        public ushort size_
        {
            set { checkSet(); contentWriteUInt16(value, OFS_SIZE); }
            get { checkGet(); return contentReadUInt16(OFS_SIZE); }
        }

        // A write operation may be halted by an error. The microcontroller send in this is :
        // EEPROM address (from 0 to 24574 for microcontr 16f648A)
        public ushort errorAdr
        {
            set { checkSet(); contentWriteUInt16(value, OFS_EEPADR); }
            get { checkGet(); return contentReadUInt16(OFS_EEPADR); }
        }

        // A write operation may be halted by an error. The microcontroller send in this is :
        // Size of the memory to read/write (0 to 1024)
        public ushort number
        {
            set { checkSet(); contentWriteUInt16(value, OFS_SIZE); }
            get { checkGet(); return contentReadUInt16(OFS_SIZE); }
        }

        // Error code
        public byte error
        {
            set { checkSet(); contentWriteByte(value, OFS_ERROR); }
            get { checkGet(); return contentReadByte(OFS_ERROR); }
        }
    }
}
