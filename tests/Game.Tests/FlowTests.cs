/*
 * Checks the Tech.Flow primitives by stepping the shared service loop by hand: each
 * Service.UpdateAll(dt) call advances every live coroutine, timer and future by dt seconds. After
 * each pass the tests assert what has resumed, fired or been deleted. Several tests build their
 * objects through an owner Transient and delete that owner at the end.
 */
using System.Collections;
using Tech.Flow;
using Tech.Unity;
using UnityEngine;
using Xunit;
using Coroutine = Tech.Flow.Coroutine;

// Service.UpdateAll steps every live service through shared static lists, so tests must not
// run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class FlowTests : IsolatedTest
    {
        [Fact]
        public void CoroutineWaitsForEachYieldKind()
        {
            // step records how far the body has run, so each assertion shows which yield the
            // coroutine is waiting on.
            int step = 0;
            var gate = new Transient("Gate");

            IEnumerator body()
            {
                step = 1;
                yield return null;
                step = 2;
                yield return 100;
                step = 3;
                yield return 0.5f;
                step = 4;
                yield return gate;
                step = 5;
            }

            // Construction runs the body up to its first yield at once, so step is already 1
            // before any update pass.
            var coroutine = new Coroutine(body);
            Assert.Equal(1, step);

            // A null yield resumes on the next pass, even with zero elapsed time.
            Service.UpdateAll(0f);
            Assert.Equal(2, step);
            // The int yield of 100 is waited out across these passes: 0.06 + 0.03 = 0.09 s leaves
            // it waiting, and 0.02 more (0.11 s) releases it, so the test treats the value as
            // milliseconds. Each timed pass is followed by a zero-delta pass before the check, so
            // the assertion holds whether the resume lands in the crossing pass or in the next
            // one.
            Service.UpdateAll(0.06f);
            Service.UpdateAll(0.03f);
            Service.UpdateAll(0f);
            Assert.Equal(2, step);
            Service.UpdateAll(0.02f);
            Service.UpdateAll(0f);
            Assert.Equal(3, step);

            // The float yield is in seconds: 0.4 s is short of 0.5, and 0.2 more (0.6 s) passes
            // it.
            Service.UpdateAll(0.4f);
            Service.UpdateAll(0f);
            Assert.Equal(3, step);
            Service.UpdateAll(0.2f);
            Service.UpdateAll(0f);
            Assert.Equal(4, step);

            // Yielding a Transient waits on its deletion rather than on time, so ten seconds
            // change nothing until gate is deleted.
            Service.UpdateAll(10f);
            Assert.Equal(4, step);
            gate.Delete();
            Service.UpdateAll(0f);
            Assert.Equal(5, step);
            // Once the body runs off its end, the coroutine deletes itself.
            Assert.True(coroutine.IsDeleted);
        }

        [Fact]
        public void FutureArrivalResumesWaitingCoroutine()
        {
            var owner = new Transient("Owner");
            Future<int> future = owner.NewFuture<int>();
            int received = 0;

            IEnumerator body()
            {
                yield return future;
                received = future.Value;
            }

            owner.NewCoroutine(body);
            // A whole second passes without a resume, because a future yield waits only on
            // SetValue.
            Service.UpdateAll(1f);
            Assert.Equal(0, received);

            future.SetValue(7);
            Service.UpdateAll(0f);
            Assert.Equal(7, received);

            // Subscribing after the value has arrived calls the handler straight away, with no
            // update pass, and a second SetValue throws.
            int late = 0;
            future.Arrived += value => late = value;
            Assert.Equal(7, late);
            Assert.Throws<System.InvalidOperationException>(() => future.SetValue(8));
            owner.Delete();
        }

        [Fact]
        public void BarrierDeletesItselfWhenLastBlockerIsDeleted()
        {
            var first = new Transient("First");
            var second = new Transient("Second");
            // The barrier waits on both transients and goes only when the last of them is deleted.
            var barrier = new Barrier("Barrier", first, second);

            first.Delete();
            Assert.False(barrier.IsDeleted);
            second.Delete();
            Assert.True(barrier.IsDeleted);
        }

        [Fact]
        public void TimerRaisesElapsedOnceDurationIsReached()
        {
            var owner = new Transient("Owner");
            Timer timer = owner.NewTimerInSeconds(1f);
            int elapsedCount = 0;
            timer.Elapsed += t => elapsedCount++;

            // Elapsed fires once the summed time reaches the 1 s duration: 0.6 s is short, 1.2 s
            // passes it, and the timer then deletes itself.
            Service.UpdateAll(0.6f);
            Assert.Equal(0, elapsedCount);
            Service.UpdateAll(0.6f);
            Assert.Equal(1, elapsedCount);
            Assert.True(timer.IsDeleted);
            owner.Delete();

            // A timer started while its owner is paused runs once the owner resumes.
            var scope = new PrefabScope();
            scope.Pause();
            Timer late = scope.NewTimerInSeconds(1f);
            scope.Resume();
            // 1.2 s after Resume is enough to finish the 1 s timer that was created during the
            // pause.
            Service.UpdateAll(1.2f);
            Assert.True(late.IsDeleted);
            scope.Delete();

            // A timer deleted by an earlier service in the same pass raises nothing.
            Timer canceller = Timer.CreateTimerForDurationInSeconds(10f);
            Timer cancelled = Timer.CreateTimerForDurationInSeconds(0.5f);
            cancelled.Elapsed += t => elapsedCount++;
            // canceller was created first, so its Tick runs earlier in the same pass and deletes
            // cancelled before it is stepped. elapsedCount therefore stays at the 1 left by the
            // first timer.
            canceller.Tick += () => cancelled.Delete();
            Service.UpdateAll(1f);
            Assert.Equal(1, elapsedCount);
            // canceller still has 9 s to run, so it is deleted here by hand.
            canceller.Delete();
        }

        [Fact]
        public void DeletingTransientDeletesDependantsFirst()
        {
            var parent = new Transient("Parent");
            Transient child = parent.NewTransient("Child");
            Transient grandChild = child.NewTransient("GrandChild");
            bool grandChildDeletedFirst = false;
            // The handler reads grandChild's state at the moment parent raises Deleted, which
            // shows the deepest dependant went first.
            parent.Deleted += t => grandChildDeletedFirst = grandChild.IsDeleted;

            parent.Delete();

            Assert.True(child.IsDeleted);
            Assert.True(grandChildDeletedFirst);
            // A transient made from an already deleted owner comes back deleted.
            Assert.True(parent.NewTransient("Late").IsDeleted);

            // A dependant whose own Deleted handler deletes its owner still leaves the owner's list.
            var owner = new Transient("Owner");
            var future = new Future<bool>();
            future.Deleted += t => owner.Delete();
            owner.AddDependant(future);
            // The delete runs on another thread with a 5 s wait, so a handler loop or a hang fails
            // the assertion instead of blocking the run.
            Assert.True(System.Threading.Tasks.Task.Run(() => future.Delete()).Wait(5000));
            Assert.True(owner.IsDeleted);
        }
    
        [Fact]
        public void ScopeLoadsPhysicalsBeforePostLoadAndDeleteDestroysTheirGameObjects()
        {
            var prefab = new GameObject("Prefab");
            var scope = new PrefabScope();
            scope.Physical = new GenericPhysical(scope, prefab, null);

            // Physical is assigned before Load so that PostLoad can see its state, and one update
            // pass lets the Loading transient finish.
            scope.Load();
            Service.UpdateAll(0f);
            Assert.True(scope.Loading.IsDeleted);
            Assert.True(scope.PhysicalLoadedAtPostLoad);

            // Instantiate copies the prefab and CloneInstantiate gives a second physical with its
            // own copy, and the asserts check that all three objects differ.
            scope.Physical.Instantiate();
            GenericPhysical clone = scope.Physical.CloneInstantiate<GenericPhysical>();
            GameObject instance = scope.Physical.GameObject;
            GameObject cloneInstance = clone.GameObject;
            Assert.NotSame(prefab, instance);
            Assert.NotSame(instance, cloneInstance);

            // UnityEngine.Object's == reports null for a destroyed object. After the scope is
            // deleted and one engine step is taken, both copies read null while the prefab itself
            // survives, and the clone physical is deleted too.
            scope.Delete();
            Engine.Step(0f);
            Assert.True(clone.IsDeleted);
            Assert.True(instance == null);
            Assert.True(cloneInstance == null);
            Assert.False(prefab == null);
        }

        /// <summary>
        /// A scope whose PostLoad records whether Physical had reached Loaded at that moment. The
        /// tests read its fields directly.
        /// </summary>
        private class PrefabScope : Scope
        {
            public GenericPhysical Physical;
            public bool PhysicalLoadedAtPostLoad;

            public PrefabScope() : base(null, "Prefab Scope")
            {
            }

            /// <summary>
            /// The scope test calls Load itself, after assigning Physical.
            /// </summary>
            public override bool LoadImmediately => false;

            protected override void PostLoad()
            {
                PhysicalLoadedAtPostLoad = Physical.State == Tech.Unity.Physical.PhysicalState.Loaded;
            }
        }
    }
}
