/*
 * Runs an IEnumerator step by step on each Update, treating each yielded value as an instruction
 * for how long to wait. A yielded transient, such as a child coroutine or a Barrier, pauses this
 * coroutine until that transient is deleted. A yielded method or enumerator is started as a child
 * coroutine and waited on the same way. An int or long waits that many milliseconds, and a float
 * waits that many seconds. When the enumerator runs out, the coroutine deletes itself, which is
 * what anything waiting on it listens for.
 */
namespace Tech.Flow
{
    using System;
    using System.Collections;

    public class Coroutine : Service
    {
    private bool _hasStarted;
    private IEnumerator CurrentEnumerator;

    internal const string DefaultCoroutineName = "Coroutine";
    private readonly Func<IEnumerator> Method;

    public Coroutine(Func<IEnumerator> method, bool startImmediately = true, string name = "Coroutine") : base(name)
    {
        this.Method = method;

        // With startImmediately, the body runs up to its first yield inside the constructor.
        if (startImmediately) Update();
    }

    public override void Update()
    {
        base.Update();

        if (IsDeleted) return;

        if (this._hasStarted == false)
        {
            // The method is called on the first update, not at construction, so a coroutine built
            // with startImmediately false does no work until it is updated.
            this.CurrentEnumerator = this.Method();
            this._hasStarted = true;
        }

        bool moveToNextStep = this.advanceEnumerator() == false;
        if (moveToNextStep)
        {
            Delete();
            return;
        }

        this.updateCurrentEnumerator();
    }

    public override void Pause()
    {
        if (ServiceState == State.Paused)
            throw new InvalidOperationException("Attempting to pause coroutine when it is already paused.");

        // The state is set directly rather than through base.Pause, and pausing twice throws, so
        // waiting on something while already paused throws here.
        ServiceState = State.Paused;
    }

    public override void Resume()
    {
        if (ServiceState != State.Paused)
            throw new InvalidOperationException("Attempting to resume coroutine when it is not in paused state.");

        ServiceState = State.Running;
    }

    private bool advanceEnumerator()
    {
        return this.CurrentEnumerator.MoveNext();
    }

    private void updateCurrentEnumerator()
    {
        object enumeratorObject = this.CurrentEnumerator.Current;

        // A null yield falls through every branch and does not pause. A double is not a float, so
        // it throws as unsupported, and a string throws through the IEnumerable branch.
        if (enumeratorObject is Transient)
        {
            // Child coroutine or barrier most likely. Need to wait until it is deleted.
            this.updateTransient(enumeratorObject as Transient);
        }
        else if (enumeratorObject is Func<IEnumerator>)
        {
            // Pass in a method to remove the lamda need. Makes it cleaner to use.
            this.updateTransient(this.NewCoroutine(enumeratorObject as Func<IEnumerator>));
        }
        else if (enumeratorObject is IEnumerator)
        {
            // A standard coroutine.
            this.updateTransient(this.NewCoroutine(() => (enumeratorObject as IEnumerator)));
        }
        else if (enumeratorObject is int || enumeratorObject is long)
        {
            // Convert.ToInt32 throws OverflowException for a long outside the int range.
            this.updateTimeInMilliSeconds(Convert.ToInt32(enumeratorObject));
        }
        else if (enumeratorObject is float)
        {
            this.updateTimeInSeconds(Convert.ToSingle(enumeratorObject));
        }
        else if (enumeratorObject is Func<IEnumerable>)
        {
            throw new InvalidOperationException(
                "Yield return called with Func<IEnumerable>. Did you mean to use Func<IEnumerable>?");
        }
        else if (enumeratorObject is IEnumerable)
        {
            throw new InvalidOperationException(
                "Yield return called with IEnumerable. Did you mean to use IEnumerator?");
        }
        else if (enumeratorObject != null)
        {
            throw new InvalidOperationException("Yield return called with unsupported type: " +
                                                enumeratorObject.GetType());
        }
    }

    private void updateTransient(Transient transient)
    {
        this.resumeAfter(transient);
    }

    private void updateTimeInMilliSeconds(int timeInMilliSeconds)
    {
        this.resumeAfter(timeInMilliSeconds);
    }

    private void updateTimeInSeconds(float timeInSeconds)
    {
        this.resumeAfter(timeInSeconds);
    }

    private void resumeAfter(Transient transient)
    {
        Pause();
        // The Deleted event passes the deleted transient, which doResume ignores before resuming.
        transient.Deleted += this.doResume;
    }

    private void resumeAfter(int timeInMilliSeconds)
    {
        var transient = NewTimerInMilliSeconds(timeInMilliSeconds);
        this.resumeAfter(transient);
    }

    private void resumeAfter(float timeInSeconds)
    {
        Timer transient = NewTimerInSeconds(timeInSeconds);
        this.resumeAfter(transient);
    }

    private void doResume(Transient transientToResumeFrom)
    {
        Resume();
    }
}
}
