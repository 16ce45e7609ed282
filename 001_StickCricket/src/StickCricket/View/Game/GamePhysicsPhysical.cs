/*
 * Base class for game view objects backed by a physics body. Subclasses supply the PhysicsObject,
 * and Velocity and AddForce pass straight through to it. Both constructors forward to
 * GamePhysical; the second one takes an existing GameObject.
 */
using StickCricket.Logic.View;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Game
{
    public abstract class GamePhysicsPhysical : GamePhysical, IPhysicsPhysical
    {
        private const string DefaultGamePhysicsPhysicalName = "GamePhysicsPhysical";
        /// <summary>
        /// Both members below read this on every call, so a subclass must return a usable object
        /// before either is used.
        /// </summary>
        protected abstract PhysicsObject PhysicsObject { get; }

        protected GamePhysicsPhysical(Scope scope, string name = DefaultGamePhysicsPhysicalName) : base(scope, name)
        {
        }

        protected GamePhysicsPhysical(Scope scope, GameObject gameObject, bool preserveGameObjectOnDelete = false, string name = DefaultGamePhysicsPhysicalName) : base (scope, gameObject, preserveGameObjectOnDelete, name) 
        {
        }

        public Vector3 Velocity => PhysicsObject.Velocity;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            PhysicsObject.AddForce(force, mode);
        }
    }
}
