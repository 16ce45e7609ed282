namespace StickCricket.Logic.View
{
    /// <summary>
    /// A physical that is also moved by physics forces.
    /// </summary>
    public interface IPhysicsPhysical : IPhysical, IPhysics
    {
    }
}
