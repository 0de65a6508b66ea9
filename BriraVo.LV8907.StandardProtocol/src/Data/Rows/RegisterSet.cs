/*
 * Register rows plus a DiagState and a GSDAT byte; the constructor starts RegisterRows as an empty
 * list, but its public setter may replace it.
 */
using System.Collections.Generic;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data.Rows
{
    internal class RegisterSet
    {
        public RegisterSet()
        {
            RegisterRows = new List<RegisterRow>();
        }
        public List<RegisterRow> RegisterRows { get; set; }
        public DiagState DiagState { get; set; }
        public byte GSDAT { get; set; }
    }
}
