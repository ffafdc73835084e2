/*
 * Reads the error code that a unit sends in the first content byte of a PKT_ERROR frame; it throws
 * if the packet has another type or no content.
 */
namespace SolnoRel
{
    // Error as defined by the unit
    public class packetERROR : packet
    {
        public packetERROR()
        {
            type = packetDirectory.PKT_ERROR;
        }

        // Error Code
        public byte error
        {
            get
            {
                if (type != packetDirectory.PKT_ERROR) throw new errorBADTYPE();
                if (size < 1) throw new errorFORMAT();
                return contentReadByte(0);
            }
        }
    }
}
