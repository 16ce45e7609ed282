/*
 * Holds a single value that arrives later: SetValue stores it once and deletes the future, and the
 * handler hooked to Deleted in the constructor passes the stored value to every Arrived
 * subscriber.
 */
namespace Tech.Flow {
	public class Future<T> : Transient {
		public Future(string name = DefaultFutureName) : base(name) {
			Deleted += _ => fireArrivedEventIfValueSet(_arrivedEvent);
		}

		public T Value { get; private set; }

		public bool HasValueBeenSet { get; private set; }

		public event System.Action<T> Arrived {
			add {
				// Subscribers added after deletion are not stored; they are called at once, and
				// only if a value was set.
				if (IsDeleted) {
					fireArrivedEventIfValueSet(value);
					return;
				}
				_arrivedEvent += value;
			}
			remove => _arrivedEvent -= value;
		}

		public void SetValue(T value) {
			if (HasValueBeenSet) throw new System.InvalidOperationException("Value has already been set for this Future.");
			Value            = value;
			HasValueBeenSet = true;
			Delete();
		}

		private void fireArrivedEventIfValueSet(System.Action<T> callback) {
			if (HasValueBeenSet) callback?.Invoke(Value);
		}

		internal const     string   DefaultFutureName = "Future";
		private            System.Action<T> _arrivedEvent;
	}
}
