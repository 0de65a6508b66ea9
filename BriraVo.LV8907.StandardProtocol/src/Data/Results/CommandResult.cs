/*
 * Wraps a raw device reply in Result and reads single fields at fixed byte offsets. SaveROMResult
 * reads bytes 4 to 6; LV8961MultiResult reads a command code, a count, a two-byte address and four
 * data bytes.
 */
using System;

namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class CommandResult
    {
        /// <summary>
        /// Must be set before any getter runs, because each getter indexes it directly; an array
        /// too short for a getter's offset throws IndexOutOfRangeException.
        /// </summary>
        public byte[] Result { get; set; }
    }

    internal class SaveROMResult : CommandResult
    {
        public byte ErrorCode()
        {
            return Result[4];
        }

        public byte CRC()
        {
            return Result[5];
        }

        public byte Seed()
        {
            return Result[6];
        }
    }

    internal class LV8961MultiResult : CommandResult
    {

        public Enums.Communication.CommandCode GetCMD()
        {
            return (Enums.Communication.CommandCode)Result[0];
        }

        public UInt32 GetBytes()
        {
            return Result[2];
        }

        public UInt32 GetStartAddr()
        {
            // Little-endian: Result[3]=0x34 and Result[4]=0x12 give 0x1234.
            return (UInt32)((Result[3] + (Result[4] << 8)));
        }

        public byte GetData0()
        {
            return Result[5];
        }
        public byte GetData1()
        {
            return Result[6];
        }
        public byte GetData2()
        {
            return Result[7];
        }
        public byte GetData3()
        {
            return Result[8];
        }
    }
}
