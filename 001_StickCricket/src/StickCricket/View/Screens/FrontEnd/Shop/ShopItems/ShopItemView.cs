/*
 * Base Unity view for a shop card that turns the card's EventTrigger callbacks into plain C#
 * events for its presenter and lets the presenter move the card inside the scroller's content. The
 * container comes from the scroller's Instantiated event, so the scroller must be instantiated
 * before any card; otherwise _parent is still null when PostInstantiate parents the card. After
 * instantiation, five trigger entries are added, one per pointer or drag event, and each calls the
 * matching public delegate method that raises the event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using StickCricket.View.Screens.FrontEnd.Shop.ShopScroller;
using System;
using StickCricket.Logic.Screens.PopUps;
using Tech.Unity;
using StickCricket.View.Utility;

namespace StickCricket.View.Screens.FrontEnd.Shop.ShopItems
{
    public abstract class ShopItemView : StickCricketPhysical
    {
        /// <summary>
        /// Scroller content rect the card is parented under. It is set only once the scroller has
        /// been instantiated.
        /// </summary>
        RectTransform _parent;
        RectTransform _rectTransform;
        public ShopItemView(Scope scope, ShopScrollerView scroller)
            : base(scope, "StickCricketPhysical")
        {
            // Subscribed here rather than read directly, because ItemsContainer does not exist
            // until the scroller's PostInstantiate runs.
            scroller.Instantiated += () =>
            {
                _parent = scroller.ItemsContainer;
            };
        }

        public event Action PointerUp;
        public event Action PointerDown;
        public event Action<PointerEventData> PointerStartDragging;
        public event Action<PointerEventData> PointerEndDragging;
        public event Action<PointerEventData> PointerDragging;

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            SetParent(_parent, false);
            // Cached for reading and writing the anchored position. It must be set before
            // addNewEvent runs, since addNewEvent looks up the trigger through it.
            _rectTransform = GameObject.GetComponent<RectTransform>();

            addNewEvent(EventTriggerType.PointerDown);
            addNewEvent(EventTriggerType.PointerUp);
            addNewEvent(EventTriggerType.BeginDrag);
            addNewEvent(EventTriggerType.Drag);
            addNewEvent(EventTriggerType.EndDrag);
        }

        void addNewEvent(EventTriggerType type)
        {
            // Uses the EventTrigger already on the card's object rather than adding one, so the
            // card prefab has to carry that component.
            var trigger = _rectTransform.GetComponent<EventTrigger>();
            var entry = new EventTrigger.Entry();
            entry.eventID = type;
            switch (type)
            {
                case EventTriggerType.PointerDown:
                    entry.callback.AddListener((data) =>
                    {
                        OnPointerDownDelegate();
                    });
                    break;
                case EventTriggerType.PointerUp:
                    entry.callback.AddListener((data) =>
                    {
                        OnPointerUpDelegate();
                    });
                    break;
                case EventTriggerType.Drag:
                    entry.callback.AddListener((data) =>
                    {
                        // The EventSystem sends drag events as PointerEventData, so the cast lets
                        // the scroller receive the full pointer data.
                        OnDragDelegate((PointerEventData)data);
                    });
                    break;
                case EventTriggerType.BeginDrag:
                    entry.callback.AddListener((data) =>
                    {
                        OnBeginDragDelegate((PointerEventData)data);
                    });
                    break;
                case EventTriggerType.EndDrag:
                    entry.callback.AddListener((data) =>
                    {
                        OnEndDragDelegate((PointerEventData)data);
                    });
                    break;
                default:
                    // Only the five types registered in PostInstantiate are handled; any other
                    // type throws here.
                    throw new Exception("Couldnt Find Event : " + type);
            }
            trigger.triggers.Add(entry);
        }

        public void SetAnchoredPosition(Vector2 position)
        {
            _rectTransform.anchoredPosition = position;
        }

        public void OnPointerUpDelegate()
        {
            PointerUp?.Invoke();
        }

        public void OnPointerDownDelegate()
        {
            PointerDown?.Invoke();
        }

        public void OnDragDelegate(PointerEventData data)
        {
            PointerDragging?.Invoke(data);
        }

        public void OnEndDragDelegate(PointerEventData data)
        {
            PointerEndDragging?.Invoke(data);
        }

        public void OnBeginDragDelegate(PointerEventData data)
        {
            PointerStartDragging?.Invoke(data);
        }

        public Vector2 GetAnchoredPosition()
        {
            return _rectTransform.anchoredPosition;
        }
    }
}
