namespace Tech.Flow
{
    using System;
    using System.Collections.Generic;
    using General;
    /// <summary>
    ///     Used in the flow framework to halt a coroutine until all blocking transients are deleted.
    ///     By default, a Barrier will delete itself one there is no blocking transients left.
    /// </summary>
    public class Barrier : Service
    {
        /// <summary>
        /// A Service that deletes itself once every blocker is deleted; a coroutine yielding it
        /// waits until then.
        /// </summary>
        internal const string DefaultbarrierName = "Barrier";

        public Barrier(params Transient[] blockingTransients) : this(DefaultbarrierName, blockingTransients)
        {
        }

        public List<Transient> BlockingTransients { get; } = new List<Transient>();

        /// <summary>
        ///     Creates a new instance of a Barrier class. 
        ///     
        ///     If no blocking transients are passed in it is expected that AddBlocker will be called subsequently.
        /// </summary>
        /// <param name="name">The name of the barrier for debugging purposes.</param>
        /// <param name="blockingTransients">Which transients should block this barrier until they are complete.</param>
        public Barrier(string name = DefaultbarrierName, params Transient[] blockingTransients) : base(name)
        {
            this.AddBlockers(blockingTransients);
            // With no blockers the barrier stays alive until blockers are added and removed. Built
            // with blockers that are all already deleted, it is skipped here and never deletes
            // itself.
            if (blockingTransients.Length > 0) this.deleteIfNotBlocked();
        }

        /// <summary>
        ///     Gets a value indicating whether the barrier is blocked by any outstanding transients.
        /// </summary>
        /// <value><c>true</c> if this instance is blocked; otherwise, <c>false</c>.</value>
        public bool IsBlocked => this.BlockingTransients.Count > 0;


        /// <summary>
        ///     Adds multiple blockers to the barrier.
        /// </summary>
        /// <param name="blockingTransients"></param>
        public void AddBlockers(params Transient[] blockingTransients)
        {
            for (var i = 0; i < blockingTransients.Length; i++) this.AddBlocker(blockingTransients[i]);
        }

        /// <summary>
        ///     Adds a transient to the barrier which will block it until the transient has been deleted.
        /// </summary>
        /// <param name="blockingTransient"></param>
        public void AddBlocker(Transient blockingTransient)
        {
            // Already deleted transients are skipped because their Deleted event would never fire
            // and the barrier would block forever.
            if (blockingTransient.IsDeleted)
            {
                Log.Warning("Skip Adding transient: " + blockingTransient + " as it is already deleted.");
                return;
            }

            // A duplicate would be removed only once and keep the barrier blocked, so duplicates
            // throw instead.
            if (this.BlockingTransients.Contains(blockingTransient))
                throw new ArgumentException("Attempting to add transient to barrier multiple times.");

            this.BlockingTransients.Add(blockingTransient);
            blockingTransient.Deleted += (t) => { this.RemoveBlocker(blockingTransient); };
        }

        /// <summary>
        ///     Removes a blocker from the list of blocking transients. Ideal to call this when using the Flow.Coroutine class
        ///     or standard Coroutines to manually add/remove blockers on the fly without using the AddBlocker method.
        /// </summary>
        /// <param name="blockingTransient"></param>
        public void RemoveBlocker(Transient blockingTransient)
        {
            // Removing a transient that is not present still runs the delete check, which can
            // delete an unblocked barrier.
            this.BlockingTransients.Remove(blockingTransient);
            this.deleteIfNotBlocked();
        }

        private void deleteIfNotBlocked()
        {
            if (this.IsBlocked == false) Delete();
        }
    }
}
