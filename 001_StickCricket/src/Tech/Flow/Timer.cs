/*
 * Counts elapsed time for a one-shot service. Each Update adds the shared frame delta and raises
 * Tick. Once the total reaches the duration, it raises Elapsed and deletes the timer.
 */
using System;

namespace Tech.Flow
{
	public class Timer : Service
	{
		public float ElapsedTimeInMilliSeconds { get; private set; }
		public float ElapsedTimeInSeconds { get { return ElapsedTimeInMilliSeconds / 1000.0f; } }
		public readonly float DurationInMilliSeconds;
		public float DurationInSecnods { get { return DurationInMilliSeconds / 1000.0f; } }
		public float NormalisedProgress { get { return ElapsedTimeInMilliSeconds/DurationInMilliSeconds; }  }

		internal const string DefaultTimerName = "Timer";

		public event Action<Timer> Elapsed;

		public static Timer CreateTimerForDurationInSeconds( float durationInSeconds, string name = DefaultTimerName )
		{
			return CreateTimerForDurationInMilliSeconds(durationInSeconds * 1000 /* thousand milli's in a sec*/, name );
		}

		public static Timer CreateTimerForDurationInMilliSeconds( float durationInMilliSeconds, string name = DefaultTimerName )
		{
			if( durationInMilliSeconds < 0 )
			{
				throw new ArgumentException( "Attempting to start a timer with a negative duration." );
			}

			return new Timer( durationInMilliSeconds, name );
		}

		private Timer( float targetTimeInMilliSeconds, string name ) : base( name )
		{
			DurationInMilliSeconds = targetTimeInMilliSeconds;

			// A zero duration deletes the timer at once, so UpdateAll never updates it and Elapsed
			// never fires.
			if( DurationInMilliSeconds == 0 )
			{
				Delete();
			}
		}

		public override void Update()
		{
			ElapsedTimeInMilliSeconds += Service.DeltaTimeInMilliSeconds;
			base.Update();		// Do tick here

			// Need to do base update first in case elapsed callback starts a new timer.
			if( ElapsedTimeInMilliSeconds >= DurationInMilliSeconds )
			{
				// The total is not clamped. With a 1000 ms duration and 16 ms frames it reaches
				// 1008 on the 63rd update, so NormalisedProgress then reads 1.008.
				if (Elapsed != null)
				{
					Elapsed( this );
				}
				
				Delete();
			}
		}
	}
}
