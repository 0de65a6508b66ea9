namespace BriraVo.Platforms.LV8907.Windows.PIWindow
{
    /// <summary>
    /// One PI gain step: its index, its gain and the coarse and fine codes that give it.
    /// </summary>
    public class PIItem
    {
        public PIItem(byte index, double preset, byte codeX, byte codeG)
        {
            Index = index;
            Preset = preset;
            CodeX = codeX;
            CodeG = codeG;
        }

        public byte Index { get; private set; }

        public double Preset { get; private set; }

        public byte CodeX { get; private set; }

        public byte CodeG { get; private set; }
    }
}
