namespace StickCricket.Logic.Generated.SpreadsheetDataStructures
{
    /// <summary>
    /// One row of the constants sheet: a named value kept as text.
    /// </summary>
    public class ConstantsData
    {
        public string ID;
        public string Value;
    }
}
