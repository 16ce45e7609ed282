/*
 * Abstract base for game-scene physicals that forwards construction to StickCricketPhysical,
 * exposes the GameObject's transform and world position, and gives no default parent.
 */
using UnityEngine;

using Tech.Unity;

using StickCricket.Logic.View;
using StickCricket.View.Utility;
using StickCricket.View;

namespace StickCricket.View.Game {
	public abstract class GamePhysical : StickCricketPhysical, IPhysical {
		
		#region Constructors
		
		private const string DefaultGamePhysicalName = "GamePhysical";

		protected GamePhysical(Scope scope, string name = DefaultGamePhysicalName) : base(scope, name) {
		}

		/// <summary>
		/// Wraps an existing GameObject, passing preserveGameObjectOnDelete unchanged to the base
		/// constructor.
		/// </summary>
		protected GamePhysical(Scope scope, GameObject gameObject, bool preserveGameObjectOnDelete = false, string name = DefaultGamePhysicalName) : base (scope, gameObject, preserveGameObjectOnDelete, name) {
		}

		#endregion
		
		
		#region Properties

		public Transform Transform {
			get {
				return GameObject.transform;
			}
		}

		/// <summary>
		/// Uses world-space position, not localPosition, so the value is unaffected by any parent
		/// transform.
		/// </summary>
		public Vector3 WorldPosition {
			get {
				return GameObject.transform.position;
			}
			set {
				GameObject.transform.position = value;
			}
		}

		/// <summary>
		/// Null means this override supplies no default parent transform.
		/// </summary>
		protected override Transform GetDefaultParent() {
			return null;
		}
		
		#endregion

	}
}
