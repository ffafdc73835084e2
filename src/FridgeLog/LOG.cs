/*
 * Reads one stored log from a logger over SolnoRel and turns it into timed readings plus a status.
 * GetData pulls a 4608-byte memory image in nine 512-byte packets and decodes its header into
 * start time, sample rate, expiry, a hex serial and a Data.Profile. It then unpacks the packed
 * samples that follow the header into ACQ. Temperatures come either from the NTC calibration
 * stored in the same image (Raw2Temp) or, when the first serial byte is non-zero, from paired
 * temperature and humidity codes (Raw2TempHT). Finally it computes the mean kinetic temperature
 * and picks a localized Status string; both constructors run Init first so every result starts
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Resources;
using Storage;


namespace FridgeLog
{
    public class LOG
    {
        ResourceManager locRM;
        /// <summary>
        /// Slot number of the log on the device; GetData turns it into the range of packet sequence
        /// numbers it requests.
        /// </summary>
        public int Index = 0;

        /// <summary>
        /// Holds the 9 × 512 byte memory image of one log, filled block by block by GetData before
        /// any field is decoded.
        /// </summary>
        private byte[] buffer = new byte[4608];

        //RESULTS
        public Data.Datalogger TempStick;
        public DateTime Start = DateTime.Now;
        /// <summary>
        /// Stays null until GetData decodes samples.
        /// </summary>
        public List<Point> ACQ = null;
        public double MKT = 0;
        public string Status;
        public Data.Profile UsedProfile;

        /// <summary>
        /// Four polynomial coefficients plus two scale values used by Raw2Temp; GetData loads them
        /// from the image before it converts any sample.
        /// </summary>
        private float[] ntcParams = null;
        private float puComparison = float.NaN, puParallel = float.NaN;

        /// <summary>
        /// Resets every result to its empty state; the NaN limits make any comparison against an
        /// unset profile come out false.
        /// </summary>
        private void Init()
        {
            Index = 0;
            buffer = new byte[4608];
            Start = DateTime.Now;
            TempStick = new Data.Datalogger();
            UsedProfile = new Data.Profile();
            UsedProfile.AbsoluteMax = double.NaN;
            UsedProfile.AbsoluteMin = double.NaN;
            UsedProfile.Max = double.NaN;
            UsedProfile.Min = double.NaN;
            UsedProfile.ActivationEnergy = double.NaN;
            UsedProfile.Rate = 0;
            UsedProfile.Name = "";
            ACQ = null;
            ntcParams = null;
            puParallel = float.NaN;
            puComparison = float.NaN;
        }
        public LOG(ResourceManager locRM)
        {
            this.locRM = locRM;
            Init();
        }
        public LOG(int Index, ResourceManager locRM)
        {
            this.locRM = locRM;
            Init();
            this.Index = Index;
        }

        /// <summary>
        /// Treats the device time as GMT and converts it with the machine's current time zone.
        /// </summary>
        private DateTime GMT2LT(DateTime GMT)
        {
            TimeZone TZ = TimeZone.CurrentTimeZone;
            return (TZ.ToLocalTime(GMT));
        }

        /// <summary>
        /// Converts a 12-bit NTC code to Celsius. The code is scaled by puComparison and turned
        /// into a resistance against puParallel. 1/T is then evaluated as a cubic in ln R by
        /// Horner's rule, and 273.15 is subtracted. ntcParams must already be loaded. A scaled
        /// value at or above puParallel returns -273.15 instead of reaching a zero or negative
        /// denominator.
        /// </summary>
        private double Raw2Temp(UInt16 r)
        {
            double ABS_0 = -273.15;

            if (ntcParams.Length != 4)
                return 0;

            // For example, r = 2048 gives half of puComparison.
            double y = (r / 4096d) * puComparison;

            if (y >= puParallel)
                return ABS_0;

            y = (puParallel * y) / (puParallel - y);


            // Formula shuled
            y = Math.Log(y);

            double T = ntcParams[3];
            T *= y;
            T += ntcParams[2];
            T *= y;
            T += ntcParams[1];
            T *= y;
            T += ntcParams[0];

            T = 1 / T;

            return (T + ABS_0);
        }


        /// <summary>
        /// Converts raw temperature and humidity codes: T = -39.6 + 0.01·tr - 2e-8·(tr - 7000)²,
        /// and H is a quadratic in hr plus a correction growing with T - 25. For example, tr = 7000
        /// and hr = 1000 give T = 30.4 and H ≈ 33.7 + 5.4·0.09 ≈ 34.19.
        /// </summary>
        private void Raw2TempHT(float tr, float hr, out double T, out double H)
        {
            float aux;

            aux = tr - 7000; aux = aux * aux * -2E-8f;
            aux = -39.6f + 0.01f * tr + aux;
            T = aux;

            aux = -2.8E-6f * hr;
            aux = (aux + 0.0405f) * hr - 4;
            H = (T - 25.0) * (0.01f + 8.0E-5f * hr) + aux;
        }


        /// <summary>
        /// Returns false only when Comm is null or a packet exchange fails; otherwise it fills
        /// every result field and returns true. ExpiryMonth is added on top of the month count
        /// stored in the image.
        /// </summary>
        public bool GetData(SolnoRel.communication Comm, int ExpiryMonth)
        {
            if (Comm == null)
                return false;

            SolnoRel.packet p = new SolnoRel.packet();
            SolnoRel.packet r = new SolnoRel.packet();

            //Load Buffer
            int i, read, blockOffset = 0;
            for (i = 0; i < 9; i++)
            {
                p.type = SolnoRel.packetDirectory.PKT_MEM_READ;
                // Each log owns nine consecutive sequence numbers starting at 0x100, so Index 2,
                // block 0 requests 0x112.
                p.sequence = (UInt16)(0x100 + 9 * Index + i);
                p.size = 0;
                try
                {
                    Comm.exchangePacket(p, r, 5000);
                }
                catch (SolnoRel.error ex)
                {
                    Console.WriteLine(ex.Message);
                    return false;
                }
                // Replies are capped at 512 bytes, so blockOffset never runs past the 4608-byte buffer. A
                // short reply leaves the rest of that 512-byte block unfilled.
                for (read = 0; read < Math.Min((int)r.size, 512); read++)
                    buffer[blockOffset + read] = r.contentReadByte(read);
                blockOffset += 512;
            }

            try
            {
                // The start time is a seconds count at offset 128 plus a minutes count at offset
                // 136, both from a fixed base. If the sum runs past DateTime's range, the fixed
                // fallback is used instead, and either result is then converted from GMT.
                Start = new DateTime(2000, 1, 1);
                Start = Start.AddSeconds(BitConverter.ToUInt32(buffer, 128));
                Start = Start.AddMinutes(BitConverter.ToUInt32(buffer, 136));
            }
            catch (Exception)
            {
                Start = new DateTime(2014, 8, 11);
            }


            Start = GMT2LT(Start);

            //Rate
            UsedProfile.Rate = buffer[140];

            //Max/Min
            UsedProfile.Max = BitConverter.ToInt16(buffer, 150) / 10d;
            // Both limits are stored as signed tenths of a degree, so raw 80 reads as 8.0;
            // FLI.Setprofile writes them at these same offsets, with the rate byte at 140 just
            // before.
            UsedProfile.Min = BitConverter.ToInt16(buffer, 152) / 10d;

            // The byte is a month count. 0, or 120 and above, counts from the earlier base; 1 to
            // 119 counts from the later one. ExpiryMonth is then added, so byte 5 with ExpiryMonth
            // 24 gives the later base plus 29 months.
            if ((buffer[258] == 0) || ((uint)buffer[258] >= 120))
                TempStick.Expiry = GMT2LT((new DateTime(2000, 1, 1)).AddMonths(buffer[258]).AddMonths(ExpiryMonth));
            else
                TempStick.Expiry = GMT2LT((new DateTime(2021, 1, 1)).AddMonths(buffer[258]).AddMonths(ExpiryMonth));



            TempStick.Name = "";
            // Seven bytes become fourteen upper-case hex digits; the first of these bytes also
            // tells old loggers (zero) from new ones further down.
            for (int j = 0; j < 7; j++)
                TempStick.Name += buffer[259 + j].ToString("X2");

            // These coefficients and scale values are what Raw2Temp uses for every old-logger
            // sample.
            ntcParams = new float[4];
            ntcParams[0] = BitConverter.ToSingle(buffer, 266);
            ntcParams[1] = BitConverter.ToSingle(buffer, 270);
            ntcParams[2] = BitConverter.ToSingle(buffer, 274);
            ntcParams[3] = BitConverter.ToSingle(buffer, 278);
            puComparison = BitConverter.ToSingle(buffer, 282);
            puParallel = BitConverter.ToSingle(buffer, 286);

            // Absolute limits carry a +50 offset, so a byte covers -50 to 205 degrees.
            UsedProfile.AbsoluteMin = buffer[384] - 50.0;
            UsedProfile.AbsoluteMax = buffer[385] - 50.0;
            // Three base-255 digits, each stored plus one, highest at 388. Bytes 386 = 2, 387 = 3,
            // 388 = 1 give (0·255 + 2)·255 + 1 = 511, which is 0.00511 after the division.
            UInt32 ae = (UInt32)(buffer[388] - 1);
            ae *= 255;
            ae += (UInt32)(buffer[387] - 1);
            ae *= 255;
            ae += (UInt32)(buffer[386] - 1);

            UsedProfile.ActivationEnergy = ae / 100000d;

            // The name is read for up to 20 characters and stops at a 0 or 1 byte; Setprofile ends
            // it with 1.
            UsedProfile.Name = "";
            for (int j = 0; j < 20; j++)
            {
                char k = Convert.ToChar(buffer[391 + j]);
                if (k == 0 || k == 1)
                {
                    break;
                }
                UsedProfile.Name += k.ToString();
            }

            //Find Acquisitions
            int index = 0x189;
            // Scans from 0x189 past the name and filler to the first zero byte. Sample data then
            // starts at 0x200, or at the next even offset if the scan passed 0x1FF.
            while (buffer[index] != 0)
            {
                if (buffer[index] == 1)
                {
                }
                else if (buffer[index] == 0)
                {
                    break;
                }
                else if (index == buffer.Length - 1)
                {
                    break;
                }
                index++;
            }
            if (index < 0x1ff)
                index = 0x200;
            else if ((index & 1) == 1)
                index++;

            int q = index;
            UInt16 n = 0;
            byte b1, b2, b3;
            //Counting ACQ
            if (buffer[259] == 0)
            //Old Loggers
            {
                while (q < 4605)
                {
                    b1 = buffer[q];
                    b2 = buffer[q + 1];
                    b3 = buffer[q + 2];
                    if (b1 == 0xff && (b2 & 0xf0) == 0xf0)
                    {
                        break;
                    }
                    if (b3 == 0xff && (b2 & 0xf) == 0xf)
                    {
                        n++;
                        break;
                    }
                    q += 3;
                    n += 2;
                }
            }
            else
            //New Logger
            {
                while (q < 4605)
                {
                    b1 = buffer[q];
                    b2 = buffer[q + 1];
                    b3 = buffer[q + 2];
                    UInt16 a1, a2;
                    if ((q - 512) % 5 == 0)
                    {
                        a1 = (UInt16)(b1 | ((b2 & 0x3) << 8));
                        a2 = (UInt16)((b2 >> 2) | ((b3 & 0xF) << 6));
                        q += 2;
                    }
                    else
                    {
                        a1 = (UInt16)((b1 >> 4) | ((b2 & 0x3F) << 4));
                        a2 = (UInt16)(((b2 & 0xC0) >> 6) | (b3 << 2));
                        q += 3;
                    }

                    if ((a1 & 0x3FF) == 0x3FF && (a2 & 0x3ff) == 0x3ff)
                    {
                        break;
                    }
                    n++;
                }
            }

            ACQ = new List<Storage.Point>();
            UInt16 sampleIndex = 0;

            DateTime M;
            M = Start;

            // Old loggers pack two 12-bit codes in three bytes, so 0x12 0x34 0x56 gives 0x123 and
            // 0x456. A first code of 0xFFF ends the data before it; a second code of 0xFFF ends it
            // after the first.
            if (buffer[259] == 0)
            {
                //Old logger
                while (index < 4605)
                {
                    b1 = buffer[index];
                    b2 = buffer[index + 1];
                    b3 = buffer[index + 2];
                    if (b1 == 0xff && (b2 & 0xf0) == 0xf0)
                    {
                        break;
                    }

                    UInt16 w;

                    w = b1;
                    w = (UInt16)(w << 4);
                    w += (UInt16)((b2 & 0xF0) >> 4);
                    // Rate is in minutes, so each sample is timed at Start plus its position times
                    // Rate; if that overflows DateTime, the sample keeps Start.
                    DateTime stamp = M;
                    try
                    {
                        stamp = stamp.AddMinutes(sampleIndex * UsedProfile.Rate);
                    }
                    catch (Exception) { }
                    ACQ.Add(new Point(stamp, Raw2Temp(w)));
                    sampleIndex++;

                    if (b3 == 0xff && (b2 & 0xf) == 0xf)
                    {
                        break;
                    }

                    w = (UInt16)(b2 & 0xF);
                    w = (UInt16)(w << 8);
                    w += b3;
                    stamp = M;
                    try
                    {
                        stamp = stamp.AddMinutes(sampleIndex * UsedProfile.Rate);
                    }
                    catch (Exception) { }
                    ACQ.Add(new Point(stamp, Raw2Temp(w)));
                    sampleIndex++;
                    index += 3;
                }
            }
            else
            {
                //New Logger
                while (index < 4605)
                {
                    b1 = buffer[index];
                    b2 = buffer[index + 1];
                    b3 = buffer[index + 2];

                    UInt16 a1, a2;
                    // Every five bytes counted from 0x200 hold four 10-bit values. The first pair
                    // uses bytes 0–1 and the low nibble of byte 2, then advances 2. The second
                    // pair therefore starts in byte 2's high nibble, uses bytes 3–4 and advances
                    // 3. Two 0x3FF values mark the end.
                    if ((index - 512) % 5 == 0)
                    {
                        a1 = (UInt16)(b1 | ((b2 & 0x3) << 8));
                        a2 = (UInt16)((b2 >> 2) | ((b3 & 0xF) << 6));
                        index += 2;
                    }
                    else
                    {
                        a1 = (UInt16)((b1 >> 4) | ((b2 & 0x3F) << 4));
                        a2 = (UInt16)(((b2 & 0xC0) >> 6) | (b3 << 2));
                        index += 3;
                    }

                    if ((a1 & 0x3FF) == 0x3FF && (a2 & 0x3ff) == 0x3ff)
                    {
                        break;
                    }


                    DateTime stamp = M;
                    try
                    {
                        stamp = stamp.AddMinutes(sampleIndex * UsedProfile.Rate);
                    }
                    catch (Exception) { }
                    double h, t;
                    // a2 is widened to a 14-bit temperature code and a1 to a 12-bit humidity code;
                    // for example, a2 = 437 becomes 6992, about 30.3 °C.
                    Raw2TempHT(a2 << 4, a1 << 2, out t, out h);
                    ACQ.Add(new Point(stamp, t, h));
                    sampleIndex++;
                }
            }

            // Flags whether any sample went above AbsoluteMax or below AbsoluteMin.
            bool hi = false, lo = false;
            foreach (Storage.Point point in ACQ)
            {
                if (point.Value > UsedProfile.AbsoluteMax) hi = true;
                if (point.Value < UsedProfile.AbsoluteMin) lo = true;
            }

            // MKTC receives the activation energy multiplied by 1000.
            MKTC Comp = new MKTC(UsedProfile.ActivationEnergy * 1000);
            MKT = Comp.Calculate(ACQ);

            // Later assignments win. Any absolute-limit breach overrides an MKT outside Max/Min,
            // which in turn overrides OK, and breaching both limits gives the out-of-range text.
            Status = locRM.GetString("strStatusOK");
            if (!double.IsNaN(MKT) && ((MKT > UsedProfile.Max) || (MKT < UsedProfile.Min)))
                Status = locRM.GetString("strStatusMKT");
            if (hi && lo)
            {
                Status = locRM.GetString("strStatusOutRange");
            }
            else
            {
                if (hi) Status = locRM.GetString("strStatusOverAbsMax");
                if (lo) Status = locRM.GetString("strStatusBelowAbsMin");
            }

            return true;
        }
    }
}
