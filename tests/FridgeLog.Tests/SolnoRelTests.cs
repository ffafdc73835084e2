/*
 * Tests the packet layer of the serial protocol over an in-memory line that loops written bytes
 * back, so each packet sent is read back as its own reply. The tests cover a round trip of header
 * and content, rejection of a frame with one byte changed, the reply type check and timeout of an
 * exchange, and the error byte of a memory packet.
 */
using System.Collections.Generic;
using SolnoRel;
using Xunit;

namespace FridgeLog.Tests
{
    public class SolnoRelTests
    {
        // A line in memory: what is written comes back (as if the unit answered with the same
        // frame), unless Echo is off (nothing answers).
        class MemoryDevice : device
        {
            /// <summary>
            /// Bytes written by putByte wait here in order until getByte takes them; getByte
            /// returns false once the queue is empty, which the reader sees as no data.
            /// </summary>
            public Queue<byte> Line = new Queue<byte>();
            public bool Echo = true;
            public override string[] listDevices() { return new string[0]; }
            public override bool open(int device, uint baud) { return true; }
            public override bool close() { return true; }
            public override bool putByte(byte b) { if (Echo) Line.Enqueue(b); return true; }
            public override bool getByte(ref byte b) { if (Line.Count == 0) return false; b = Line.Dequeue(); return true; }
            public override bool flush() { return true; }
            public override bool synchronize() { return true; }
            public override bool signal(bool on) { return true; }
        }

        MemoryDevice io = new MemoryDevice();
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with an empty line and
        /// echo on.
        /// </summary>
        communication comm = new communication();

        public SolnoRelTests() { comm.setReaderPort(io); }

        [Fact]
        public void PacketRoundTripAndDamagedFrame()
        {
            packet sent = new packet { dest = packet.MASTER_ID, type = 0x10, size = 7, sequence = 0xfeff };
            sent.contentWriteBytes(new byte[] { 90, 254, 255, 255, 254, 0, 253 }, 0);
            comm.putPacket(sent);
            packet got = new packet();
            Assert.True(comm.getPacket(got));
            Assert.Equal(new object[] { sent.dest, sent.source, sent.type, sent.size, sent.sequence }, new object[] { got.dest, got.source, got.type, got.size, got.sequence });
            Assert.Equal(sent.contentReadBytes(7, 0), got.contentReadBytes(7, 0));

            comm.putPacket(sent);
            // The first packet has been consumed, so the line holds only the second frame; its
            // first byte equal to 90 is changed to 91, and that frame must be rejected.
            List<byte> frame = new List<byte>(io.Line);
            frame[frame.IndexOf(90)] = 91;
            io.Line = new Queue<byte>(frame);
            Assert.False(comm.getPacket(got));
        }

        [Fact]
        public void ExchangeChecksReplyTypeAndTimesOut()
        {
            // A reply of type 2 is waiting when a type 1 request is sent.
            comm.putPacket(new packet { dest = packet.MASTER_ID, type = 2 });
            // The echoed type 1 request queues behind the waiting type 2 packet, so the type 2
            // packet is read first and the type check fails.
            Assert.Throws<errorBADTYPE>(() => comm.exchangePacket(new packet { type = 1 }, new packet(), 1000));

            // Leftover bytes are dropped and echo is turned off, so nothing arrives and the 100 ms
            // wait runs out.
            io.Line.Clear();
            io.Echo = false;
            Assert.Throws<errorTIMEOUT>(() => comm.exchangePacket(new packet { type = 1 }, new packet(), 100));
        }

        [Fact]
        public void Mem2ErrorByteIsSentWithThePacket()
        {
            comm.putPacket(new packetMEM2 { dest = packet.MASTER_ID, eepAdr = 100, number = 16, error = 3 });
            packetMEM2 mem = new packetMEM2();
            Assert.True(comm.getPacket(mem));
            Assert.Equal(3, mem.error);
        }
    }
}
