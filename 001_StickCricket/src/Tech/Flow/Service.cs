/*
 * Gives each game service a per-frame Update and a pause state on top of the Transient ownership
 * tree. A driver calls UpdateAll with the frame's seconds, which stores the shared delta and
 * updates every running, undeleted service. The base Update raises Tick. Pause walks the service's
 * current dependants, pauses the running services among them and remembers them, and Resume
 * resumes only the ones it remembered. A service added while its parent is paused is marked paused
 * and remembered too.
 */
using Tech.General;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Tech.Flow
{
	public abstract class Service : Transient
	{
		public enum State
		{
			NotStarted,
			Running,
			Paused,
			UnKnown
		}
		
		//
		// Properties
		public State ServiceState { get; protected set; }
		/// <summary>
		/// Derived from the shared delta that UpdateAll sets; 0.016 seconds gives 16 milliseconds.
		/// </summary>
		public static float DeltaTimeInMilliSeconds { get { return DeltaTimeInSeconds * 1000; } }
		public static float DeltaTimeInSeconds { get; set; }

		internal const string DefaultServiceName = "Service";

		public Service( string name = DefaultServiceName )
			: base( name )
		{
			// Services start running, so UpdateAll picks them up on its next pass with no separate
			// start call.
			ServiceState = State.Running;
		}

		public event Action Tick;

		public static void UpdateAll( float deltaTimeInSeconds )
		{
			DeltaTimeInSeconds = deltaTimeInSeconds;
			// The iterator walks a snapshot of all transients, so services created during an update
			// wait for the next pass; one deleted earlier in this pass is skipped.
			using( IEnumerator<Service> services = IterateOverTransients<Service>() )
			{
				while( services.MoveNext() )
				{
					Service service = services.Current;
					// Paused services are skipped here, so pausing one stops its Update and Tick
					// until Resume.
					if( service.ServiceState == State.Running && !service.IsDeleted )
					{
						service.Update();
					}
				}
			}
		}

		[ExcludeFromCodeCoverage]
		public override string ToString()
		{
			return base.ToString () + String.Format(" (status = {0})", ServiceState);
		}

		public virtual void Update()
		{
			if( Tick != null )
			{
				Tick();
			}
		}

		public override T AddDependant<T>(T dependant)
		{
			T addedDependant = base.AddDependant(dependant);
			// Only this dependant's state is set; its own dependants are not touched. It is added
			// to _pausedDependants so that Resume resumes it.
			if( ServiceState == State.Paused )
			{
				pauseDependantIfService( addedDependant );
			}

			return addedDependant;
		}

		public virtual void Pause()
		{
			if (ServiceState == State.Paused)
			{
				Log.Warning("Attempting to pause service when it is already paused.", false);
			}
			else
			{
				ServiceState = State.Paused;
				if( _pausedDependants.Count > 0 )
				{
					throw new InvalidOperationException( "Attempting to pause service when it already has " + _pausedDependants.Count + " paused dependants." );
				}

				List<Transient> dependants = GetAllDependants();
				foreach( Transient dependant in dependants )
				{
					Service service = dependant as Service;
					// Dependant services that are already paused are not recorded, so this
					// service's Resume leaves them paused.
					if( service != null && service.ServiceState == State.Running )
					{
						service.Pause();
						_pausedDependants.Add( service );
					}
				}
			}
		}

		public virtual void Resume()
		{
			if (ServiceState != State.Paused)
			{
				Log.Warning("Attempting to resume service when it is not in paused state.", false);
			}
			else
			{
				ServiceState = State.Running;

				foreach( Transient dependant in _pausedDependants )
				{
					Service service = dependant as Service;
					if(service != null)
					{
						service.Resume ();
					}
				}
				// Cleared so that a later Pause starts with an empty list and passes its count
				// check.
				_pausedDependants.Clear ();
			}
		}


		private List< Transient > _pausedDependants = new List<Transient>();

		private void pauseDependantIfService( Transient dependant )
		{
			Service service = dependant as Service;
			if( service != null && service.ServiceState != Service.State.Paused )
			{
				service.ServiceState = Service.State.Paused;
				_pausedDependants.Add( service );
			}
		}
	}
}
