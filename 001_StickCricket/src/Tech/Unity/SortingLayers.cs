namespace Tech.Unity
{
    /// <summary>
    /// Names of the sorting layers.
    /// </summary>
    public static class SortingLayers
    {
        public const string ScreenPhysical = "ScreenPhysical";
    }
}
