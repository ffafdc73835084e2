/*
 * Feeds the download code byte images of logger units written to a temporary folder named by
 * FTD2XX_STANDIN. It then steps a STORAGE_DEVICE with Process until the device holds the logs. FLI
 * slots are built from a 512-byte head plus samples in the new 20-bit or old 12-bit format. Each
 * temperature is turned, by search, into the raw count nearest to it, so decoded values match
 * within 0.1. TMS units are written as plain records. Dispose clears the variable after disposing
 * any open device.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using Xunit;

namespace FridgeLog.Tests
{
    // The download page's device code against the USB stand-in (stubs/ftd2xx): each unit is a file
    // in the folder named by FTD2XX_STANDIN.
    public class LoggerTests : IDisposable
    {
        string folder = Path.Combine(Path.GetTempPath(), "fridgelog-usb-" + Guid.NewGuid().ToString("N"));
        ResourceManager rm = new ResourceManager("FridgeLog.Strings", typeof(LOG).Assembly);
        STORAGE_DEVICE sd;

        /// <summary>
        /// The environment variable is process-wide and stays set for the whole test, until Dispose
        /// clears it.
        /// </summary>
        public LoggerTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("FTD2XX_STANDIN", folder);
        }

        public void Dispose()
        {
            if (sd != null) sd.Dispose();
            Environment.SetEnvironmentVariable("FTD2XX_STANDIN", null);
            Directory.Delete(folder, true);
        }

        // As tSD_Tick: SEEKING -> CONNECTING -> LOGDOWNLOAD -> KEEPALIVE.
        void Download()
        {
            // The loop takes at most three steps. A device that has not reached KEEPALIVE by then
            // fails the assertion instead of looping forever.
            for (int i = 0; i < 3 && sd.Status != STORAGE_DEVICE.STATUS.KEEPALIVE; i++) sd.Process();
            Assert.Equal(STORAGE_DEVICE.STATUS.KEEPALIVE, sd.Status);
        }

        // LOG.cs formulas: new loggers' temperature of a 10-bit count, old loggers' NTC (the
        // coefficients Header writes) of a 12-bit count.
        static double NewTemp(int r) { return -39.6 + 0.01 * 16 * r - 2E-8 * Math.Pow(16 * r - 7000, 2); }
        static readonly float[] ntc = { 1.129148e-3f, 2.34125e-4f, 0, 8.76741e-8f, 20000, 30000 };
        static double OldTemp(int w)
        {
            // The count's share of 4096 scales ntc[4], and l is the logarithm of
            // ntc[5]·y/(ntc[5]−y). The reciprocal of the cubic in l is in kelvins, and subtracting
            // 273.15 turns it into degrees Celsius. ntc[2] is 0, so the square term drops out.
            double y = w / 4096d * ntc[4], l = Math.Log(ntc[5] * y / (ntc[5] - y));
            return 1 / (ntc[0] + l * (ntc[1] + l * (ntc[2] + l * ntc[3]))) - 273.15;
        }
        /// <summary>
        /// Inverts a formula by search: of counts 1..count, it picks the one whose temperature lies
        /// nearest t. Ties go to the lower count, because OrderBy is stable over an ascending
        /// range.
        /// </summary>
        static int Raw(int count, Func<int, double> temp, double t) { return Enumerable.Range(1, count).OrderBy(r => Math.Abs(temp(r) - t)).First(); }

        // Head of a log slot: start 2026-03-01 08:00 GMT + 30 min, rate 15, Max 8, Min 2, absolute
        // -5..15, activation energy 83.144, profile "Vaccines", serial 7 bytes (first 0 = old logger).
        static byte[] Header(byte serial0)
        {
            // Bytes the head does not set stay 0xff.
            byte[] h = Enumerable.Repeat((byte)0xff, 512).ToArray();
            // The start time is stored as seconds since 1 January 2000, in 4 bytes at offset 128.
            BitConverter.GetBytes((uint)(new DateTime(2026, 3, 1, 8, 0, 0) - new DateTime(2000, 1, 1)).TotalSeconds).CopyTo(h, 128);
            BitConverter.GetBytes(30u).CopyTo(h, 136);
            h[140] = 15;
            BitConverter.GetBytes((short)80).CopyTo(h, 150);
            BitConverter.GetBytes((short)20).CopyTo(h, 152);
            // The serial bytes start at 259, after the byte at 258. With serial0 = 0x12 they read
            // back as "123456789ABCDE". A serial0 of 0 marks an old logger, which Slot tests at
            // s[259].
            new byte[] { 30, serial0, 0x34, 0x56, 0x78, 0x9A, 0xBC, 0xDE }.CopyTo(h, 258);
            // The six coefficients are written as 4-byte floats at offsets 266..289, the values
            // OldTemp uses when decoding.
            for (int i = 0; i < 6; i++) BitConverter.GetBytes(ntc[i]).CopyTo(h, 266 + 4 * i);
            new byte[] { 45, 65, 126, 221, 128 }.CopyTo(h, 384);
            // The profile name is null-terminated.
            Encoding.ASCII.GetBytes("Vaccines\0").CopyTo(h, 391);
            return h;
        }

        // A 4608-byte slot: the head, then the samples from 512 in the format byte 259 selects.
        static byte[] Slot(byte[] head, params double[] temps)
        {
            // The 4608 bytes are 512 of head plus 4096 of samples. They are pre-filled with 0xff,
            // so bits that stay 1 need no write.
            byte[] s = Enumerable.Repeat((byte)0xff, 4608).ToArray();
            head.CopyTo(s, 0);
            for (int k = 0; k < temps.Length; k++)
                if (s[259] != 0)
                {
                    // 20-bit pairs, little-endian bits: humidity count, then temperature count.
                    int v = 500 | Raw(1022, NewTemp, temps[k]) << 10;
                    for (int b = 0, bit = 4096 + 20 * k; b < 20; b++, bit++)
                        if ((v >> b & 1) == 0) s[bit >> 3] &= (byte)~(1 << (bit & 7));
                }
                else
                {
                    // Two 12-bit samples in three bytes.
                    int w = Raw(4094, OldTemp, temps[k]), q = 512 + k / 2 * 3;
                    // Each pair of samples takes bytes q..q+2. An even k fills byte q and the high
                    // nibble of q+1; an odd k fills the low nibble of q+1 and byte q+2. For k = 2,
                    // q = 515.
                    if (k % 2 == 0) { s[q] = (byte)(w >> 4); s[q + 1] = (byte)(w << 4 | 0xf); }
                    else { s[q + 1] = (byte)(s[q + 1] & 0xf0 | w >> 8); s[q + 2] = (byte)w; }
                }
            return s;
        }

        static void AssertSamples(LOG log, params double[] temps)
        {
            // Sample i is expected 15 minutes after the previous one, at the head's rate.
            Assert.Equal(temps.Length, log.ACQ.Count);
            for (int i = 0; i < temps.Length; i++)
            {
                Assert.Equal(temps[i], log.ACQ[i].Value, 0.1);
                Assert.Equal(log.Start.AddMinutes(15 * i), log.ACQ[i].When);
            }
        }

        [Fact]
        public void FliLogsDownloadDecodeAndErase()
        {
            string bin = Path.Combine(folder, "FLI.bin");
            // Two slots in a row: a new logger with 4, 5, 6 and an old one with -8, 3, 5, 20.
            File.WriteAllBytes(bin, Slot(Header(0x12), 4, 5, 6).Concat(Slot(Header(0), -8, 3, 5, 20)).ToArray());
            Assert.Equal(STORAGE_DEVICE.DEVICE_TYPE.FLI, STORAGE_DEVICE.Detect());
            sd = new FLI(null, rm, 12);
            Download();

            Assert.Equal(2, sd.Logs.Count);
            LOG l = sd.Logs[0];
            // 08:00 UTC plus the 30 minutes at offset 136 gives 08:30 UTC, read as local time.
            Assert.Equal(new DateTime(2026, 3, 1, 8, 30, 0, DateTimeKind.Utc).ToLocalTime(), l.Start);
            Assert.Equal(new object[] { (short)15, 8.0, 2.0, -5.0, 15.0, 83.144, "Vaccines", "123456789ABCDE" },
                new object[] { l.UsedProfile.Rate, l.UsedProfile.Max, l.UsedProfile.Min, l.UsedProfile.AbsoluteMin,
                    l.UsedProfile.AbsoluteMax, l.UsedProfile.ActivationEnergy, l.UsedProfile.Name, l.TempStick.Name });
            AssertSamples(l, 4, 5, 6);
            AssertSamples(sd.Logs[1], -8, 3, 5, 20);
            Assert.Equal(rm.GetString("strStatusOK"), l.Status);
            // -8 and 20 lie outside the absolute limits -5..15, so the second log is out of range.
            // 4, 5 and 6 lie within 2..8, so the first is OK.
            Assert.Equal(rm.GetString("strStatusOutRange"), sd.Logs[1].Status);

            Assert.True(sd.EraseAllLogs());
            Assert.Equal(0, (int)sd.logRec);
            // Erasing leaves no log records and empties the unit's file.
            Assert.Equal(0, new FileInfo(bin).Length);
        }

        [Fact]
        public void SetprofileImageReadsBackAsTheProfile()
        {
            string bin = Path.Combine(folder, "SRI.bin");
            File.WriteAllBytes(bin, new byte[0]);
            // The name "SRI" points the device at SRI.bin; one Process step on the empty file
            // comes before Setprofile.
            sd = new FLI(null, rm, 12, "SRI");
            sd.Process();
            Data.Profile p = new Data.Profile { Name = "Blood", Rate = 10, Max = 6.5, Min = 2, AbsoluteMin = -3, AbsoluteMax = 12, ActivationEnergy = 83.144 };
            Assert.True(((FLI)sd).Setprofile(p));

            // A log recorded under the stored image.
            File.WriteAllBytes(bin, Slot(File.ReadAllBytes(Path.Combine(folder, "SRI.profile")), 4, 5, 6));
            Download();
            Data.Profile u = sd.Logs[0].UsedProfile;
            Assert.Equal(new object[] { p.Name, p.Rate, p.Max, p.Min, p.AbsoluteMin, p.AbsoluteMax, p.ActivationEnergy },
                new object[] { u.Name, u.Rate, u.Max, u.Min, u.AbsoluteMin, u.AbsoluteMax, u.ActivationEnergy });
        }

        [Fact]
        public void TmsLogsComeBackWithTheirSamples()
        {
            DateTime t0 = new DateTime(2026, 3, 1);
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(folder, "TMS.bin"))))
                foreach (uint serial in new uint[] { 7, 9 })
                {
                    w.Write(serial);
                    w.Write(new byte[] { 1, 2, 3, 4, 5, 6, 7, (byte)serial });
                    w.Write(30u);
                    w.Write(serial * 5);
                    for (int i = 0; i < serial * 5; i++)
                    {
                        w.Write((uint)(t0.AddMinutes(i) - new DateTime(2000, 1, 1)).TotalSeconds);
                        w.Write(i / 4f);
                    }
                }
            Assert.Equal(STORAGE_DEVICE.DEVICE_TYPE.TMS, STORAGE_DEVICE.Detect());
            sd = new TMS(null, rm);
            Download();

            // The 8 id bytes become the logger name as dash-separated hex pairs.
            Assert.Equal(new[] { "01-02-03-04-05-06-07-07", "01-02-03-04-05-06-07-09" }, sd.Logs.Select(l => l.TempStick.Name));
            Assert.Equal(new DateTime(2023, 7, 1), sd.Logs[0].TempStick.Expiry);
            Assert.Equal(45, sd.Logs[1].ACQ.Count);
            Assert.Equal(t0.AddMinutes(40), sd.Logs[1].ACQ[40].When);
            // Sample 40 of the second unit is 40 minutes after t0, with value 40/4 = 10.
            Assert.Equal(10.0, sd.Logs[1].ACQ[40].Value);
        }

        [Fact]
        public void UnitThatStopsAnsweringIsSoughtAgain()
        {
            File.WriteAllBytes(Path.Combine(folder, "FLI.bin"), new byte[0]);
            sd = new FLI(null, rm, 12);
            // An empty file is enough for the unit to be found, so one step reaches CONNECTING.
            sd.Process();
            Assert.Equal(STORAGE_DEVICE.STATUS.CONNECTING, sd.Status);
            // Unplugged: GetInfo's exchange times out.
            File.Delete(Path.Combine(folder, "FLI.bin"));
            sd.Process();
            Assert.Equal(STORAGE_DEVICE.STATUS.SEEKING, sd.Status);

            // Unplugged after a download: the keep-alive drops it and an erase is refused.
            File.WriteAllBytes(Path.Combine(folder, "FLI.bin"), Slot(Header(0x12), 4, 5, 6));
            Download();
            File.Delete(Path.Combine(folder, "FLI.bin"));
            // With the unit gone, the keep-alive step drops it, and EraseAllLogs then returns
            // false.
            sd.Process();
            Assert.False(sd.EraseAllLogs());
        }

        [Fact]
        public void FlushDropsWhatTheUnitSentBefore()
        {
            File.WriteAllBytes(Path.Combine(folder, "FLI.bin"), new byte[0]);
            SolnoRel.deviceUSB usb = new SolnoRel.deviceUSB();
            // The device list comes from the unit file names in the folder.
            Assert.Equal(new[] { "FLI" }, usb.listDevices());
            Assert.True(usb.open(0, 38400));
            SolnoRel.communication comm = new SolnoRel.communication();
            comm.setReaderPort(usb);
            // A unit-info request starts a reply, and getByte takes its first byte.
            comm.putPacket(new SolnoRel.packetUNIT_INFO { connect = 0xff });
            byte b = 0;
            Assert.True(usb.getByte(ref b)); // the reply has begun; the rest of its block waits
            // flush drops the rest of the reply, so the next getByte finds nothing.
            Assert.True(usb.flush());
            Assert.False(usb.getByte(ref b));
            Assert.True(usb.close());
        }
    }
}
