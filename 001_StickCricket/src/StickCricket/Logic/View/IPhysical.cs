/*
 * An object with a Unity GameObject and a settable world position that can be instantiated and
 * shown or hidden.
 */
using UnityEngine;

namespace StickCricket.Logic.View
{
    public interface IPhysical
    {
        GameObject GameObject { get; }        
        Vector3 WorldPosition { get; set; }

        void Instantiate();
        void SetActive( bool active );
    }
}
