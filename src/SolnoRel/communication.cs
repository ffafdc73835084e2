/*
 * Frames packets for a byte-stream device and parses incoming bytes back into packets. putPacket
 * writes a 255 start byte, then the header, the content and two check bytes through putBytes.
 * putBytes keeps a mod-255 running checksum and replaces each 254 or 255 with a 254 marker
 * followed by a byte packing two-bit codes. getPacket reverses this one byte at a time with a
 * state machine. Its position, checksum and escape byte persist in fields between calls, so a
 * packet may arrive over several calls. setReaderPort must be called first, and exchangePacket
 * combines a send with polling for the reply.
 */
using System.Runtime.InteropServices;  // Call to C

namespace SolnoRel
{
    public class communication
    {
        /// <summary>
        /// Device used for all byte I/O; it is null until setReaderPort, and every public send or
        /// receive throws errorNOPORT while it is null.
        /// </summary>
        private device io;
        /// <summary>
        /// Two running sums of the bytes sent so far, each kept in 0..254; putPacket resets them
        /// and turns them into the two trailing check bytes.
        /// </summary>
        private uint sndChecksum1;
        private uint sndChecksum2;
        /// <summary>
        /// Two-bit codes of escaped bytes not yet sent, 01 for 254 and 10 for 255, with the first
        /// code in the highest pair; zero means nothing is pending.
        /// </summary>
        private byte sndEscape;

        /// <summary>
        /// Current receive step; bit 6 (value 64) is added as a flag after a 254 marker, so the
        /// next raw byte is taken as an escape group.
        /// </summary>
        private uint rcvState;
        /// <summary>
        /// Number of content bytes received so far in stWaitData, and also the write index into
        /// rcvPacket.content.
        /// </summary>
        private uint rcvSubState;
        /// <summary>
        /// Packet assembled field by field; it is copied to the caller only once the checksum
        /// passes, so a broken frame never reaches them.
        /// </summary>
        private packet rcvPacket;
        /// <summary>
        /// Sums over every decoded byte after the start byte, both check bytes included, so a good
        /// frame leaves each at zero mod 255.
        /// </summary>
        private uint rcvChecksum1;
        private uint rcvChecksum2;
        /// <summary>
        /// Escape group being decoded; while it is nonzero, getPacket takes bytes from its top two
        /// bits instead of reading the device.
        /// </summary>
        private byte rcvEscape;

        // state machine
        private const uint stWaitStart = 0;
        /// <summary>
        /// All state values stay below 64, which keeps bit 6 free for the escape flag in rcvState.
        /// </summary>
        private const uint stWaitDest = 1;
        private const uint stWaitSource = 2;
        private const uint stWaitType = 3;
        private const uint stWaitSize1 = 4;
        private const uint stWaitSize2 = 5;
        private const uint stWaitSeq1 = 6;
        private const uint stWaitSeq2 = 7;
        private const uint stWaitData = 8;
        private const uint stWaitSum1 = 9;
        private const uint stWaitSum2 = 10;

        // Kernel timer
        [DllImport("Kernel32.dll")]
        static extern unsafe uint GetTickCount();

        // Constructor and destructor
        public communication()
        {
            rcvState = stWaitStart;
            rcvSubState = 0;
            rcvPacket = new packet();
            io = null;
        }

        /// <summary>
        /// Finalizer only drops the device reference through freeReaderPort; it closes nothing.
        /// </summary>
        ~communication() { freeReaderPort(); }

        public void freeReaderPort()
        {
            if (io != null)
            {
                io = null;
            }
        }

        // Put a byte without processing
        private bool putRawByte(byte b)
        {
            // Writes straight to the device, bypassing checksum and escaping; it is used for the
            // start byte, the 254 marker and escape group bytes.
            return io.putByte(b);
        }

        // Put bytes
        private bool putBytes(ref byte[] bytes, uint count)
        {
            byte b;
            uint i = 0;

            // Each byte first updates both sums, so the checksum covers the original values and
            // not their escaped form. Example: sums 250 and 100 with byte 10 give sum1 260-255=5
            // and sum2 105.
            while (count-- > 0)
            {
                b = bytes[i++];
                // add to chack sum
                sndChecksum1 += b;
                if (sndChecksum1 >= 255) sndChecksum1 -= 255;
                sndChecksum2 += sndChecksum1;
                if (sndChecksum2 >= 255) sndChecksum2 -= 255;

                // 254 and 255 never go out raw, because 255 marks a frame start. The first escaped
                // byte of a run emits the 254 marker, and each escaped byte shifts in (b&3)-1,
                // which is 1 or 2. After four codes the first one reaches bits 6-7 and the group
                // is sent: 255,254,255,255 gives 10 01 10 10 = 0x9A. A group is at most 0xAA, so
                // it never needs escaping itself.
                if (b >= 254)
                {
                    if (sndEscape == 0)
                        if (!putRawByte(254)) return false;
                    sndEscape <<= 2;
                    sndEscape |= (byte)((b & 3) - 1);
                    if ((sndEscape & 192) != 0)
                    {
                        if (!putRawByte(sndEscape)) return false;
                        sndEscape = 0;
                    }
                }

                else
                {
                    // A plain byte ends the run; a partly filled group is sent first so the
                    // receiver decodes the escaped bytes before this one.
                    if (sndEscape != 0)
                    {
                        if (!putRawByte(sndEscape)) return false;
                        sndEscape = 0;
                    }
                    if (!putRawByte(b)) return false;
                }
            }
            return true;
        }

        // Put a byte
        private bool putByte(byte b)
        {
            byte[] t = new byte[1];
            t[0] = b;
            return putBytes(ref t, 1);
        }

        // Put an uint16
        private bool putUint16(ushort u)
        {
            byte[] b = new byte[2];
            // Low byte goes first, matching how getPacket rebuilds size and sequence.
            b[0] = (byte)u;
            b[1] = (byte)(u >> 8);
            return putBytes(ref b, 2);
        }

        // Set serial port
        public void setReaderPort(device io)
        {
            // Drops any previous device and restarts parsing at stWaitStart; a null device is
            // rejected with errorNOPORT.
            freeReaderPort();
            if (io != null)
            {
                this.io = io;
                rcvState = stWaitStart;
            }
            else throw new errorNOPORT();
        }

        // get serial port
        private device getReaderPort()
        {
            return io;
        }

        //  Returns false if no complete received yet
        public bool getPacket(packet pkt)
        {
            // Reads until the device has no byte ready (returns false, keeping all partial state)
            // or a frame with a valid checksum is complete (copies it into pkt and returns true).
            // Frames that fail are dropped and reading goes on.
            byte bt = 0;
            if (io == null) throw new errorNOPORT();

            while (true)
            {
                if (rcvEscape == 0)
                {
                    if (!io.getByte(ref bt)) return false;

                    // Start character
                    if (bt == 255)
                    {
                        // A raw 255 can only be a start byte, since data 255 is escaped; it
                        // restarts parsing even in the middle of a frame and clears both sums.
                        rcvState = stWaitDest;
                        rcvSubState = 0;
                        rcvChecksum1 = rcvChecksum2 = 0;
                        continue;
                    }

                    // escape character
                    if (bt == 254)
                    {
                        // Marker only: the value comes from the group byte that follows, so
                        // nothing is added to the checksum here.
                        rcvState |= 1 << 6;
                        continue;
                    }

                    // The byte after a marker is the group; storing it makes the next passes of
                    // the loop decode from it without reading the device.
                    if ((rcvState & 1 << 6) != 0)
                    {
                        rcvState &= ~(uint)(1 << 6);
                        rcvEscape = bt;
                        continue;
                    }
                }
                else
                {
                    // Decodes the top pair and then shifts it off. Leading 00 pairs, left when a
                    // group held fewer than four codes, are skipped. Example: group 0x01 skips
                    // three pairs, then yields 254, and the shift leaves zero so the device is
                    // read again.
                    if ((rcvEscape & 192) == 64) bt = 254;
                    else if ((rcvEscape & 192) == 128) bt = 255;
                    else
                    {
                        rcvEscape <<= 2;
                        continue;
                    }
                    rcvEscape <<= 2;
                }

                // Same checksum rule as putBytes, applied to each decoded byte.
                rcvChecksum1 += bt;
                if (rcvChecksum1 >= 255) rcvChecksum1 -= 255;
                rcvChecksum2 += rcvChecksum1;
                if (rcvChecksum2 >= 255) rcvChecksum2 -= 255;

                switch (rcvState)
                {
                    case stWaitDest:
                        // Only frames addressed to MASTER_ID are kept; any other destination
                        // abandons the frame until the next start byte.
                        if (bt == packet.MASTER_ID)
                        {
                            rcvPacket.dest = bt;
                            rcvState = stWaitSource;
                        }
                        else rcvState = stWaitStart;  // Error
                        break;

                    case stWaitSource:
                        rcvPacket.source = bt;
                        rcvState = stWaitType;
                        break;

                    case stWaitType:
                        rcvPacket.type = bt;
                        rcvState = stWaitSize1;
                        break;

                    case stWaitSize1:
                        rcvPacket.size = bt;
                        rcvState = stWaitSize2;
                        break;

                    case stWaitSize2:
                        // Size arrives low byte first; a size above MAX_CONTENT_SIZE is rejected
                        // so that content writes stay inside the array.
                        rcvPacket.size += (ushort)(bt << 8);
                        if (rcvPacket.size <= packet.MAX_CONTENT_SIZE) rcvState = stWaitSeq1;
                        else rcvState = stWaitStart;  // Error
                        break;

                    case stWaitSeq1:
                        rcvPacket.sequence = bt;
                        rcvState = stWaitSeq2;
                        break;

                    case stWaitSeq2:
                        rcvPacket.sequence += (ushort)(bt << 8);
                        // With no content the frame goes straight to the check bytes.
                        if (rcvPacket.size != 0)
                        {
                            rcvState = stWaitData;
                            rcvSubState = 0;
                        }
                        else
                        {
                            rcvState = stWaitSum1;
                        }
                        break;

                    case stWaitData:
                        rcvPacket.content[rcvSubState++] = bt;
                        // Stops after exactly size bytes; size is at least 1 here.
                        if (rcvSubState == rcvPacket.size) rcvState = stWaitSum1;
                        break;

                    case stWaitSum1:
                        // The first check byte only feeds the sums; the test waits for the second.
                        rcvState = stWaitSum2;
                        break;

                    case stWaitSum2:
                        rcvState = stWaitStart;
                        // Both sums must be congruent to 0 mod 255. Because of the reduction they
                        // stay in 0..254, so a good frame leaves both at 0.
                        if ((rcvChecksum1 == 255 || rcvChecksum1 == 0) && (rcvChecksum2 == 255 || rcvChecksum2 == 0))
                        {
                            rcvPacket.copyTo(pkt);
                            return true;
                        }
                        else
                        {
                            rcvState = stWaitStart;
                        }
                        break;

                    // Reached in stWaitStart, so bytes before a start byte are ignored.
                    default:
                        rcvState = stWaitStart;
                        break;
                }
            }
        }

        // Send a packet
        public void putPacket(packet pkt)
        {
            if (io == null) throw new errorNOPORT();

            sndEscape = 0;
            sndChecksum1 = sndChecksum2 = 0;

            // The start byte is written raw; from here on putByte escapes 254 and 255.
            if (!putRawByte(255)) throw new errorNOPORT();
            if (!putByte(pkt.dest)) throw new errorNOPORT();
            if (!putByte(pkt.source)) throw new errorNOPORT();
            if (!putByte(pkt.type)) throw new errorNOPORT();
            if (!putUint16(pkt.size)) throw new errorNOPORT();
            if (!putUint16(pkt.sequence)) throw new errorNOPORT();
            // Only the first size bytes of content are sent.
            if (!putBytes(ref pkt.content, pkt.size)) throw new errorNOPORT();

            // The check bytes make both receiver sums zero mod 255: c1 = 255 - ((s1+s2) mod 255)
            // and c2 = the old s2. Example s1=10, s2=20: c1=225 gives s1=235 and s2=255, reduced
            // to 0; c2=20 then gives s1=255, reduced to 0, and s2=0.
            uint tmp = sndChecksum1 + sndChecksum2;
            if (tmp >= 255) tmp -= 255;
            byte c2 = (byte)sndChecksum2;

            if (!putByte((byte)(255 - tmp))) throw new errorNOPORT();
            if (!putByte(c2)) throw new errorNOPORT();

            // Sends a group left open when the last bytes were escaped; otherwise those bytes
            // would never reach the receiver.
            if (sndEscape != 0)
                if (!putRawByte(sndEscape)) throw new errorNOPORT();
        }

        // Fonction rajoutee pour le port USB de la version Mobil...
        public void exchangePacket(packet pktSnd, packet pktRcv, uint timeout)
        {
            if (io == null) throw new errorNOPORT();
            // Clears stale bytes before sending, so an earlier reply is not taken as the answer to
            // this one.
            io.flush();
            // Timeout is in GetTickCount milliseconds, counted from before the send; the unsigned
            // difference still holds when the tick count wraps.
            uint t0 = GetTickCount();
            putPacket(pktSnd);

            do
            {
                if (getPacket(pktRcv))
                {
                    // A complete reply of any other type, such as a PKT_ERROR reply to another
                    // request, raises errorBADTYPE.
                    if (pktRcv.type != pktSnd.type) throw new errorBADTYPE();

                    return;
                }
            }
            while (GetTickCount() - t0 <= timeout);
            throw new errorTIMEOUT();
        }
    }
}
