/*
 * Type codes that the packet classes set and check, and that exchangePacket compares between
 * request and reply.
 */
namespace SolnoRel
{
    public class packetDirectory
    {
        public const byte PKT_UNIT_INFO = 0x01;
        public const byte PKT_MEM_READ = 0x10;
        public const byte PKT_MEM_WRITE1 = 0x14;  // just notify
        public const byte PKT_MEM_WRITE2 = 0x15;  // just notify
        public const byte PKT_MEM_WRITE3 = 0x16;  // just notify
        public const byte PKT_MEM2_READ = 0x20;
        public const byte PKT_MEM2_WRITE = 0x21; // reply erase and write
        public const byte PKT_EPOCH = 0x30;
        public const byte PKT_BANK_ERASE = 0x40;
        public const byte PKT_SET_SERIAL = 0x50;
        public const byte PKT_ERROR = 0xff;

        public const uint MAX_CONTENT_SIZE = packet.MAX_CONTENT_SIZE;
    }
}
