using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace SolnoRel
{
    /// <summary>
    /// Device over the FTDI D2XX driver. Output is buffered in 64-byte blocks and input is read in
    /// 64-byte chunks.
    /// </summary>
    public class deviceUSB : device
    {
        private const uint FT_LIST_NUMBER_ONLY = 0x80000000;
        private const uint FT_LIST_BY_INDEX = 0x40000000;
        private const uint FT_LIST_ALL = 0x20000000;

        private const uint FT_OPEN_BY_SERIAL_NUMBER = 0x00000001;
        private const uint FT_OPEN_BY_DESCRIPTION = 0x00000002;
        private const uint FT_OPEN_BY_LOCATION = 0x00000004;

        private const uint FT_OK = 0x00;

        private const byte FT_BITS_8 = (byte)(8);
        private const byte FT_BITS_7 = (byte)(7);
        private const byte FT_BITS_6 = (byte)(6);
        private const byte FT_BITS_5 = (byte)(5);

        private const byte FT_STOP_BITS_1 = (byte)(0);
        private const byte FT_STOP_BITS_1_5 = (byte)(1);
        private const byte FT_STOP_BITS_2 = (byte)(2);

        private const byte FT_PARITY_NONE = (byte)(0);
        private const byte FT_PARITY_ODD = (byte)(1);
        private const byte FT_PARITY_EVEN = (byte)(2);
        private const byte FT_PARITY_MARK = (byte)(3);
        private const byte FT_PARITY_SPACE = (byte)(4);

        private const ushort FT_FLOW_NONE = (ushort)(0x0000);
        private const ushort FT_FLOW_RTS_CTS = (ushort)(0x0100);
        private const ushort FT_FLOW_DTR_DSR = (ushort)(0x0200);
        private const ushort FT_FLOW_XON_XOFF = (ushort)(0x0400);

        private const uint FT_PURGE_RX = 1;
        private const uint FT_PURGE_TX = 2;

        /// <summary>
        /// 0 means not open; every public call checks it first.
        /// </summary>
        private uint ftHandle = 0;  // USB device handle
        private uint baud;  // USB baud rate
        private const uint outBufferSize = 64;
        private byte[] outBuffer = new byte[outBufferSize];
        private uint outBufferNext;
        private const uint inBufferSize = 64;
        private byte[] inBuffer = new byte[inBufferSize];
        private uint inBufferNext;
        private uint inBufferLength;

        // List devices
        [DllImport("FTD2XX.dll")]
        private unsafe extern static uint FT_ListDevices(
          void* pArg1,
          void* pArg2,
          uint Flags);

        // Open USB port (pHandle = pointer to open handle)
        [DllImport("FTD2XX.dll")]
        private unsafe static extern uint FT_Open(int deviceNumber, uint* pHandle);

        // Reset port ( Port handle as returned by FT_Open )
        [DllImport("FTD2XX.dll")]
        static extern uint FT_ResetDevice(uint ftHandle);

        // Set port baud rate
        [DllImport("FTD2XX.dll")]
        static extern uint FT_SetBaudRate(uint ftHandle, uint BaudRate);

        // Set Data Characteristics
        [DllImport("FTD2XX.dll")]
        static extern uint FT_SetDataCharacteristics(uint ftHandle, byte WordLength, byte StopBits, byte Parity);

        // Set control flow
        [DllImport("FTD2XX.dll")]
        static extern uint FT_SetFlowControl(uint ftHandle, ushort FlowControl, byte XonChar, byte XoffChar);

        // Set port timemout
        [DllImport("FTD2XX.dll")]
        static extern uint FT_SetTimeouts(uint ftHandle, uint ReadTimeout, uint WriteTimeout);

        // Close the port ( Port handle as returned by FT_Open)
        [DllImport("FTD2XX.dll")]
        static extern uint FT_Close(uint ftHandle);

        // Write a block to port
        [DllImport("FTD2XX.dll")]
        static extern unsafe uint FT_Write(uint ftHandle, byte* lpBuffer, uint nBufferSize, uint* lpBytesWritten);

        //Read from Port
        [DllImport("FTD2XX.dll")]
        unsafe static extern uint FT_Read(uint ftHandle, byte* lpBuffer, uint nBufferSize, uint* lpBytesReturned);

        //Purge Port
        [DllImport("FTD2XX.dll")]
        unsafe static extern uint FT_Purge(uint ftHandle, uint Mask);

        // Clear DTR
        [DllImport("FTD2XX.dll")]
        unsafe static extern uint FT_ClrDtr(uint ftHandle);

        // Set DTR
        [DllImport("FTD2XX.dll")]
        unsafe static extern uint FT_SetDtr(uint ftHandle);

        // Clear RTS
        [DllImport("FTD2XX.dll")]
        unsafe static extern uint FT_ClrRts(uint ftHandle);

        // Set RTS
        [DllImport("FTD2XX.dll")]
        unsafe static extern uint FT_SetRts(uint ftHandle);

        // Set bit mode (on ou off)
        [DllImport("FTD2XX.dll")]
        unsafe static extern uint FT_SetBitMode(uint ftHandle, byte Mask, byte Mode);

        ~deviceUSB() { this.close(); }

        // List devices (called by device abstract class)
        unsafe private string[] UlistDevices()
        {
            uint n;
            byte[] dd = new byte[64];
            List<string> l = new List<string>();

            if (FT_ListDevices(&n, null, FT_LIST_NUMBER_ONLY) == FT_OK)
            {
                if (n > 0)
                {
                    for (uint i = 0; i < n; i++)
                    {
                        fixed (byte* pDD = dd)
                        {
                            // In by-index mode D2XX takes the index itself in the pointer
                            // argument. The description is copied up to its NUL.
                            if (FT_ListDevices((void*)i, pDD, FT_LIST_BY_INDEX | FT_OPEN_BY_DESCRIPTION) == FT_OK)
                            {
                                StringBuilder sb = new StringBuilder();
                                for (int j = 0; j < dd.Length && dd[j] != 0; j++)
                                    sb.Append((char)dd[j]);
                                l.Add(sb.ToString());
                            }
                        }
                    }
                }
            }
            return l.ToArray();
        }

        public override string[] listDevices() { return UlistDevices(); }

        // Open the device with device number and baudrate (all necessaries functions)
        unsafe private bool Uopen(int device, uint baud)
        {
            // !!!!!!!!!!!!!!!!!IMPORTANT!!!!!!!!!!!!!!!!!
            close();  // It seems this is necessaries but i don't know the reason.
            // The intitial call of Open here is done on device number 0 with no effect
            // The call to Open below has no effect when called several time
            // Closing the device before solve the issue. Why?

            ftHandle = 0;  // in case of error call
            uint fth = 0;
            if (FT_Open(device, &fth) != FT_OK) return false;
            if (FT_ResetDevice(fth) != FT_OK) { FT_Close(fth); return false; }
            if (FT_SetBaudRate(fth, baud) != FT_OK) { FT_Close(fth); return false; }
            if (FT_SetDataCharacteristics(fth, FT_BITS_8, FT_STOP_BITS_1, FT_PARITY_NONE) != FT_OK) { FT_Close(fth); return false; }
            if (FT_SetFlowControl(fth, FT_FLOW_NONE, 0, 0) != FT_OK) { FT_Close(fth); return false; }
            // With 50 ms timeouts FT_Read returns within 50 ms, so getByte works as a poll.
            if (FT_SetTimeouts(fth, 50, 50) != FT_OK) { FT_Close(fth); return false; }  // 50ms read and write timeout
            if (FT_ClrDtr(fth) != FT_OK) { FT_Close(fth); return false; }  // Reset the unit
            this.baud = baud;
            ftHandle = fth;
            return true;
        }

        // Open the port
        public override bool open(int device, uint baud)
        {
            if (!Uopen(device, baud)) return false; ;
            return true;
        }

        // Close the port
        public override bool close()
        {
	        // DTR is cleared before closing, the same as at open.
	        if (ftHandle != 0)
	        {
	            bool dtr = FT_ClrDtr(ftHandle) == FT_OK;
                if (FT_Close(ftHandle) != FT_OK) return false;
		        ftHandle = 0;
		        return dtr;
	        }
	        return true;
        }

        // Sent all characters in the buffer
        unsafe private bool sendOutBuffer()
        {
            if (outBufferNext == 0) return true;

            uint n;
            bool b;
            fixed (byte* p = outBuffer)
            {
                // The buffer is emptied even when the write fails, so failed bytes are dropped,
                // not retried.
                b = (FT_Write(ftHandle, p, outBufferNext, &n) == FT_OK) && n == outBufferNext;
                outBufferNext = 0;
            }
            return b;
        }

        // Put a byte in the port
        public override bool putByte(byte b)
        {
            if (ftHandle == 0) return false;

            outBuffer[outBufferNext++] = b;
            // Sends only when the block is full; the rest goes out on the next getByte.
            if (outBufferNext == outBufferSize) return sendOutBuffer();
            return true;
        }

        // Fill the input buffer with data (if any)
        unsafe private void fillInBuffer()
        {
            inBufferNext = 0;
            uint n;

            fixed (byte* p = inBuffer)
            {
                // Reads up to 64 bytes. On error the buffer counts as empty.
                if (FT_Read(ftHandle, p, inBufferSize, &n) == FT_OK)
                {
                    inBufferLength = n;
                }

                else inBufferLength = 0;

                inBufferNext = 0;
            }
        }

        // Get a character from the port
        // Return true if it was possible to receive a byte
        public override bool getByte(ref byte b)
        {
            if (ftHandle == 0) return false;  // Port not open
            // The request must be on the wire before waiting for its answer.
            if (!sendOutBuffer()) return false;  // send character before processing input (direction change)

            // Get more data
            if (inBufferNext >= inBufferLength)
            {
                fillInBuffer();

                // Check for available characters
                if (inBufferNext >= inBufferLength) return false;
            }

            b = inBuffer[inBufferNext++];
            return true;
        }

        // Flush input buffer
        public override bool flush()
        {
            if (ftHandle == 0) return false;
            // Purges both driver directions and the local buffers.
            inBufferNext = inBufferLength = outBufferNext = 0;
            return FT_Purge(ftHandle, FT_PURGE_RX | FT_PURGE_TX) == FT_OK;
        }

        // Synchronize with standard COM port
        public override bool synchronize() { return true; }


        // Set (inited with pin DIO 4) to 1 or 0
        public override bool signal(bool on)
        {
            // DTR follows on, and the bit mask sent differs between on and off.
            if (ftHandle == 0) return false;
            
            if ((on ? FT_SetDtr(ftHandle) : FT_ClrDtr(ftHandle)) != FT_OK) return false;
            
            // Set and reset pin 5
            return (on ? FT_SetBitMode(ftHandle, 0xff, 0x20) : FT_SetBitMode(ftHandle, 0xf0, 0x20)) == FT_OK;
            
        }
    }
}
