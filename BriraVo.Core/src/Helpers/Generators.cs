/*
 * Builds sample grid data: a random number of rows, each holding eight one-bit cells.
 */
using BriraVo.Core.Data.GUI;
using System;
using System.Collections.Generic;

namespace BriraVo.Core.Helpers
{
    public static class Generators
    {
        public static List<CellItem> GenerateCells(uint registerAddress)
        {
            var cells = new List<CellItem>();

            // Column 0 holds bit 7 and column 7 holds bit 0, so bits read from most to least
            // significant.
            for (var i = 0; i < 8; i++)
            {
                cells.Add(new CellItem()
                {
                    RegisterAddress = registerAddress,
                    Column = i,
                    ColumnSpan = 1,
                    IsVisible = true,
                    BitNumber = (byte)(7 - i),
                    IsSelected = false
                });
            }

            return cells;
        }

        public static List<RowItem> GenerateRows(byte startingRegisterAddress = 1)
        {
            var rows = new List<RowItem>();
            // The upper bound of Random.Next is exclusive. A start of 1 gives a last address from
            // 1 to 19, and a start of 0 gives a single row at address 0.
            var lastAddress = new Random().Next(startingRegisterAddress, startingRegisterAddress * 20);

            // Address is set before Cells in the initializer, so the Address setter finds no cells
            // to retarget.
            for (uint i = startingRegisterAddress; i <= lastAddress; i++)
                rows.Add(new RowItem()
                {
                    Address = i,
                    Cells = GenerateCells(i)
                });

            return rows;
        }
    }
}
