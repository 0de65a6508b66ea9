/*
 * Splits one GSDAT byte into six named ranges, each value shifted down so its lowest bit is bit 0.
 */
using System.Collections.Generic;
using BriraVo.Common.Interfaces;
using BriraVo.Core.Helpers;
using BriraVo.Platforms.LV8907.Data.Registers;

namespace BriraVo.Platforms.LV8907.Helpers
{
    /// <summary>
    /// Decodes the GSDAT status byte: ORBEN bit 7, SACF bit 6, DIAGS bit 5, LATCH bit 4, OBSY bit 3
    /// and SMOD bits 2..0.
    /// </summary>
    public static class GSDATHelper
    {
        public static IEnumerable<INamedRange> TranslateToGSDATItems(byte gsdat)
        {
            return new List<INamedRange>
            {
                Range(typeof(ORBEN).Name, 7, 7, gsdat),
                Range(typeof(SACF).Name, 6, 6, gsdat),
                Range(typeof(DIAGS).Name, 5, 5, gsdat),
                Range(typeof(LATCH).Name, 4, 4, gsdat),
                Range(typeof(OBSY).Name, 3, 3, gsdat),
                Range(typeof(SMOD).Name, 0, 2, gsdat)
            };
        }

        private static INamedRange Range(string name, ushort startIndex, ushort endIndex, byte gsdat)
        {
            // Width counts both ends; SMOD from 0 to 2 gives 3, so the mask (1 << 3) - 1 is 7.
            var width = endIndex - startIndex + 1;
            // Shifting drops the lower fields first; for gsdat 0xB5, SMOD is 0xB5 & 7 = 5 and
            // ORBEN is (0xB5 >> 7) & 1 = 1.
            return new NamedRange
            {
                Name = name,
                StartIndex = startIndex,
                EndIndex = endIndex,
                Value = (byte)((gsdat >> startIndex) & ((1 << width) - 1))
            };
        }
    }
}
