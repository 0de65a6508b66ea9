/*
 * Builds the byte frames sent for each protocol command. Every builder starts from
 * DefaultCommandParams, which puts the command code in byte 0 and the basic length in byte 1. It
 * then writes any arguments from byte 2 on and calls SetCheckSum, which stores a checksum of all
 * earlier bytes in the last byte. The two block-write builders then append a block with its own
 * checksum after the finished header.
 */
using System;
using System.Linq;
using BriraVo.Common.Helpers;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data
{
    internal static class CommandBuilder
    {
        /// <summary>
        /// Index of the first payload byte; bytes 0 and 1 hold the command code and the length set
        /// by DefaultCommandParams.
        /// </summary>
        private const int CommandStartPosition = 2;

        public static CommandFrame GetIdle()
        {
            var item = DefaultCommandParams(CommandCode.Idle);
            item.Multiple = false;
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetSpi(SpiState state)
        {
            var item = DefaultCommandParams(CommandCode.Spi);
            item.Bytes[CommandStartPosition] = (byte)state;
            item.Multiple = false;
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetEnout(EnoutState state)
        {
            var item = DefaultCommandParams(CommandCode.Enout);
            item.Bytes[CommandStartPosition] = (byte)state;
            item.Multiple = false;
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetPortin()
        {
            var item = DefaultCommandParams(CommandCode.PortIn);
            item.Multiple = false;
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetMultRegisterRead(byte area)
        {
            var item = DefaultCommandParams(CommandCode.MultRegisterRead);
            // This is the only builder that sets Multiple to true, and the area byte is its sole
            // argument.
            item.Multiple = true;
            item.Bytes[CommandStartPosition] = area;
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetMultiRegisterWrite(byte[] data)
        {
            var item = DefaultCommandParams(CommandCode.MultRegisterWrite);
            item.Multiple = false;
            // Length of the block appended below: start register, data and checksum, so
            // data.Length + 2. With three data bytes it is 5, stored as the two bytes from
            // Int16ToLittleEndian at positions 2 and 3. The cast to short wraps once data.Length +
            // 2 passes 32767.
            var bytes = ByteHelper.Int16ToLittleEndian((short)(data.Length + 2));
            item.Bytes[CommandStartPosition] = bytes[0];
            item.Bytes[CommandStartPosition + 1] = bytes[1];
            // The header checksum is set before the block is appended, so it covers only the
            // header; calling SetCheckSum after the Concat would overwrite the block's own
            // checksum instead.
            SetCheckSum(item);
            var multiRegisterWriteSendBytes = new byte[data.Length + 2];     //StartReg(1byte) + Data(nbyte) + CheckSum(1byte)
            multiRegisterWriteSendBytes[0] = 0x11;  //Internal Register address
            for (var i = 0; i < data.Length; i++)
                multiRegisterWriteSendBytes[i + 1] = data[i];
            // The block checksum covers the start register and the data, every byte but the last,
            // so data {a, b, c} gives the block {0x11, a, b, c, checksum}.
            multiRegisterWriteSendBytes[multiRegisterWriteSendBytes.Length - 1] = ByteHelper.GetChecksum(multiRegisterWriteSendBytes.Take(multiRegisterWriteSendBytes.Length - 1).ToArray());
            // The returned frame is the header followed by the block; a null data would already
            // have thrown at data.Length above.
            item.Bytes = item.Bytes.Concat(multiRegisterWriteSendBytes).ToArray();
            return item;
        }

        public static CommandFrame GetLV8961MultByteRegisterRead(uint register, byte len)
        {
            var item = DefaultCommandParams(CommandCode.LV8961MultByteRegisterRead);
            item.Multiple = false;
            // The count comes first, then the register address as low byte and high byte; only the
            // lower 16 bits of register are sent, so 0x12345 goes out as 0x45, 0x23.
            item.Bytes[CommandStartPosition] = len;
            item.Bytes[CommandStartPosition + 1] = (byte)(register & 0xFF);
            item.Bytes[CommandStartPosition + 2] = (byte)((register >> 8) & 0xFF);
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetLV8961MultByteRegisterWrite(uint register, byte[] data)
        {
            var item = DefaultCommandParams(CommandCode.LV8961MultByteRegisterWrite);
            var len = data.Length;
            // At most four data bytes are sent, so a six-byte array writes only its first four.
            // Four bytes end at position 8, which stays clear of the checksum byte.
            if (len > 4)
                len = 4;
            item.Multiple = false;
            // With empty data, the count, address and payload bytes are left as
            // DefaultCommandParams made them, and only the checksum is written.
            if (len > 0)
            {
                item.Bytes[CommandStartPosition] = (byte)len;
                item.Bytes[CommandStartPosition + 1] = (byte)(register & 0xFF);
                item.Bytes[CommandStartPosition + 2] = (byte)((register >> 8) & 0xFF);
                for (var i = 0; i < len; i++)
                {
                    item.Bytes[CommandStartPosition + 3 + i] = data[i];
                }
            }
            SetCheckSum(item);
            return item;
        }

        #region CMD_REGISTER_READ
        #region 2-Byte
        public static CommandFrame GetRegisterRead(uint register)
        {
            var item = DefaultCommandParams(CommandCode.RegisterRead);
            item.Multiple = false;
            // The address goes low byte then high byte, and bits above 16 are dropped; register
            // 0x0102 gives bytes 0x02, 0x01.
            item.Bytes[CommandStartPosition] = (byte)(register & 0xFF);
            item.Bytes[CommandStartPosition + 1] = (byte)((register >> 8) & 0xFF);
            SetCheckSum(item);
            return item;
        }
        #endregion
        #endregion

        #region CMD_REGISTER_WRITE
        #region 2-Byte
        public static CommandFrame GetRegisterWrite(uint register, byte data)
        {
            var item = DefaultCommandParams(CommandCode.RegisterWrite);
            item.Multiple = false;
            item.Bytes[CommandStartPosition] = (byte)(register & 0xFF);
            item.Bytes[CommandStartPosition + 1] = (byte)((register >> 8) & 0xFF);
            // The single data byte follows the two address bytes, at position 4.
            item.Bytes[CommandStartPosition + 2] = data;
            SetCheckSum(item);
            return item;
        }
        #endregion
        #endregion

        public static CommandFrame GetStatusRead()
        {
            var item = DefaultCommandParams(CommandCode.StatusRead);
            item.Multiple = false;
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetAdcRead()
        {
            var item = DefaultCommandParams(CommandCode.AdcRead);
            item.Multiple = false;
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetPwm(PWMState state, short freq, short duty)
        {
            var item = DefaultCommandParams(CommandCode.Pwm);
            item.Multiple = false;
            // Layout: state at position 2, frequency at 3 and 4, duty at 5 and 6, with each 16-bit
            // value split by Int16ToLittleEndian.
            item.Bytes[CommandStartPosition] = (byte)state;
            var frequencyBytes = ByteHelper.Int16ToLittleEndian(freq);
            item.Bytes[CommandStartPosition + 1] = frequencyBytes[0];
            item.Bytes[CommandStartPosition + 2] = frequencyBytes[1];
            var dutyBytes = ByteHelper.Int16ToLittleEndian(duty);
            item.Bytes[CommandStartPosition + 3] = dutyBytes[0];
            item.Bytes[CommandStartPosition + 4] = dutyBytes[1];
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetFgRead()
        {
            var item = DefaultCommandParams(CommandCode.FgRead);
            item.Multiple = false;
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetSaveEEPROM()
        {
            var item = DefaultCommandParams(CommandCode.SaveEEPROM);
            item.Multiple = false;
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetSaveROM(byte[] data)
        {
            var item = DefaultCommandParams(CommandCode.SaveEEPROM);
            item.Multiple = false;

            // The header uses CommandCode.SaveEEPROM, as GetSaveEEPROM does, and differs from it
            // by this length field and the appended block. The block has the same layout as in
            // GetMultiRegisterWrite but starts with 0x32, and the header checksum is again set
            // before the block is appended.
            var bytes = ByteHelper.Int16ToLittleEndian((short)(data.Length + 2));
            item.Bytes[CommandStartPosition] = bytes[0];
            item.Bytes[CommandStartPosition + 1] = bytes[1];
            SetCheckSum(item);
            var eepromSendBytes = new byte[data.Length + 2];     //StartReg(1byte) + Data(nbyte) + CheckSum(1byte)
            eepromSendBytes[0] = 0x32;  //Internal Register address
            for (var i = 0; i < data.Length; i++)
                eepromSendBytes[i + 1] = data[i];
            eepromSendBytes[eepromSendBytes.Length - 1] = ByteHelper.GetChecksum(eepromSendBytes.Take(eepromSendBytes.Length - 1).ToArray());
            item.Bytes = item.Bytes.Concat(eepromSendBytes).ToArray();

            return item;
        }

        public static CommandFrame GetStartDemo(DemoState state, int sampling, int dutyStep, int startDelay)
        {
            var item = DefaultCommandParams(CommandCode.StartDemo);
            // Each int argument is cast to one byte, keeping only its low 8 bits, so a sampling of
            // 300 is sent as 44.
            item.Bytes[CommandStartPosition] = (byte)state;
            item.Bytes[CommandStartPosition + 1] = (byte)sampling;
            item.Bytes[CommandStartPosition + 2] = (byte)dutyStep;
            item.Bytes[CommandStartPosition + 3] = (byte)startDelay;
            item.Multiple = false;
            SetCheckSum(item);
            return item;
        }

        public static CommandFrame GetSaveMCU()
        {
            var item = DefaultCommandParams(CommandCode.SaveMCU);
            item.Multiple = false;
            SetCheckSum(item);
            return item;
        }

        private static CommandFrame DefaultCommandParams(CommandCode code)
        {
            // Callers write payload bytes into this array by index, so every position they use
            // must be below the basic length, with the last index left for the checksum.
            var bytes = ByteHelper.GetZeroFullFilledArray((int)CommandLength.BasicLength);
            bytes[0] = (byte)code;
            // BasicLength is 11, the size of the frame built here. It does not grow when a block is
            // appended.
            bytes[1] = (byte)CommandLength.BasicLength;
            var item = new CommandFrame
            {
                Bytes = bytes
            };
            return item;
        }

        private static void SetCheckSum(CommandFrame item)
        {
            // The last byte becomes the checksum of all bytes before it, so any payload write made
            // after this call leaves the checksum stale.
            item.Bytes[item.Bytes.Length - 1] = ByteHelper.GetChecksum(item.Bytes.Take(item.Bytes.Length - 1).ToArray());
        }
    }
}
