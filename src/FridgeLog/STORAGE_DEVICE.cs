/*
 * Drives a USB-attached logger reader through a polled state machine. Each Process call runs one
 * step for the current STATUS: SEEKING, where Connect finds, opens and probes the device named
 * FTDI_Name, then CONNECTING, LOGDOWNLOAD and KEEPALIVE. The abstract base owns the deviceUSB link
 * and the communication object built on it, while TMS and FLI supply the packets for device info,
 * log download, erase and clock sync. A subclass GetInfo moves CONNECTING to LOGDOWNLOAD, a
 * completed GetLogs moves on to KEEPALIVE, and a failed keep-alive probe drops back to SEEKING.
 * FLI also writes a profile image in the layout LOG.GetData reads back.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Syrinx;
using ICSharpCode.SharpZipLib.Core;
using SolnoRel;
using Storage;
using System.Resources;
using System.Diagnostics;

namespace FridgeLog
{
    /// <summary>
    /// Comm is always built on Link, so both are released together, Comm first.
    /// </summary>
    public abstract class STORAGE_DEVICE : IDisposable
    {
        public enum DEVICE_TYPE { NONE, FLI, TMS, SRI }
        public enum STATUS { SEEKING, CONNECTING, LOGDOWNLOAD, KEEPALIVE }

        protected ResourceManager locRM;

        /// <summary>
        /// Clock, the version numbers and the log counts are refreshed by each successful subclass
        /// GetInfo; logRec is the number of logs GetLogs walks.
        /// </summary>
        public bool Connected;
        public DateTime Clock;
        public int MajorVersion;
        public int MinorVersion;
        public UInt16 logRec;
        public UInt16 logTot;

        /// <summary>
        /// Device name matched against listDevices and the baud rate it is opened at; each subclass
        /// constructor overrides both.
        /// </summary>
        protected string FTDI_Name;
        protected UInt32 Speed;

        /// <summary>
        /// Re-entry guard for Process.
        /// </summary>
        private bool Processing;
        public STATUS Status;

        protected SolnoRel.deviceUSB Link;
        protected SolnoRel.communication Comm;

        protected string LastError;

        public List<LOG> Logs;

        public abstract bool Leave();
        protected abstract bool GetLogs();
        public abstract bool EraseAllLogs();
        protected abstract bool GetInfo();
        public abstract bool SyncClock();

        protected ProgressBar ProgressBar;
        /// <summary>
        /// ProgressBar may be null; every use checks it first.
        /// </summary>
        public STORAGE_DEVICE(ProgressBar ProgressBar, ResourceManager locRM)
        {
            this.locRM = locRM;
            this.ProgressBar = ProgressBar;
            Connected = false;
            Processing = false;
            Status = STATUS.SEEKING;
            Link = null;
            Comm = null;
            LastError = "";
            Clock = DateTime.Now;
            MajorVersion = 0;
            MinorVersion = 0;
            logRec = 0;
            logTot = 0;
            Logs = new List<LOG>();
            FTDI_Name = "";
            Speed = 38400;

            
        }

        /// <summary>
        /// Returns the type of the first listed device named FLI, SRI or TMS, or NONE if no name
        /// matches.
        /// </summary>
        public static DEVICE_TYPE Detect()
        {
            SolnoRel.deviceUSB Link = new SolnoRel.deviceUSB();
            string[] list = Link.listDevices();
            for (int j = 0; j < list.Length;j++ )
            {
                if(list[j].Equals("FLI"))
                    return DEVICE_TYPE.FLI;

                if(list[j].Equals("SRI"))
                    return DEVICE_TYPE.SRI;

                if(list[j].Equals("TMS"))
                    return DEVICE_TYPE.TMS;
                
            }
            return (DEVICE_TYPE.NONE);

        }

        /// <summary>
        /// Releases any earlier Comm and Link, then tries each listed device named FTDI_Name; a
        /// failed open or a failed GetInfo moves on to the next one. GetInfo runs while Status is
        /// still SEEKING, so it does not advance the state. Status becomes CONNECTING only after
        /// the probe succeeds, and the next Process call repeats GetInfo, which moves it to
        /// LOGDOWNLOAD.
        /// </summary>
        protected void Connect()
        {
            if (Comm != null)
            {
                Comm.freeReaderPort();
                Comm = null;
            }
            if (Link != null)
            {
                Link.close();
                Link = null;
            }
            Connected = false;

            Link = new SolnoRel.deviceUSB();
            string[] list = Link.listDevices();
            for (int j = 0; j < list.Length; j++)
            {
                if (list[j].Equals(FTDI_Name))
                {
                    if (!Link.open(j, Speed))
                        continue;

                    Comm = new SolnoRel.communication();
                    Comm.setReaderPort(Link);
                    if (!GetInfo())
                    {
                        Comm.freeReaderPort();
                        Link.close();
                        Comm = null;
                        Status = STATUS.SEEKING;
                        continue;
                    }
                    else
                    {
                        Connected = true;
                        Status = STATUS.CONNECTING;
                        if (ProgressBar != null)
                            ProgressBar.Value = ProgressBar.Minimum;
                    }
                    return;
                }
            }
            //No Devices
            Link.close();
            // With no usable device, Status stays SEEKING, so the next Process call searches
            // again.
            Link = null;

        }

        /// <summary>
        /// Leave runs before the port is freed because it needs Comm to send its packet; afterwards
        /// everything is reset so the next Process call reconnects.
        /// </summary>
        private void KeepAlive()
        {
            if (!GetInfo())
            {
                Leave();
                Comm.freeReaderPort();
                Comm = null;
                Link.close();
                Link = null;
                Connected = false;
                Status = STATUS.SEEKING;
            }
        }

        /// <summary>
        /// Runs one step of the state machine per call; a call made while another step is still
        /// running returns at once, so steps never overlap.
        /// </summary>
        public void Process()
        {
            if (Processing)
                return;

            Processing = true;
            switch (Status)
            {
                case STATUS.SEEKING:
                    Connect();
                    break;
                case STATUS.CONNECTING:
                    if (!GetInfo())
                        Status = STATUS.SEEKING;
                    break;
                case STATUS.LOGDOWNLOAD:
                    GetLogs();
                    break;
                case STATUS.KEEPALIVE:
                    KeepAlive();
                    break;
            }
            Processing = false;

        }

        /// <summary>
        /// Frees the reader port before closing the link, in the same order Connect uses.
        /// </summary>
        public void Dispose()
        {
            if (Comm != null)
            {
                Comm.freeReaderPort();
                Comm = null;
            }
            if (Link != null)
            {
                Link.close();
                Link = null;
            }
        }
    }

    /// <summary>
    /// Reader for the TMS device at 9600 baud, using numeric packet types: 0 info, 1 set clock, 2
    /// log header, 3 sample count and samples, 4 erase.
    /// </summary>
    public class TMS : STORAGE_DEVICE
    {
        /// <summary>
        /// Filled from the info reply by GetInfo.
        /// </summary>
        private DateTime NextACQTime;
        private UInt32 ACQStep;
        private string Name;

        public TMS(ProgressBar ProgressBar, ResourceManager locRM)
            : base(ProgressBar, locRM)
        {
            FTDI_Name = "TMS";
            Speed = 9600;
            NextACQTime = DateTime.MaxValue;
            ACQStep = 0;
            Name = "";
        }

        /// <summary>
        /// Sends nothing and reports success, so the Leave call in KeepAlive has no effect here.
        /// </summary>
        override public bool Leave()
        {
            return true;
        }

        /// <summary>
        /// Walks logs 0 to logRec - 1. For each, it reads the header with type 2 by index, asks for
        /// the sample count with type 3 carrying only the serial, then pulls the samples in chunks.
        /// A failed exchange returns false with Status still LOGDOWNLOAD, so the next Process call
        /// starts over from a cleared Logs.
        /// </summary>
        override protected bool GetLogs()
        {
            if (Comm == null || Link == null)
                return (false);

            SolnoRel.packet sent = new SolnoRel.packet();
            SolnoRel.packet resp = new SolnoRel.packet();

            Logs.Clear();
            if (logRec == 0)
            {
                Status = STATUS.KEEPALIVE;
                return false;
            }

            if (ProgressBar != null)
            {
                ProgressBar.Maximum = logRec;
                ProgressBar.Value = 0;
            }

            for (int j = 0; j < logRec; j++)
            {
                sent.type = 0x2;
                sent.size = 0x4;
                sent.contentWriteUInt32((UInt32)j, 0);

                try
                {
                    Comm.exchangePacket(sent, resp, 2000);
                }
                catch (SolnoRel.error a)
                {
                    LastError = a.ToString();
                    return false;
                }

                // A one-byte reply ends the walk early and keeps the logs already read.
                if (resp.size == 1)
                {
                    break;
                }

                LOG log = new LOG(locRM);
                UInt32 SerNum = resp.contentReadUInt32(4);
                // The eight name bytes become hyphen-separated hex pairs, unlike the plain hex
                // that LOG.GetData builds.
                log.TempStick.Name = BitConverter.ToString(resp.contentReadBytes(8, 8), 0);
                // Same month-count rule as LOG.GetData, but with no ExpiryMonth added and no
                // local-time conversion.
                if ((resp.contentReadUInt32(16) == 0) || ((uint)resp.contentReadUInt32(16) >= 120))
                    log.TempStick.Expiry = (new DateTime(2000, 01, 01)).AddMonths((int)resp.contentReadUInt32(16));
                else
                    log.TempStick.Expiry = (new DateTime(2021, 01, 01)).AddMonths((int)resp.contentReadUInt32(16));

                sent.type = 0x3;
                sent.size = 4;
                sent.contentWriteUInt32(SerNum, 0);
                try
                {
                    Comm.exchangePacket(sent, resp, 2000);
                }
                catch (SolnoRel.error a)
                {
                    LastError = a.ToString();
                    return false;
                }

                UInt32 NumOfSamples = resp.contentReadUInt32(8);
                log.ACQ = new List<Point>();

                UInt32 p = 0;
                // Requests cover [p, end) with at most 32 samples each, so 70 samples take 0–32,
                // 32–64 and 64–70. Each reply has a 12-byte header followed by 8-byte records of a
                // UInt32 seconds count and a float value. p advances by the number of records
                // actually received.
                while (p < NumOfSamples)
                {
                    sent.type = 0x3;
                    sent.size = 12;
                    sent.contentWriteUInt32(SerNum, 0);
                    sent.contentWriteUInt32(p, 4);
                    if (p + 32 < NumOfSamples)
                        sent.contentWriteUInt32(p + 32, 8);
                    else
                        sent.contentWriteUInt32(NumOfSamples, 8);
                    try
                    {
                        Comm.exchangePacket(sent, resp, 2000);
                    }
                    catch (SolnoRel.error a)
                    {
                        LastError = a.ToString();
                        return false;
                    }
                    for (int u = 0; u < (resp.size - 12) / 8; u++)
                    {
                        log.ACQ.Add(new Point(new DateTime(2000, 1, 1).AddSeconds(resp.contentReadUInt32(12 + u * 8)), resp.contentReadFloat(12 + u * 8 + 4)));
                    }

                    p += (uint)((resp.size - 12) / 8);

                }
                Logs.Add(log);
                if (ProgressBar != null)
                    ProgressBar.Value = j + 1;

            }
            Status = STATUS.KEEPALIVE;
            return true;
        }


        /// <summary>
        /// Sends type 4 with an all-ones argument and allows 15 seconds; Logs and logRec are left
        /// unchanged.
        /// </summary>
        override public bool EraseAllLogs()
        {

            if (Comm == null || Link == null)
                return (false);

            SolnoRel.packet sent = new SolnoRel.packet();
            SolnoRel.packet resp = new SolnoRel.packet();

            sent.type = 0x4;
            sent.size = 4;
            sent.contentWriteUInt32(0xffffffff, 0);

            try
            {
                Comm.exchangePacket(sent, resp, 15000);
            }
            catch (SolnoRel.error a)
            {
                LastError = a.ToString();
                return false;
            }

            return true;
        }


        /// <summary>
        /// Reply layout: version word at 0 (0x0103 reads as 1.3), a zero-terminated name of up to
        /// 32 bytes from 2, clock at 34, next acquisition time at 38, step at 46 and stored log
        /// count at 50. logTot is set to 32 rather than read.
        /// </summary>
        override protected bool GetInfo()
        {
            if (Comm == null || Link == null)
                return (false);

            SolnoRel.packet sent = new SolnoRel.packet();
            SolnoRel.packet resp = new SolnoRel.packet();

            sent.type = 0;
            sent.size = 0;

            try
            {
                Comm.exchangePacket(sent, resp, 500);
            }
            catch (SolnoRel.error a)
            {
                LastError = a.ToString();
                return false;
            }

            MajorVersion = (resp.contentReadUInt16(0) >> 8);
            MinorVersion = (resp.contentReadUInt16(0) & 0xff);

            Name = "";
            for (int j = 0; j < 32; j++)
            {
                char r = System.Convert.ToChar(resp.content[2 + j]);
                if (r == 0)
                {
                    break;
                }
                Name += r.ToString();
            }

            Clock = (new DateTime(2000, 1, 1)).AddSeconds(resp.contentReadUInt32(34));
            NextACQTime = (new DateTime(2000, 1, 1)).AddSeconds(resp.contentReadUInt32(38));
            ACQStep = resp.contentReadUInt32(46);

            logRec = resp.contentReadUInt16(50);
            logTot = 32;

            // Only a call made in CONNECTING advances the state; calls from SEEKING or KEEPALIVE
            // leave Status alone.
            if (Status == STATUS.CONNECTING)
                Status = STATUS.LOGDOWNLOAD;
            return true;
        }


        /// <summary>
        /// Sends local wall-clock seconds since the same base Clock uses, dropping fractions; FLI
        /// instead sends UTC plus time-zone data.
        /// </summary>
        override public bool SyncClock()
        {
            if (Comm == null || Link == null)
                return (false);

            SolnoRel.packet sent = new SolnoRel.packet();
            SolnoRel.packet resp = new SolnoRel.packet();

            sent.type = 0x1;
            sent.size = 4;
            sent.contentWriteUInt32((UInt32)((System.DateTime.Now - new System.DateTime(2000, 1, 1)).TotalSeconds), 0);

            try
            {
                Comm.exchangePacket(sent, resp, 2000);
            }
            catch (SolnoRel.error a)
            {
                LastError = a.ToString();
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Reader for FLI at 38400 baud using typed SolnoRel packets; its logs are decoded by
    /// LOG.GetData from raw memory reads.
    /// </summary>
    public class FLI : STORAGE_DEVICE
    {
        /// <summary>
        /// Months added to every decoded expiry; a 0 passed in becomes 24.
        /// </summary>
        private int ExpiryMonth;
        public FLI(ProgressBar ProgressBar, ResourceManager locRM, int ExpiryMonth)
            : base(ProgressBar, locRM)
        {
            this.ExpiryMonth = ExpiryMonth;
            if (this.ExpiryMonth == 0)
                this.ExpiryMonth = 24;
            FTDI_Name = "FLI";
            Speed = 38400;
        }

        /// <summary>
        /// Same as the first constructor, but it matches a caller-chosen USB device name.
        /// </summary>
        public FLI(ProgressBar ProgressBar, ResourceManager locRM, int ExpiryMonth, string Name)
            : base(ProgressBar, locRM)
        {
            this.ExpiryMonth = ExpiryMonth;
            if (this.ExpiryMonth == 0)
                this.ExpiryMonth = 24;
            FTDI_Name = Name;
            Speed = 38400;
        }

        /// <summary>
        /// Sends UNIT_INFO with connect 0, the counterpart of the 0xFF that GetInfo sends while
        /// seeking.
        /// </summary>
        public override bool Leave()
        {
            packetUNIT_INFO sent = new packetUNIT_INFO();
            packetUNIT_INFO resp = new packetUNIT_INFO();

            if (Comm == null || Link == null)
                return (false);

            try
            {
                sent.connect = 0;
                sent.size = 1;
                Comm.exchangePacket(sent, resp, 2000);
            }
            catch (error a)
            {
                LastError = a.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decodes slot j with a LOG indexed j, so each slot reads its own nine sequence numbers. A
        /// slot that fails to read, has rate 0 or holds two samples or fewer is skipped rather than
        /// stopping the walk. Once the link exists and logRec is non-zero, this therefore ends in
        /// KEEPALIVE. Logs is cleared even when the link is missing.
        /// </summary>
        override protected bool GetLogs()
        {
            Logs.Clear();

            if (Comm == null || Link == null)
                return (false);

            if (logRec == 0)
            {
                Status = STATUS.KEEPALIVE;
                return false;
            }


            if (ProgressBar != null)
            {
                ProgressBar.Maximum = logRec;
                ProgressBar.Value = 0;
            }

            for (int j = 0; j < logRec; j++)
            {
                LOG log = new LOG(j, locRM);
                if (log.GetData(Comm, ExpiryMonth))
                    if (log.UsedProfile != null)
                        if ((log.UsedProfile.Rate != 0) && (log.ACQ.Count > 2))
                            Logs.Add(log);
                        
                if (ProgressBar != null)
                    ProgressBar.Value = j + 1;
            }
            Status = STATUS.KEEPALIVE;
            return true;
        }


        /// <summary>
        /// With no stored logs, nothing is sent. Otherwise banks 1 to 15 are erased one packet
        /// each, using the bank number as the sequence; bank 0, which Setprofile erases, is not
        /// touched. A failure returns false with the earlier banks already erased. Success clears
        /// Logs and refreshes logRec through GetInfo.
        /// </summary>
        override public bool EraseAllLogs()
        {
            if (logRec == 0)
                return (true);	//Empty

            packetBANK_ERASE sent = new packetBANK_ERASE();
            packetBANK_ERASE resp = new packetBANK_ERASE();

            if (Comm == null || Link == null)
                return (false);

            if (ProgressBar != null)
            {
                // Maximum 16, so finishing bank 15 brings the bar to 16.
                ProgressBar.Maximum = 16;
                ProgressBar.Value = ProgressBar.Minimum;
            }

            //bank range(1, 15)
            for (byte j = 1; j < 16; j++)
            {
                try
                {
                    sent.bank = j;
                    sent.check = "_ERASE_";
                    sent.sequence = j;
                    Comm.exchangePacket(sent, resp, 5000);
                }
                catch (error e)
                {
                    Console.WriteLine(e.Message);
                    return (false);
                }
                if (ProgressBar != null)
                    ProgressBar.Value = j + 1;
            }
            if (ProgressBar != null)
                ProgressBar.Value = 0;

            Logs.Clear();
            GetInfo();
            return (true);
        }


        /// <summary>
        /// While SEEKING, the request carries connect 0xFF; in any other state an empty UNIT_INFO
        /// acts as a poll. Firmware splits into a high-byte major and a low-byte minor version.
        /// </summary>
        override protected bool GetInfo()
        {

            packetUNIT_INFO sent = new packetUNIT_INFO();
            packetUNIT_INFO resp = new packetUNIT_INFO();

            if (Comm == null || Link == null)
                return (false);

            try
            {
                if (Status == STATUS.SEEKING)
                {
                    sent.connect = 0xff;
                    sent.size = 1;
                }
                else
                    sent.size = 0;

                Comm.exchangePacket(sent, resp, 500);
            }
            catch (error a)
            {
                LastError = a.ToString();
                return (false);
            }


            Clock = new DateTime(2000, 1, 1).AddSeconds(resp.dateTime);
            MajorVersion = resp.firmware >> 8;
            MinorVersion = resp.firmware & 0xff;
            logRec = resp.logRec;
            logTot = resp.logTot;

            if (Status == STATUS.CONNECTING)
                Status = STATUS.LOGDOWNLOAD;

            return (true);
        }



        /// <summary>
        /// Sends UTC seconds since the base plus the zone's standard offset, its DST bias, and DST
        /// start and stop times for this year and the next three; a successful send is followed by
        /// GetInfo.
        /// </summary>
        override public bool SyncClock()
        {

            packetEPOCH sent = new packetEPOCH();
            packetEPOCH resp = new packetEPOCH();

            if (Comm == null || Link == null)
                return (false);

            try
            {
                sent.epoch = (UInt32)(DateTime.UtcNow - new DateTime(2000, 1, 1)).TotalSeconds;

                // The standard offset is taken at mid-year of the base year; if DST is in force
                // then, its delta is removed.
                DateTime july2000 = new DateTime(2000, 07, 01);
                TimeZone CurTZ = TimeZone.CurrentTimeZone;
                DaylightTime DT = CurTZ.GetDaylightChanges(2000);
                TimeSpan standardOffset = CurTZ.GetUtcOffset(july2000);
                if (CurTZ.IsDaylightSavingTime(july2000))
                    standardOffset -= DT.Delta;

                // Offsets are sent negated, so a zone five hours behind UTC sends 18000.
                sent.timeZone = (uint)(-standardOffset.TotalSeconds);
                sent.standardBias = 0;
                sent.daylightBias = (uint)(-DT.Delta.TotalSeconds);

                int year;
                // Each DST start and end is sent as seconds from the base, in the same form as
                // epoch.
                for (int j = 0; j < 4; j++)
                {
                    year = DateTime.Now.Year + j;
                    DT = CurTZ.GetDaylightChanges(year);
                    TimeSpan mm = DT.Start - new DateTime(2000, 1, 1);
                    sent.dstStart[j] = (UInt32)mm.TotalSeconds;

                    mm = DT.End - new DateTime(2000, 1, 1);
                    sent.dstStop[j] = (UInt32)mm.TotalSeconds;
                }
                sent.user = Encoding.UTF8.GetBytes("12345678");
                sent.key = Encoding.UTF8.GetBytes("1234567890123456");

                Comm.exchangePacket(sent, resp, 2000);

            }
            catch (error a)
            {
                Console.WriteLine(a.Message);
                return (false);
            }

            // Refreshes Clock so the device's new time is visible.
            GetInfo();
            return (true);
        }


        /// <summary>
        /// Erases bank 0, then builds a 0xFF-filled image and writes its first 1056 bytes in six
        /// 176-byte packets. Its offsets match what LOG.GetData reads: rate at 0x8C (140), Max and
        /// Min at 0x96 and 0x98 (150, 152), absolute limits at 0x180 (384), activation energy at
        /// 0x182 (386) and the name at 0x187 (391).
        /// </summary>
        public bool Setprofile(Data.Profile P)
        {
            if (Comm == null || Link == null)
                return (false);

            packetBANK_ERASE sent = new packetBANK_ERASE();
            packetBANK_ERASE resp = new packetBANK_ERASE();

            try
            {
                sent.check = "_ERASE_";
                sent.bank = 0;
                sent.error = 0;
                sent.sequence = 0;
                Comm.exchangePacket(sent, resp, 5000);
            }
            catch (error a)
            {
                Console.WriteLine(a.Message);
                return (false);
            }


            //Blank space
            byte[] buffer = new byte[1056 + 1];
            // Every byte not written below keeps 0xFF.
            for (int j = 0; j < buffer.Length; j++)
                buffer[j] = 0xff;

            //Start sector
            buffer[0x00] = 0xB5;
            buffer[0x01] = 0x5B;

            //Profile
            char[] nameChars = P.Name.ToCharArray();
            // The name is copied as the low byte of each char, up to 20 of them; the two following
            // areas get the same number of zero bytes.
            for (int j = 0; j < Math.Min(20, nameChars.Length); j++)
                buffer[0x20 + j] = (byte)(nameChars[j]);
            for (int j = 0; j < Math.Min(20, nameChars.Length); j++)
                buffer[0x40 + j] = 0x00;
            for (int j = 0; j < Math.Min(20, nameChars.Length); j++)
                buffer[0x60 + j] = 0x00;

            //Blank Space
            for (int j = 0; j < 12; j++)
                buffer[0x80 + j] = 0x00;

            //Rate (min)
            buffer[0x8c] = (byte)P.Rate;

            //Max
            byte[] limitBytes = BitConverter.GetBytes((Int16)(Math.Truncate(P.Max * 10)));
            // The Int16 holds tenths truncated toward zero, so 8.05 stores 80 and -2.57 stores
            // -25.
            for (int j = 0; j < limitBytes.Length; j++)
                buffer[0x96 + j] = limitBytes[j];

            //Min
            limitBytes = BitConverter.GetBytes((Int16)(Math.Truncate(P.Min * 10)));
            for (int j = 0; j < limitBytes.Length; j++)
                buffer[0x98 + j] = limitBytes[j];

            // LOG.GetData subtracts the 50 again, so only whole values from -50 to 205 round-trip.
            buffer[0x180] = (byte)(P.AbsoluteMin + 50);
            buffer[0x181] = (byte)(P.AbsoluteMax + 50);

            // Stored as three base-255 digits, each plus one and lowest first, so no digit byte is
            // 0. For example, 0.00511 gives 511 = 2·255 + 1, which writes bytes 2, 3, 1.
            double ae = P.ActivationEnergy * 100000;
            ae = Math.Round(ae);
            buffer[0x182] = (byte)((ae % 0xff) + 1);
            ae /= 0xff;
            buffer[0x183] = (byte)((ae % 0xff) + 1);
            ae /= 0xff;
            buffer[0x184] = (byte)((ae % 0xff) + 1);

            //Reserved
            buffer[0x185] = 1;
            buffer[0x186] = 1;

            //Product Name
            nameChars = P.Name.ToCharArray();
            // After the name, a 1 byte ends it for LOG.GetData, which stops reading at 0 or 1.
            for (int j = 0; j < Math.Min(20, nameChars.Length); j++)
                buffer[0x187 + j] = (byte)nameChars[j];

            //End of string
            buffer[0x187 + Math.Min(20, nameChars.Length)] = 1;

            //RFU
            buffer[0x188 + Math.Min(20, nameChars.Length)] = 1;
            buffer[0x189 + Math.Min(20, nameChars.Length)] = 1;
            buffer[0x18a + Math.Min(20, nameChars.Length)] = 1;
            buffer[0x18b + Math.Min(20, nameChars.Length)] = 1;
            buffer[0x18c + Math.Min(20, nameChars.Length)] = 1;
            buffer[0x18d + Math.Min(20, nameChars.Length)] = 1;
            // This 0 stops the acquisition scan in LOG.GetData. With a 5-character name it lands
            // at offset 403, below 0x1FF, so samples are read from 0x200.
            buffer[0x18e + Math.Min(20, nameChars.Length)] = 0;


            packet p = new packet();
            packet r = new packet();
            int i;
            // Packets cycle through the three write types, using sequence 0x10 for the first 528
            // bytes and 0x11 for the rest. For example, i = 4 sends WRITE2 with sequence 0x11 and
            // bytes 704 to 879.
            for (i = 0; i < 6; i++)
            {
                try
                {
                    switch (i % 3)
                    {
                        case 0:
                            p.type = packetDirectory.PKT_MEM_WRITE1;
                            break;
                        case 1:
                            p.type = packetDirectory.PKT_MEM_WRITE2;
                            break;
                        case 2:
                            p.type = packetDirectory.PKT_MEM_WRITE3;
                            break;
                    }
                    p.sequence = (ushort)(0x10 + i / 3);
                    p.size = 0xb0;
                    for (int j = 0; j < 0xb0; j++)
                        p.content[j] = buffer[0xb0 * i + j];
                    Comm.exchangePacket(p, r, 5000);
                }
                catch (error e)
                {
                    Console.WriteLine(e.Message);
                    return (false);
                }
            }

            return (true);
        }
    }
}
