/*
 * Re-raises Unity's physics collision and trigger messages for this GameObject as C# events, so
 * other code can react without putting its own MonoBehaviour on the object. When an event has no
 * subscribers, the message is simply dropped.
 */
using System;
using UnityEngine;

namespace Tech.Unity
{
    public class CollisionListener : MonoBehaviour
    {
        public event Action<Collision> CollisionEntered;
        public event Action<Collision> CollisionStaying;
        public event Action<Collision> CollisionExited;

        public event Action<Collider> TriggerEntered;
        public event Action<Collider> TriggerStaying;
        public event Action<Collider> TriggerExited;

        /// <summary>
        /// Unity finds these private methods by name, so renaming one silently stops its event from
        /// firing.
        /// </summary>
        private void OnCollisionEnter(Collision collision)
        {
            CollisionEntered?.Invoke(collision);
        }

        private void OnCollisionStay(Collision collision)
        {
            CollisionStaying?.Invoke(collision);
        }

        private void OnCollisionExit(Collision collision)
        {
            CollisionExited?.Invoke(collision);
        }

        private void OnTriggerEnter(Collider collider)
        {
            TriggerEntered?.Invoke(collider);
        }

        private void OnTriggerStay(Collider collider)
        {
            TriggerStaying?.Invoke(collider);
        }

        private void OnTriggerExit(Collider collider)
        {
            TriggerExited?.Invoke(collider);
        }
    }
}
