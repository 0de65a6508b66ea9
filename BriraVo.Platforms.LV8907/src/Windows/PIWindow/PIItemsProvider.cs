/*
 * Converts between three ways of naming one PI setting: a row index from 1 to 56, a pair of codes
 * X (0–6) and G (0–7), and a preset value. The constructor builds a fixed table once. It has one
 * row for each X/G pair, and each row's preset equals (8 − G) × 2^X / 8; for row 35 with X 3 and G
 * 1 that is 7 × 8 / 8 = 7. Each lookup searches the table in order. GetItemFromPreset first rounds
 * any number to an encodable X/G pair and then finds that pair's row as GetItem does.
 */
namespace BriraVo.Platforms.LV8907.Windows.PIWindow
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Telerik.Windows.Diagrams.Core;

    public class PIItemsProvider : IPIItemsProvider
    {
        /// <summary>
        /// Written only in the constructor, so every lookup sees the same 56 rows.
        /// </summary>
        private IList<PIItem> Items { get; set; }

        public PIItemsProvider()
        {
            this.Items = new List<PIItem>();
            this.Items.AddRange(GetItems());
        }

        public PIItem GetItem(byte codeX, byte codeG)
        {
            // First throws InvalidOperationException when nothing matches; every X from 0 to 6
            // with every G from 0 to 7 has exactly one row, so only codes outside those ranges
            // fail.
            return this.Items.First(e => e.CodeX == codeX && e.CodeG == codeG);
        }

        public PIItem GetItemFromIndex(byte index)
        {
            // Indexes run from 1 to 56 without gaps, so 0 or any value above 56 throws.
            return this.Items.First(e => e.Index == index);
        }

        public PIItem GetItemFromPreset(double preset)
        {
            // Clamps to the table's smallest and largest presets, so out-of-range input lands on
            // row 1 or row 56 instead of failing.
            if (preset > 64)
            {
                preset = 64;
            }

            if (preset < 0.125)
            {
                preset = 0.125;
            }

            int pow;
            // Picks the smallest exponent for which the mantissa 8 × preset / 2^X is at most 8, so
            // every preset of the table finds its own row. Example: for preset 7, log2 7 ≈ 2.81
            // rounds up to 3, so pow is 8, mantissa is (7 + 0.5) truncated to 7, the lookup G is
            // 8 − 7 = 1, and the row is 35.
            var exponent = (int)Math.Ceiling(Math.Log(preset) / Math.Log(2));
            exponent = exponent > 6 ? 6 : exponent;

            // At or below this bound the exponent is zero or negative, and (int)Math.Pow(2,
            // negative) would truncate to 0, so small presets keep pow at 1 (X 0); for example,
            // 0.5 gives mantissa 4, G 4, row 5.
            if (preset > 0.9375)
            {
                pow = (int)Math.Pow(2, exponent);
            }
            else
            {
                pow = 1;
            }

            // Scales the preset to eighths of 2^X and rounds half up. The % 8 turns a result of
            // 8.x into 0, which the next check maps to 8 (G 0). Example: 0.95 gives 7.6 + 0.5 =
            // 8.1, then % 8 gives 0, so mantissa 8 and row 12 with preset 1.
            var mantissa = (int)((((8 * preset) / pow) + 0.5) % 8);
            if (mantissa == 0)
            {
                mantissa = 8;
            }

            // Where several rows share a preset, the largest mantissa wins: 6 gives X 3, G 2, row
            // 34, not row 33.
            var codeX = (byte)(Math.Log(pow) / Math.Log(2));
            var codeG = (byte)(8 - mantissa);

            return this.GetItem(codeX, codeG);
        }

        /// <summary>
        /// Arguments line up as index, preset, X and G. Rows are in index order with non-decreasing
        /// presets, and some presets repeat (1 appears in four rows), so index and code lookups
        /// reach rows that the preset lookup never returns.
        /// </summary>
        private static IEnumerable<PIItem> GetItems()
        {
            yield return new PIItem(1, 0.125, 0, 7);
            yield return new PIItem(2, 0.25, 0, 6);
            yield return new PIItem(3, 0.25, 1, 7);
            yield return new PIItem(4, 0.375, 0, 5);
            yield return new PIItem(5, 0.5, 0, 4);
            yield return new PIItem(6, 0.5, 1, 6);
            yield return new PIItem(7, 0.5, 2, 7);
            yield return new PIItem(8, 0.625, 0, 3);
            yield return new PIItem(9, 0.75, 0, 2);
            yield return new PIItem(10, 0.75, 1, 5);
            yield return new PIItem(11, 0.875, 0, 1);
            yield return new PIItem(12, 1, 0, 0);
            yield return new PIItem(13, 1, 1, 4);
            yield return new PIItem(14, 1, 2, 6);
            yield return new PIItem(15, 1, 3, 7);
            yield return new PIItem(16, 1.25, 1, 3);
            yield return new PIItem(17, 1.5, 1, 2);
            yield return new PIItem(18, 1.5, 2, 5);
            yield return new PIItem(19, 1.75, 1, 1);
            yield return new PIItem(20, 2, 4, 7);
            yield return new PIItem(21, 2, 1, 0);
            yield return new PIItem(22, 2, 2, 4);
            yield return new PIItem(23, 2, 3, 6);
            yield return new PIItem(24, 2.5, 2, 3);
            yield return new PIItem(25, 3, 2, 2);
            yield return new PIItem(26, 3, 3, 5);
            yield return new PIItem(27, 3.5, 2, 1);
            yield return new PIItem(28, 4, 4, 6);
            yield return new PIItem(29, 4, 5, 7);
            yield return new PIItem(30, 4, 2, 0);
            yield return new PIItem(31, 4, 3, 4);
            yield return new PIItem(32, 5, 3, 3);
            yield return new PIItem(33, 6, 4, 5);
            yield return new PIItem(34, 6, 3, 2);
            yield return new PIItem(35, 7, 3, 1);
            yield return new PIItem(36, 8, 4, 4);
            yield return new PIItem(37, 8, 5, 6);
            yield return new PIItem(38, 8, 6, 7);
            yield return new PIItem(39, 8, 3, 0);
            yield return new PIItem(40, 10, 4, 3);
            yield return new PIItem(41, 12, 4, 2);
            yield return new PIItem(42, 12, 5, 5);
            yield return new PIItem(43, 14, 4, 1);
            yield return new PIItem(44, 16, 4, 0);
            yield return new PIItem(45, 16, 5, 4);
            yield return new PIItem(46, 16, 6, 6);
            yield return new PIItem(47, 20, 5, 3);
            yield return new PIItem(48, 24, 5, 2);
            yield return new PIItem(49, 24, 6, 5);
            yield return new PIItem(50, 28, 5, 1);
            yield return new PIItem(51, 32, 5, 0);
            yield return new PIItem(52, 32, 6, 4);
            yield return new PIItem(53, 40, 6, 3);
            yield return new PIItem(54, 48, 6, 2);
            yield return new PIItem(55, 56, 6, 1);
            yield return new PIItem(56, 64, 6, 0);
        }
    }
}
