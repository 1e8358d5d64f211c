namespace PelvaFen.MainWindowCode
{
    /// <summary>
    /// Values of EL_TextBox.Justify, which is stored as a byte.
    /// </summary>
    public static class TextJustifyEnum
    {
        public const byte Left = 1;
        public const byte Center = 2;
        public const byte Right = 3;
    }
}
