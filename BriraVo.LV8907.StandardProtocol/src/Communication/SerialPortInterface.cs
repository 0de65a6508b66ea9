/*
 * Owns one open serial port and runs request/reply exchanges over it. Send writes a command and
 * reads back a reply whose second byte gives the whole frame length, and ReadBytes fills a buffer
 * exactly or reports the device offline. Writes and full exchanges share one lock, and reads take
 * a second lock inside it, so an exchange cannot interleave with another write. OTPWrite and
 * ImportRegisters use Send to program registers one frame at a time with fixed pauses. OTPWrite
 * then reads the registers back three times through Verify and CompareItems and throws on the
 * first mismatch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using BriraVo.Common.Interfaces;
using BriraVo.LV8907.StandardProtocol.Data;
using BriraVo.LV8907.StandardProtocol.Data.Results;
using BriraVo.LV8907.StandardProtocol.Data.Rows;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;
using BriraVo.Common.Helpers;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Helpers;

namespace BriraVo.LV8907.StandardProtocol.Communication
{
    /// <summary>
    /// Serial port implementation
    /// </summary>
    internal class SerialPortInterface : ISerialPortInterface
    {
        /// <summary>
        /// Specifies serial port instance
        /// </summary>
        private SerialPort _serialPort;

        /// <summary>
        /// Read monobject synchronizator
        /// </summary>
        private readonly object _readSyncObject = new object();

        /// <summary>
        /// Write monobject synchronizator
        /// </summary>
        private readonly object _writeSyncObject = new object();

        /// <summary>
        /// Constructs SerialPortInterface
        /// </summary>
        /// <param name="settings">Serial port settings</param>
        public SerialPortInterface(SerialSettings settings)
        {
            var name = settings.PortName;

            if (string.IsNullOrWhiteSpace(name))
                throw new InvalidDataException("Wrong serial port name");

            // Settings.Timeout sets both read and write timeouts, so a silent device makes
            // ReadBytes fail after that many milliseconds.
            _serialPort = new SerialPort(
                name, settings.BaudRate, 
                settings.Parity, settings.DataBits,
                settings.StopBits)
                {
                    RtsEnable = settings.RtsEnable,
                    WriteTimeout = settings.Timeout,
                    ReadTimeout = settings.Timeout,
                };

            try
            {
                _serialPort.Open();
                // Bytes already queued by the device are dropped so that the first reply header
                // read by Send lines up with its own command.
                _serialPort.ReadExisting();
                _serialPort.DiscardInBuffer();
                _serialPort.DiscardOutBuffer();
            }
            catch (UnauthorizedAccessException e)
            {
                // On an access failure the port is released and the field cleared before the
                // exception is rethrown, so a later Dispose does nothing.
                _serialPort.Dispose();
                _serialPort = null;

                Debug.WriteLine(e.Message);

                throw;
            }
        }
        /// <summary>
        /// Triggers while device is offline
        /// </summary>
        public event EventHandler DeviceOffline;

        /// <summary>
        /// Read Bytes from serial port
        /// </summary>
        /// <param name="read">Read buffer</param>
        /// <param name="offset">Declare offset to prepare buffer</param>
        /// <param name="size">Declare maximum length to read from serial port</param>
        public void ReadBytes(ref byte[] read, int offset, int size)
        {
            lock (_readSyncObject)
            {
                var bytesRead = 0;
                try
                {
                    // Read may return fewer bytes than asked, so the loop keeps filling at offset
                    // plus bytesRead until size bytes arrive; a size of zero reads nothing.
                    while (bytesRead < size)
                        bytesRead += _serialPort.Read(read, offset + bytesRead, size - bytesRead);
                }
                catch
                {
                    // A timeout or closed port ends the loop here: the buffer keeps whatever
                    // arrived, and the caller sees no exception, only DeviceOffline.
                    if (DeviceOffline != null)
                        DeviceOffline(this, new EventArgs());
                }
            } 
        }

        /// <summary>
        /// Write bytes to port
        /// </summary>
        /// <param name="buffer">Buffer to write</param>
        public void WriteBytes(byte[] buffer)
        {
            lock (_writeSyncObject)
                _serialPort.Write(buffer, 0, buffer.Length);
        }

        public byte[] Send(byte[] cmd)
        {
            try
            {
                // The write and the reply read both run under the write lock, so the reply read
                // here belongs to this command.
                lock (_writeSyncObject)
                { 
                    _serialPort.Write(cmd, 0, cmd.Length);

                    var ret = new byte[2];

                    ReadBytes(ref ret, 0, 2);

                    // Byte 1 is the total frame length including the two header bytes; for
                    // example, 6 resizes the buffer to 6 and reads 4 more bytes at offset 2.
                    var length = ret[1];

                    // A header that did not arrive leaves the length 0, and ReadBytes has already
                    // reported the device offline.
                    if (length < 2)
                        return null;

                    Array.Resize(ref ret, length);

                    ReadBytes(ref ret, 2, (length - 2));

                    return ret;
                } 
            }
            catch
            {
                // Any exception during the exchange, such as a write timeout, becomes
                // DeviceOffline and a null result instead of propagating.
                if (DeviceOffline != null)
                    DeviceOffline(this, new EventArgs());
            }

            return null;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_serialPort == null) return;

                _serialPort.Close();
                _serialPort.Dispose();
                _serialPort = null;
            }
            catch
            {
            }
        }

        public void OTPWrite(IList<IRegisterItem> items, uint mrodlAddress, uint mrorbAddress)
        {
            //activate SPI
            Send(CommandBuilder.GetSpi(SpiState.Active).Bytes);
            Thread.Sleep(750);

            // Items are written in groups of five, rounding up: 12 items give groups of 5, 5 and
            // 2, and a status check follows each group.
            var iterationsCount = items.Count / 5;
            if (items.Count % 5 != 0)
                iterationsCount++;

            for (var i = 0; i < iterationsCount; i++)
            {
                foreach (var registerItem in items.Skip(i * 5).Take(5))
                {
                    Debug.WriteLine("Write, address: {0}, data: {1}", registerItem.Address, registerItem.Data);
                    var res = Send(CommandBuilder.GetRegisterWrite(registerItem.Address, registerItem.Data).Bytes);
                    Thread.Sleep(100);
                    if (res == null)
                        throw new InvalidOperationException(string.Format(
                            "OTP write exception, address: {0}, data: {1}", registerItem.Address, registerItem.Data));
                }

                var statusReply = Send(CommandBuilder.GetStatusRead().Bytes);
                Thread.Sleep(100);
                // Byte 4 of the status reply is decoded into named GSDAT fields, and OBSY is
                // picked by its type name; Single throws unless exactly one field matches.
                var gsdatItems = GSDATHelper.TranslateToGSDATItems(statusReply[4]);
                var obsy = gsdatItems.Single(e => e.Name == typeof (OBSY).Name).Value;
                if (obsy == 1)
                    throw new InvalidOperationException("OTP write exception: slow response");
            }

            // sequence to verify
            foreach (var item in items)
                item.Address -= 64;

            // - MRORB = 0x2, MRODL = 0x0
            Debug.WriteLine("OTP Verify path #1");
            // By this point every item address has been shifted down by 64, and the change stays
            // on the caller's items after return. Each pass sets MRORB (2, then 3, then 0) and
            // MRODL 0, then reads the registers back.
            Send(CommandBuilder.GetRegisterWrite(mrorbAddress, 2).Bytes);
            Send(CommandBuilder.GetRegisterWrite(mrodlAddress, 0).Bytes);
            Verify(items, 1);

            // - MRORB = 0x3, MRODL = 0x0
            Debug.WriteLine("OTP Verify path #2");
            Send(CommandBuilder.GetRegisterWrite(mrorbAddress, 3).Bytes);
            Send(CommandBuilder.GetRegisterWrite(mrodlAddress, 0).Bytes);
            Verify(items, 2);

            // - MRORB = 0x0, MRODL = 0x0
            Debug.WriteLine("OTP Verify path #3");
            Send(CommandBuilder.GetRegisterWrite(mrorbAddress, 0).Bytes);
            Send(CommandBuilder.GetRegisterWrite(mrodlAddress, 0).Bytes);
            Verify(items, 3);
        }

        private void Verify(IEnumerable<IRegisterItem> items, int step)
        {
            // Area 01 requests the master register block; bytes 2–3 of the reply give how many
            // more bytes follow, and they are read the same way as in CommandSender.Send.
            var readResult = Send(CommandBuilder.GetMultRegisterRead(01).Bytes);
            Thread.Sleep(100);

            if (readResult == null)
                throw new InvalidOperationException("Read master registers failed");

            var lengthBytes = readResult.Skip(2).Take(2).ToArray();
            var length = ByteHelper.LittleEndianToInt16(lengthBytes);

            // A zero or negative length fails verification rather than comparing against empty
            // data.
            if (length <= 0)
                throw new InvalidOperationException("Calculate master registers failed");

            var rest = new byte[length];

            ReadBytes(ref rest, 0, length);
            readResult = readResult.Concat(rest).ToArray();

            var resultMulti = new RegisterResultMulti
            {
                Result = readResult
            };
            // The joined frame is parsed into address/data rows that CompareItems matches against
            // the shifted items; the step number only labels the error.
            var registerRows = resultMulti.GetRegisterPairs();

            if (!CompareItems(items, registerRows))
                throw new InvalidOperationException(string.Format("Verification #{0} error", step));
        }

        private static bool CompareItems(IEnumerable<IRegisterItem> items, IEnumerable<RegisterRow> registerRows)
        {
            // Each item must equal the data of the first row with its address, and extra rows are
            // ignored; an address absent from the rows makes First throw
            // InvalidOperationException.
            return
                items.All(
                    registerItem =>
                        registerRows.First(e => e.Address == registerItem.Address).Data == registerItem.Data);
        }

        public void ImportRegisters(IList<IRegisterItem> items)
        {
            // activate SPI
            Send(CommandBuilder.GetSpi(SpiState.Active).Bytes);
            // Same per-register write as OTPWrite but without grouping or status checks, and with
            // shorter pauses; a null reply throws, and earlier writes stay applied.
            Thread.Sleep(200);
            foreach (var registerItem in items)
            {
                Debug.WriteLine("Write, address: {0:X2}, data: {1}", registerItem.Address, registerItem.Data);
                var res = Send(CommandBuilder.GetRegisterWrite(registerItem.Address, registerItem.Data).Bytes);
                Thread.Sleep(50);
                if (res == null)
                    throw new InvalidOperationException(string.Format(
                        "Import exception, address: {0}, data: {1}", registerItem.Address, registerItem.Data));
            }
        }
    }
}
