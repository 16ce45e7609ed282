// Stands in for UnityEngine.EventSystems: EventSystem, input modules, event data and EventTrigger entries.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        private static EventSystem _current;
        public static EventSystem current { get => _current != null ? _current : _current = FindObjectsOfType<EventSystem>().FirstOrDefault(); set => _current = value; }
    }

    public abstract class BaseInputModule : UIBehaviour { }
    public class StandaloneInputModule : BaseInputModule { }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is dropped, while Unity's BaseEventData keeps it for the
        /// current input module and selected object.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
    }

    public enum EventTriggerType
    {
        PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5, Drop = 6, Scroll = 7,
        UpdateSelected = 8, Select = 9, Deselect = 10, Move = 11, InitializePotentialDrag = 12, BeginDrag = 13, EndDrag = 14,
        Submit = 15, Cancel = 16
    }


    public class EventTrigger : MonoBehaviour
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        private List<Entry> _triggers = new List<Entry>();
        public List<Entry> triggers { get => _triggers; set => _triggers = value; }

        /// <summary>A copy keeps its entries' event types but not listeners added at run time (as Unity's serialized copy).</summary>
        internal override void OnCloned() => _triggers = _triggers.Select(e => new Entry { eventID = e.eventID }).ToList();
    }
}
