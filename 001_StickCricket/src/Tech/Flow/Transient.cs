/*
 * Builds a tree of owned objects in which deleting an owner deletes everything it owns, and keeps
 * a static registry of every live transient. AddDependant links a child to its parent and
 * subscribes the parent to the child's Deleted event, so a child deleted on its own leaves the
 * parent's list. Delete marks the object, deletes its dependants depth first, raises Deleted and
 * then drops the object from the registry. IterateOverTransients copies the registry and yields
 * the members of a given type, which is how Service.UpdateAll steps services.
 */
using Tech.General;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Tech.Flow
{
	public class Transient
	{
		public event Action<Transient> Deleted
		{
			add
			{
				// Subscribing to a transient that is already deleted runs the handler at once and
				// does not store it.
				if( IsDeleted )
				{
					value( this );
				}
				else
				{
					_deletedEvent += value;
				}
			}
			remove 
			{
				_deletedEvent -= value; 
			}
		}

		public bool IsDeleted { get; private set; }
		public Transient Parent { get; private set; }
		public string Name {get; set; }
		internal uint ID { get { return _id; } }

		//
		// Creators
		public static Transient DeletedTransient()
		{
			// Gives callers an object whose Deleted handlers run as soon as they subscribe.
			Transient deletedTransient = new Transient( DefaultTransientName );
			deletedTransient.Delete();

			return deletedTransient;
		}

		public Transient( string name = DefaultTransientName )
		{
			initialise( name );
		}

		public virtual T AddDependant<T>( T dependant ) where T : Transient
		{
			// A dependant handed to a deleted owner is deleted too and returned without being
			// attached.
			if( IsDeleted )
			{
				dependant.Delete();
				return dependant;
			}
			
			if( dependant.Parent != null )
			{
				Log.Warning( String.Format( "Transferring ownership of dependant {0}, from {1} to {2}", 
				            				dependant, dependant.Parent, this ), true );
				dependant.Parent.removeDependant( dependant );
			}
			
			dependant.Parent = this;
			_dependants.Add( dependant );
			dependant.Deleted += removeDependant;
			return dependant;
		}

		public void Delete()
		{
			if( IsDeleted )
			{
				return;
			}

			// Set before the dependants are deleted, so a Delete reached again while this one
			// runs, for example from a Deleted handler, returns at the guard above.
			IsDeleted = true;
			deleteDependants();

			if( _deletedEvent != null )
			{
				_deletedEvent( this );
			}

			try
			{
				lock( AllTransients )
				{
					AllTransients.Remove( this );
				}
			}
			catch( Exception exception )
			{
				Log.Warning( String.Format("Failed to delete transient '{0}' with exception: {1}", this, exception), false );
			}
		}

		//
		// Dependants
		public Transient NewTransient( string name = DefaultTransientName )
		{
			// Each New method attaches the created object as a dependant of this transient and
			// returns it. If this transient is deleted, the object comes back already deleted.
			return AddDependant( new Transient( name ) );
		}
		
		public Barrier NewBarrier( string name = "Barrier" )
		{
			return AddDependant( new Barrier( name ) );
		}
		
		public Barrier NewBarrier( string name = "Barrier", params Transient[] blockingTransients )
		{
			return AddDependant( new Barrier( name, blockingTransients ) );
		}

		public Coroutine NewCoroutine( Func<IEnumerator> method, bool startImmediately = true, string name = "Coroutine" )
		{
			return AddDependant( new Coroutine( method, startImmediately, name ) );
		}
		
		public Future<T> NewFuture<T>( string name = "Future" )
		{
			return AddDependant( new Future<T>( name ) );
		}

		public Timer NewTimerInMilliSeconds( int durationInMilliSeconds, string name = Timer.DefaultTimerName )
		{
			return AddDependant( Timer.CreateTimerForDurationInMilliSeconds( durationInMilliSeconds, name ) );
		}

		public Timer NewTimerInSeconds( float durationInSeconds, string name = Timer.DefaultTimerName )
		{
			return AddDependant( Timer.CreateTimerForDurationInSeconds( durationInSeconds, name ) );
		}

		[ExcludeFromCodeCoverage]
		public override string ToString()
		{
			return String.Format("{0} ({1})", Name, _id );
		}

		//
		// Internals
		internal static IEnumerator<T> IterateOverTransients<T>() where T : Transient
		{
			lock( AllTransients )
			{
				// Copied under the lock, so transients created or deleted while the caller walks
				// the list do not change it.
				TransientsToStep.AddRange( AllTransients );
			}

			for( int i = 0; i < TransientsToStep.Count; ++i )
			{
				T genericTransient = TransientsToStep[i] as T;
				if( genericTransient != null )
				{
					yield return genericTransient;
				}
			}
			// Runs only when the enumeration reaches its end.
			TransientsToStep.Clear();
		}

		internal static uint GetNextID()
		{
			// Returns the ID the next transient will get, without using it up.
			return _nextID;
		}
		
		//
		// Helpers
		protected void InitialiseClone()
		{
			// Gives a copied object its own Deleted subscribers, an empty dependant list, a
			// registry entry and a fresh ID, keeping its Name.
			_deletedEvent = null;
			_dependants = new List<Transient>();
			initialise( Name );
		}

		protected List<Transient> GetAllDependants()
		{
			return new List<Transient>(_dependants); 
		}

		//
		// Data
		private Action<Transient> _deletedEvent;
		private List<Transient>	_dependants = new List<Transient>();
		private uint _id = 0;
		
		private static uint _nextID = 0;
		private static readonly List<Transient> AllTransients = new List<Transient>();
		private static readonly List<Transient> TransientsToStep = new List<Transient>();

		private const string DefaultTransientName = "Transient";

		private void initialise( string name )
		{
			lock( AllTransients )
			{
				AllTransients.Add( this );
			}

			Name = name;

			// IDs count up from 0, so the first transient gets 0 and the next gets 1. Creation
			// throws once the counter reaches UInt32.MaxValue.
			if( _nextID == UInt32.MaxValue )
			{
				throw new Exception( "Unable to make transient as we have had maximum limit of " + UInt32.MaxValue );
			}

			_id = _nextID++;
		}

		private void removeDependant( Transient dependant )
		{
			_dependants.Remove( dependant );
		}

		private void deleteDependants()
		{
			while( _dependants.Count > 0 )
			{
				// Each dependant is removed before its Delete, so the list shrinks on every pass
				// even when the dependant is already deleted.
				Transient dependant = _dependants[0];
				_dependants.RemoveAt( 0 );
				dependant.Delete();
			}
			_dependants.Clear();
		}
	}
}
