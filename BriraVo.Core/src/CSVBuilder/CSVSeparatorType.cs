namespace BriraVo.Core.CSVBuilder
{
    /// <summary>
    /// Extensions for specific data format
    /// </summary>
    public enum CSVSeparatorType
    {
        /// <summary>
        /// Represents comma-separated values where comma marks text break down
        /// </summary>
        Comma,

        /// <summary>
        /// Represents comma-separated values where semicolon marks text break down
        /// </summary>
        Semicolon,

        /// <summary>
        /// Represents comma-separated values where tabulator marks text break down
        /// </summary>
        Tabulator
    }
}
