/*
 * Holds one reading row: an int and three short values, with no logic of its own.
 */
namespace BriraVo.LV8907.StandardProtocol.Data.Rows
{
    internal class ADCRow
    {
        public int Rf { get; set; }
        public short Vcc { get; set; }
        public short Vs { get; set; }
        public short Th { get; set; }
    }
}
