/*
 * Adapts the serial port interface to the command-sender contract. Send writes a frame and raises
 * DataRecieved with the reply. When the frame is marked Multiple, Send also reads a length from
 * reply bytes 2–3 and pulls that many extra bytes from the port before raising the event with the
 * joined reply. A device-offline notice from the port is forwarded unchanged as Offline, and the
 * OTP and import calls pass straight through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraVo.Common.Helpers;
using BriraVo.Common.Interfaces;
using BriraVo.LV8907.StandardProtocol.Data;

namespace BriraVo.LV8907.StandardProtocol.Communication
{
    internal class CommandSender : ICommandSender
    {
        private readonly ISerialPortInterface _serialPortInterface;

        public CommandSender(ISerialPortInterface portInterface)
        {
            _serialPortInterface = portInterface;
            // The sender stays subscribed to the port, so Offline fires for every failure the port
            // reports, including ones during OTPWrite and ImportRegisters.
            _serialPortInterface.DeviceOffline += OnDeviceOffline;
        }

        /// <summary>
        /// Triggers when frame recieved
        /// </summary>
        public event EventHandler<CommandEventArgs<byte[]>> DataRecieved;

        /// <summary>
        /// Trigger when device was disabled
        /// </summary>
        public event EventHandler<EventArgs> Offline;

        private void OnDeviceOffline(object sender, EventArgs e)
        {
            if (Offline != null)
                Offline(sender, e);
        }

        /// <summary>
        /// Send Command Frame
        /// </summary>
        /// <param name="item">Command frame</param>
        public void Send(CommandFrame item)
        {
            var result = _serialPortInterface.Send(item.Bytes);
            if (item.Multiple && result != null)
            {
                // Example: bytes 2–3 of 0x20, 0x00 give length 32, so 32 more bytes are read and
                // appended; a length of zero or less raises the event with the reply alone.
                var lengthBytes = result.Skip(2).Take(2).ToArray();
                var length = ByteHelper.LittleEndianToInt16(lengthBytes);

                if (length > 0)
                {
                    var rest = new byte[length];

                    _serialPortInterface.ReadBytes(ref rest, 0, length);
                    result = result.Concat(rest).ToArray();
                }

                if (DataRecieved != null)
                    DataRecieved(this, new CommandEventArgs<byte[]>(result));
            }
            else
            {
                // A null reply means the port already reported a failure, so no event is raised.
                if (result != null)
                    if (DataRecieved != null)
                        DataRecieved(this, new CommandEventArgs<byte[]>(result));
            }
        }

        public void OTPWrite(IList<IRegisterItem> items, uint mrodlAddress, uint mrorbAddress)
        {
            _serialPortInterface.OTPWrite(items, mrodlAddress, mrorbAddress);
        }

        public void ImportRegisters(IList<IRegisterItem> items)
        {
            _serialPortInterface.ImportRegisters(items);
        }
    }
}
