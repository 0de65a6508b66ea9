/*
 * Parses a multi-register reply into address/data rows, and maps byte 5 to DiagState the same way
 * the other results do.
 */
using System.Collections.Generic;
using System.Linq;
using BriraVo.LV8907.StandardProtocol.Data.Rows;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class RegisterResultMulti : CommandResult
    {
        public List<RegisterRow> GetRegisterPairs()
        {
            var address = 0U;
            var rows = new List<RegisterRow>();
            var isFirst = true;
            var isSecond = false;
            // Rows start after the first 12 bytes as triplets of address low byte, address high
            // byte and data, and the final byte is left out. Example: 10 00 55 11 00 AA plus one
            // more byte gives rows 0x0010=0x55 and 0x0011=0xAA. A Result of 13 bytes or fewer
            // gives an empty list, and a trailing address without its data byte leaves a row whose
            // Data is unset.
            var registerBytes = Result.Skip(12).ToList();
            foreach (var b in registerBytes.Take(registerBytes.Count - 1))
                if (isFirst)
                {
                    address = b;
                    isFirst = false;
                    isSecond = true;
                }
                else if (isSecond)
                {
                    address |= (uint) (b << 8);
                    rows.Add(new RegisterRow
                    {
                        Address = address
                    });
                    isFirst = false;
                    isSecond = false;
                }
                else
                {
                    rows.Last().Data = b;
                    isFirst = true;
                    isSecond = false;
                }

            return rows;
        }

        public DiagState GetStatus()
        {
            return (DiagState) (Result[5] > 0 ? 1 : 0);
        }
    }
}
