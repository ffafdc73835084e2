/*
 * Gives typed access to a bank-erase frame: an 8-character check string at offset 0, a bank byte
 * at 8 and an error byte at 9, 10 content bytes in all. Each setter first forces type and size so
 * the packet is ready to send. Each getter rejects a packet of another type or one shorter than 10
 * bytes.
 */
using System;
using System.Linq;
using System.Text;

namespace SolnoRel
{
    public class packetBANK_ERASE : packet
    {
        private const int OFS_CHECK = 0;
        private const int OFS_BANK = 8;
        private const int OFS_ERROR = 9;
        private const int SIZE = 10;

        public packetBANK_ERASE()
        {
            type = packetDirectory.PKT_BANK_ERASE;
        }

        private void checkGet()
        {
            if (type != packetDirectory.PKT_BANK_ERASE) throw new errorBADTYPE();
            if (size < SIZE) throw new errorFORMAT();
        }

        // check before set any property
        private void checkSet()
        {
            type = packetDirectory.PKT_BANK_ERASE;
            size = SIZE;
        }

        // Program number (String 00000000 to 99999999)
        public string check
        {
            set
            {
                checkSet();
                
                for (int i = 0; i < 8; i++)
                {
                    // Each character is cut to its low byte; shorter strings are padded with zero
                    // bytes, and longer ones are cut at 8.
                    contentWriteByte((byte)(i < value.Length ? value[i] : 0), i);
                }
            }
            get
            {
                checkGet();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 8; i++)
                {
                    // Returns all 8 bytes as characters, any zero padding included.
                    sb.Append((char)(contentReadByte(i)));
                }
                return sb.ToString();
            }
        }

        // Bank to erase
        public byte bank
        {
            set { checkSet(); contentWriteByte(value, OFS_BANK); }
            get { checkGet(); return contentReadByte(OFS_BANK); }
        }

        // Error code
        public byte error
        {
            set { checkSet(); contentWriteByte(value, OFS_ERROR); }
            get { checkGet(); return contentReadByte(OFS_ERROR); }
        }
    }
}
