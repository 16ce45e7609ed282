/*
 * Exposes a velocity and lets callers add a force, using ForceMode.Force by default.
 */
using UnityEngine;

namespace StickCricket.Logic.View
{
    public interface IPhysics
    {
        Vector3 Velocity { get; }        
        void AddForce( Vector3 force, ForceMode mode = ForceMode.Force );
    }
}
