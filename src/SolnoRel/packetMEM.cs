/*
 * Reads and writes the 4-byte header of memory frames: a 16-bit address at 0 and a 16-bit length
 * at 2. Getters accept the read type and all three write types. Any setter resets the type to
 * PKT_MEM_READ and size to 4.
 */
using System.Linq;

namespace SolnoRel
{
    public class packetMEM : packet
    {
        private const int OFS_EEPADR = 0;
        private const int OFS_SIZE = 2;
        
        public packetMEM()
        {
            type = packetDirectory.PKT_MEM_READ;
        }

        private void checkGet()
        {
            if ((type != packetDirectory.PKT_MEM_READ) 
                && (type != packetDirectory.PKT_MEM_WRITE1)
                && (type != packetDirectory.PKT_MEM_WRITE2)
                && (type != packetDirectory.PKT_MEM_WRITE3)
                ) throw new errorBADTYPE();
            if (size < 4) throw new errorFORMAT();
        }

        // check before set any property
        private void checkSet()
        {
            type = packetDirectory.PKT_MEM_READ;
            size = 4;
        }

        // EEPROM address (from 0 to 24574 for microcontr 16f648A)
        public ushort eepAdr
        {
            set { checkSet(); contentWriteUInt16(value, OFS_EEPADR); }
            get { checkGet(); return contentReadUInt16(OFS_EEPADR); }
        }

        // Size of the memory to read/write (0 to 1024)
        public ushort size_
        {
            // Distinct from size, which counts the content bytes of the frame itself.
            set { checkSet(); contentWriteUInt16(value, OFS_SIZE); }
            get { checkGet(); return contentReadUInt16(OFS_SIZE); }
        }
    }
}
