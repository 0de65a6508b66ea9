/*
 * Builds a cell's bit items from a byte value, one item per spanned column. Each item copies the
 * cell's address, name and display flags.
 */
using BriraVo.Core.Data.GUI;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BriraVo.Core.Extensions
{
    public static class CellItemExtensions
    {
        public static void CreateBitItems(this CellItem cell, byte value = 0)
        {
            // BitArray indexes a byte from its least significant bit, so index i is bit i. With
            // value 5 and a span of 3, positions 2, 1 and 0 come out high, low and high.
            var byteBits = new BitArray(new byte[] { value });
            var bits = new List<BitItem>();

            // Items are added from the highest position down. ColumnSpan must be at most 8 because
            // the array holds eight bits, and a span of 0 gives an empty collection.
            for (var i = cell.ColumnSpan - 1; i >= 0; --i)
            {
                bits.Add(new BitItem()
                {
                    RegisterAddress = cell.RegisterAddress,
                    Name = cell.Name,
                    Position = (byte)i,
                    IsHigh = byteBits[i],
                    IsGrayOut = cell.IsGrayOut,
                    IsReadonly = cell.IsReadonly
                });
            }

            cell.Bits = new ObservableCollection<BitItem>(bits);
        }
    }
}
