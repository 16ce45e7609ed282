/*
 * Base for the top-level controller: construction hands Logger to Log, and Initialise starts
 * LoadAsync as a coroutine kept in LoadCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using Tech.Flow;
using Tech.General;

namespace PriveZa.Core
{
    public abstract class MainController : Transient
    {
        public Coroutine LoadCoroutine { get; private set; }
        public abstract ILogger Logger { get; }

        public MainController() : base("Transient")
        {
            // Runs inside the base constructor, before any derived constructor body, so Logger
            // must already return a usable value from a field initialiser or a constant
            // expression.
            Log.Intitialise(Logger);
        }

        public abstract IEnumerator LoadAsync();

        public virtual void Update(float deltaTime)
        {
            Service.UpdateAll(deltaTime);
        }

        public void Initialise()
        {
            LoadCoroutine = new Coroutine(() => LoadAsync(), true, "Main Controller Load");
        }
    }
}
