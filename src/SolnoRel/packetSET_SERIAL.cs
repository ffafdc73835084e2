/*
 * Builds and reads a serial-number frame of 16 content bytes: 8 serial bytes at 0 and 8 more under
 * notSerial at 8. Setters force type and size; getters throw unless the type matches and 16 bytes
 * are present.
 */
namespace SolnoRel
{
    public class packetSET_SERIAL : packet
    {
        private const int OFS_SERIAL = 0;
        private const int OFS_NOTSERIAL = 8;
        private const int SIZE = 16;

        public packetSET_SERIAL()
        {
            type = packetDirectory.PKT_SET_SERIAL;
        }

        private void checkGet()
        {
            if (type != packetDirectory.PKT_SET_SERIAL) throw new errorBADTYPE();
            if (size < SIZE) throw new errorFORMAT();
        }

        // check before set any property
        private void checkSet()
        {
            type = packetDirectory.PKT_SET_SERIAL;
            size = SIZE;
        }

        // Request seriall number
        public byte[] serial
        {
            // Input is padded with zeros or cut to 8 bytes.
            set { checkSet(); contentWriteBytes(value, 8, OFS_SERIAL); }
            get { checkGet(); return contentReadBytes(8, OFS_SERIAL); }
        }

        public byte[] notSerial
        {
            set { checkSet(); contentWriteBytes(value, 8, OFS_NOTSERIAL); }
            get { checkGet(); return contentReadBytes(8, OFS_NOTSERIAL); }
        }
    }
}
