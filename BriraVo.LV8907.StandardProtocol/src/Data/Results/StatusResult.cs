/*
 * Exposes the status bytes D0–D2 at reply bytes 2–4, either raw or as BitArrays whose index 0 is
 * each byte's lowest bit. Byte 5 is returned both raw as GSDAT and as DiagState, which is High
 * when nonzero.
 */
using System.Collections;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class StatusResult : CommandResult
    {
        public BitArray GetD0Bits()
        {
            return new BitArray(new[] { Result[2] });
        }

        public BitArray GetD1Bits()
        {
            return new BitArray(new[] { Result[3] });
        }

        public BitArray GetD2Bits()
        {
            return new BitArray(new[] { Result[4] });
        }

        public byte GetD0()
        {
            return Result[2];
        }

        public byte GetD1()
        {
            return Result[3];
        }

        public byte GetD2()
        {
            return Result[4];
        }

        public DiagState GetStatus()
        {
            return (DiagState) (Result[5] > 0 ? 1 : 0);
        }

        public byte GetGsdat()
        {
            return Result[5];
        }
    }
}
