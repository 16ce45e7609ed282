namespace StickCricket.Logic.Meta.Data.Boxes
{
    /// <summary>
    /// One step of the cycle of box types the slots are filled from.
    /// </summary>
    public class BoxCycle
    {
        public uint ID;
        public BoxTypes BoxType;
    }
}
