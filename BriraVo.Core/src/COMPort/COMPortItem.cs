namespace BriraVo.Core.COMPort
{
    /// <summary>
    /// A serial port by name, with the text that describes it.
    /// </summary>
    public class COMPortItem
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
