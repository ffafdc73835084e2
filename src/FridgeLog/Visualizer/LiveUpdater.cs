/*
 * Watches data folders for their newest readings. Each folder given to Add becomes a key in a
 * concurrent dictionary, and a one-minute timer calls Check once Enabled is set. Check names the
 * current month's file in each folder, CheckFile rereads that file only when its write time has
 * moved on, and Last scans the file's records from the end. A reading newer than the stored one is
 * kept and raises ValueUpdated, on the timer's thread-pool thread when a tick started the check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using System.IO;
using Storage;

namespace FridgeLog.Visualizer
    {
    public class LiveUpdater:IDisposable
        {
        /// <summary>
        /// FileDate is the file's write time at the last read, and Point is the newest reading
        /// accepted so far.
        /// </summary>
        public class FileDatePoint
            {
            public DateTime FileDate;
            public Point Point;
            private void Init()
                {
                FileDate = DateTime.MinValue;
                Point = null;
                }
            public FileDatePoint()
                {
                Init();
                }
            }

        /// <summary>
        /// The FileDatePoint is the instance kept in the dictionary, so later checks change what a
        /// handler holds.
        /// </summary>
        public class ValueUpdatedEventArgs : EventArgs
            {
            private KeyValuePair<string, FileDatePoint> value;

            public ValueUpdatedEventArgs(KeyValuePair<string, FileDatePoint> value)
                {
                this.value = value;
                }

            public KeyValuePair<string, FileDatePoint> Value
                {
                get { return value; }
                }
            }

        /// <summary>
        /// Keyed by folder path; a null value marks a folder that was added but not yet read.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<string, FileDatePoint> data;
        private Timer timer;
        private bool enabled;
        /// <summary>
        /// True while Check runs, so a tick that arrives during a long check is skipped instead of
        /// overlapping it.
        /// </summary>
        private bool serving;

        public delegate void ValueUpdatedHandler(object sender, ValueUpdatedEventArgs e);
        public event ValueUpdatedHandler ValueUpdated;
        protected virtual void OnValueUpdated(ValueUpdatedEventArgs e)
            {
            if (ValueUpdated != null)
                ValueUpdated(this, e);
            }


        private void Init()
            {
            DelayMinutes = 240;
            enabled = false;
            serving = false;
            data = new System.Collections.Concurrent.ConcurrentDictionary<string, FileDatePoint>();
            // Ticks every 60 seconds from construction on, but ticks do nothing until Enabled is
            // true.
            timer = new Timer(60000);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.AutoReset = true;
            timer.Start();
            }


        /// <summary>
        /// Returns the newest record whose time is at most 12 hours ahead and whose first value is
        /// not NaN. It returns null if that record is older than DelayMinutes, if no record
        /// qualifies or if reading fails. A record is a seconds-since-2000 double followed by one
        /// double per entry of What.
        /// </summary>
        private Point Last(string file)
            {
            
            try
                {
                using (Stream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                    fs.Seek(0, SeekOrigin.End);
                    Point result = new Point();
                    double D = double.NaN;

                    // Each value takes 8 bytes, so a What of 3 values gives a record of (1+3)*8 =
                    // 32 bytes.
                    int valueSize = BitConverter.GetBytes(D).Length;
                    int recordSize = (1 + result.What.Length) * valueSize;
                    byte[] baWhen = new byte[valueSize];
                    byte[][] baWhat = new byte[result.What.Length][];
                    
                    for (int w = 0; w < baWhat.Length; w++)
                        baWhat[w] = new byte[valueSize];

                    // Walks back one record at a time: in a 96-byte file the records start at 64,
                    // 32 and 0.
                    while (fs.Position >= recordSize)     
                        {
                        fs.Seek(-recordSize, SeekOrigin.Current);
                        if (fs.Read(baWhen, 0, baWhen.Length) != baWhen.Length) return null;
                        D = BitConverter.ToDouble(baWhen, 0);
                        result.When = new DateTime(2000, 1, 1).AddSeconds(D);
                        // Skips a future time stamp by stepping back over the 8 bytes just read to
                        // the record's start, so the next pass moves one record further back.
                        if ((result.When - DateTime.Now).TotalHours > 12)    
                            {
                            fs.Seek(-baWhen.Length, SeekOrigin.Current);
                            continue;
                            }
                        for (int w = 0; w < baWhat.Length; w++)
                            if (fs.Read(baWhat[w], 0, baWhat[w].Length) != baWhat[w].Length) return null;
                        for (int w = 0; w < result.What.Length; w++)
                            result.What[w] = BitConverter.ToDouble(baWhat[w], 0);
                        

                        // After the whole record was read, stepping back one record size returns
                        // to its start.
                        if (double.IsNaN(result.What[0]))   
                            {
                            fs.Seek(-recordSize, SeekOrigin.Current);
                            continue;
                            }
                        // Only the newest usable record counts: with the default 240 minutes, a
                        // reading more than 14400 seconds old gives null, and no older record is
                        // tried.
                        if ((DateTime.Now - result.When).TotalSeconds > this.DelayMinutes*60) return null;
                        return result;
                        }
                    }
                }
            catch (Exception) { }
            return null;
            }

        /// <summary>
        /// FileDate is updated before reading, so a file that yields no point is not read again
        /// until it is written again.
        /// </summary>
        private void CheckFile(string f, string k)
            {
            if (!System.IO.File.Exists(f)) return;
            FileInfo fi = new FileInfo(f);
            if (data[k] == null || data[k].FileDate < fi.LastWriteTime)
                {
                if (data[k] == null)
                    {
                    data[k] = new FileDatePoint();
                    }
                data[k].FileDate = fi.LastWriteTime;
                Point p = Last(f);
                if (p!=null)
                    if (data[k].Point == null || data[k].Point.When<p.When)
                        {
                        data[k].Point = p;
                        OnValueUpdated(new ValueUpdatedEventArgs(new KeyValuePair<string, FileDatePoint>(k, data[k])));
                        }
                }
            }

        public void Check()
            {
            try
                {
                serving = true;
                // Copied, so the keys are walked as they are now while CheckFile assigns data[k]
                // and Add, on the UI thread, may add more.
                string[] keys = data.Keys.ToArray();
                foreach (string k in keys)
                    {  
                    // The file name uses the year and the month as two digits, so after a month
                    // change the new month's file is watched.
                    CheckFile(System.IO.Path.Combine(k, DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString("00") + ".DAT"), k);
                    }
                }
            finally
                {
                serving = false;
                }
            }

        void timer_Elapsed(object sender, ElapsedEventArgs e)
            {
            if (!Enabled || serving) return;
            Check();
            }

        /// <summary>
        /// Maximum age in minutes of an accepted reading; SetMaxDelay or the second constructor
        /// replaces the 240.
        /// </summary>
        private uint DelayMinutes = 240;
        public LiveUpdater()
            {
            Init();
            }
        public void SetMaxDelay(uint DelayMinutes)
            {
            this.DelayMinutes = DelayMinutes;
            }
        public LiveUpdater(uint DelayMinutes)
            {
            Init();
            this.SetMaxDelay(DelayMinutes);
            }
        /// <summary>
        /// A folder that does not exist is not added, and false is returned.
        /// </summary>
        public bool Add(string folder)
            {
            if (!Directory.Exists(folder)) return false;
            // A folder added again is read again at the next Check, so a rebuilt view gets its value.
            data[folder] = null;
            return true;
            }
        public bool Enabled { get { return enabled; } set { enabled = value; } }

        /// <summary>
        /// Clearing enabled makes a tick raised after Stop return without checking.
        /// </summary>
        public void Dispose()
            {
            enabled = false;
            timer.Stop();
            timer.Dispose();
            }
        }
    }
