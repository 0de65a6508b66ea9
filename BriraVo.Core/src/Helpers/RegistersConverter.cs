/*
 * Converts registers made of named bit ranges into grid rows of cells and back again, and packs or
 * unpacks a row's 8-bit value from its cells' bits. A single-bit range becomes one visible cell. A
 * multi-bit range becomes a group of cells in which only the cell at its highest bit is visible,
 * spanning the whole range. GetRegisterFromRow reverses this by gathering grouped cells by group
 * name. ConvertToRegisters normalises cell names on the given rows before converting them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraVo.Common.Helpers;
using BriraVo.Common.Interfaces;
using BriraVo.Core.Data.GUI;
using BriraVo.Core.Extensions;

namespace BriraVo.Core.Helpers
{
    public static class RegistersConverter
    {
        /// <summary>
        /// ToList evaluates the conversion at once, so the caller gets a finished list rather than
        /// a lazy query.
        /// </summary>
        public static IEnumerable<RowItem> ConvertRegistersToRowItems(IEnumerable<IRegister> registers) => registers.Select(GetRowItemFromRegister).ToList();

        public static RowItem GetRowItemFromRegister(IRegister register)
        {
            var cellsItems = new List<CellItem>();
            // Single-bit ranges are laid out first. Column is 7 minus the bit, so bit 7 sits in
            // column 0 and bit 2 in column 5.
            foreach (var namedRange in register.Ranges.Where(e => e.StartIndex == e.EndIndex).OrderBy(e => e.StartIndex).ToList())
            {
                var cell = new CellItem
                {
                    RegisterAddress = register.Address,
                    BitNumber = namedRange.StartIndex,
                    Column = 7 - namedRange.StartIndex,
                    ColumnSpan = 1,
                    IsVisible = true,
                    Name = namedRange.Name,
                    IsReadonly = namedRange.IsReadonly,
                    IsNameGenerated = namedRange.IsNameGenerated,
                    IsGrayOut = namedRange.IsGrayOut,
                    Value = namedRange.Value,
                };
                cell.CreateBitItems();
                cellsItems.Add(cell);
            }
            foreach (var namedRange in register.Ranges.Where(e => e.StartIndex != e.EndIndex).OrderBy(e => e.StartIndex).ToList())
            {
                var bitIndex = namedRange.StartIndex;
                // The group name is derived only from StartIndex, so a range starting at bit 0
                // gets GroupName 1. Two ranges with the same start would share a name and be
                // merged back into one range by GetRegisterFromRow.
                var cellGroup = new CellsGroup { Name = (GroupName)(namedRange.StartIndex + 1) };
                // Walks from StartIndex to EndIndex inclusive, creating one cell per bit.
                while (bitIndex < namedRange.EndIndex + 1)
                {
                    var cell = new CellItem
                    {
                        RegisterAddress = register.Address,
                        BitNumber = bitIndex,
                        Column = 7 - bitIndex,
                        Group = cellGroup,
                        Name = namedRange.Name,
                        IsReadonly = namedRange.IsReadonly,
                        IsNameGenerated = namedRange.IsNameGenerated,
                        IsGrayOut = namedRange.IsGrayOut,
                        Value = namedRange.Value,
                    };
                    // For a range 2..4, cells exist at bits 2, 3 and 4. Only bit 4 is visible, at
                    // column 3 with ColumnSpan 3, covering columns 3 to 5, which hold bits 4 to 2.
                    if (bitIndex == namedRange.EndIndex)
                    {
                        cell.IsVisible = true;
                        cell.ColumnSpan = namedRange.EndIndex - namedRange.StartIndex + 1;
                    }
                    else
                    {
                        cell.IsVisible = false;
                        cell.ColumnSpan = 1;
                    }
                    cell.CreateBitItems();
                    cellsItems.Add(cell);
                    bitIndex++;
                }
            }

            var row = new RowItem
            {
                Address = register.Address,
                RegisterName = register.Name,
                IsVisible = register.IsVisible,
                IsOTPType = register.IsOTPType,
                IsGSDATType = register.IsGSDATType,
                Cells = cellsItems,
            };
            return row;
        }
        
        public static IEnumerable<IRegister> ConvertToRegisters(IList<RowItem> rows)
        {
            // The order matters: clear every flag, fill blank names, then re-flag
            // generated-looking names. This changes the passed rows in place. Address 16, bit 3
            // yields "!gen_16_3", which has two underscores and is flagged. A typed name of that
            // shape is flagged as well.
            foreach (var cellItem in rows.SelectMany(e => e.Cells).Where(e => e.IsNameGenerated))
            {
                cellItem.IsNameGenerated = false;
            }
            foreach (var cellItem in rows.SelectMany(e => e.Cells).Where(cell => string.IsNullOrWhiteSpace(cell.Name)))
            {
                cellItem.Name = $"!gen_{cellItem.RegisterAddress}_{cellItem.BitNumber}";
            }
            foreach (var cellItem in rows.SelectMany(e => e.Cells).Where(e => e.Name.Contains("!gen_") && e.Name.Count(f => f == '_') == 2))
            {
                cellItem.IsNameGenerated = true;
            }
            return rows.Select(GetRegisterFromRow).ToList();
        }

        public static IRegister GetRegisterFromRow(RowItem rowItem)
        {
            // Ungrouped cells each become a range whose start and end are the same bit.
            var ranges = rowItem.Cells.Where(e => e.Group == null).Select(cellItem => new NamedRange { Name = cellItem.Name, StartIndex = cellItem.BitNumber, EndIndex = cellItem.BitNumber, IsReadonly = cellItem.IsReadonly, IsNameGenerated = cellItem.IsNameGenerated, IsGrayOut = cellItem.IsGrayOut, Value = cellItem.Value }).ToList<INamedRange>();
            foreach (var group in rowItem.Cells.Where(e => e.Group != null).GroupBy(g => g.Group.Name))
            {
                var cells = group.OrderBy(e => e.BitNumber).ToList();
                // The visible cell carries the range's name and flags. First throws if a group has
                // no visible cell.
                var cellItem = cells.First(e => e.IsVisible);
                ranges.Add(new NamedRange
                {
                    StartIndex = cells.First().BitNumber,
                    EndIndex = cells.Last().BitNumber,
                    Name = cellItem.Name,
                    IsReadonly = cellItem.IsReadonly,
                    IsNameGenerated = cellItem.IsNameGenerated,
                    IsGrayOut = cellItem.IsGrayOut,
                    Value = cellItem.Value
                });
            }
            var register = new Register
            {
                Address = rowItem.Address,
                Name = rowItem.RegisterName,
                IsVisible = rowItem.IsVisible,
                IsOTPType = rowItem.IsOTPType,
                IsGSDATType = rowItem.IsGSDATType,
                Ranges = ranges,
            };
            return register;
        }

        public static byte GetRegisterValue(RowItem row)
        {
            // One byte gives 8 bits, all initially false. Hidden grouped cells are skipped because
            // the visible cell already holds the bits of the whole range.
            var bits = new System.Collections.BitArray(new byte[1]);
            foreach (var cell in row.Cells.Where(e => e.IsVisible).ToList())
            {
                if (cell.Group == null)
                    bits[cell.BitNumber] = cell.Bits.Single().IsHigh;
                else
                {
                    // The visible cell sits at the range's top bit, so the range starts at
                    // BitNumber + 1 - Bits.Count. For top bit 4 with 3 bits, writing starts at
                    // index 2, lowest Position first.
                    var index = cell.BitNumber + 1 - cell.Bits.Count;
                    foreach (var bit in cell.Bits.OrderBy(e => e.Position).ToList())
                        bits[index++] = bit.IsHigh;
                }
            }
            return ByteHelper.BitArrayToByte(bits);
        }

        /// <summary>
        /// The inverse of GetRegisterValue: gives every cell the bits of value that its range
        /// covers, and rebuilds its bits.
        /// </summary>
        public static void SetRegisterValue(RowItem row, byte value)
        {
            foreach (var cell in row.Cells)
            {
                var rangeCells = cell.Group == null
                    ? new List<CellItem> { cell }
                    : row.Cells.Where(e => e.Group != null && e.Group.Name == cell.Group.Name).ToList();
                var startIndex = rangeCells.Min(e => e.BitNumber);
                // Every cell of a group, hidden ones included, receives the whole range's value.
                // For value 28 and range 2..4: 28 >> 2 = 7, masked with 7, gives 7. A single cell
                // is masked with 1.
                cell.Value = (byte)((value >> startIndex) & ((1 << rangeCells.Count) - 1));
                // Rebuilds the cell's bit items from the new value so they agree with Value.
                cell.CreateBitItems(cell.Value);
            }
        }
    }
}
