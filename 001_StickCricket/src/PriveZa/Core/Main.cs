/*
 * Unity entry component: on Awake it keeps its game object persistent and starts the derived
 * class's controller loading, and each frame it passes the frame time to Service.UpdateAll.
 */
using Tech.Flow;
using Tech.General;
using Tech.Unity;
using UnityEngine;

namespace PriveZa.Core
{
    public abstract class Main : MonoBehaviour
    {
        protected abstract MainController Controller { get; }

        protected virtual void Awake()
        {
            GameObjectUtility.SetGameObjectPersistent(gameObject);

            Controller.Initialise();
        }

        protected virtual void Update()
        {
            var DeltaTime = Time.deltaTime;
            Service.UpdateAll(DeltaTime);
        }
    }
}
