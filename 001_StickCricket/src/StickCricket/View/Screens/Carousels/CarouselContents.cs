/*
 * Item-level parts of a horizontal carousel. The view wires Unity EventTrigger pointer and drag
 * events onto its RectTransform. The abstract presenter relays those events and tells taps from
 * drags. The view takes its parent from the carousel's ItemsContainer once the carousel raises
 * Instantiated, so the carousel must be instantiated before any item. The presenter raises
 * PointerUp with its index only when no drag began between pointer down and up, and forwards drag
 * events unchanged for the carousel to scroll with.
 */
using System;
using StickCricket.Logic.Core;
using StickCricket.View.Utility;
using Tech.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StickCricket.View.Screens.Carousels
{
    class CarouselItemData
    {
        public readonly string Name;
        
        public CarouselItemData(string name)
        {
            Name = name;
        }
        
    }

    abstract class CarouselItemPresenter
    {
        public readonly CarouselItemView View;

        private bool _hasDragged;
        /// <summary>
        /// Position of this item in the carousel, sent with PointerUp so the listener knows which
        /// item was tapped.
        /// </summary>
        private readonly int Index;

        public abstract void SelectItem();
        public abstract void EnteredScreen();
        
        public CarouselItemPresenter(CarouselItemView carouselItemView, int index)
        {
            View = carouselItemView;
            Index = index;

            View.PointerStartDrag += beginDrag;
            View.PointerEndDrag += endDrag;
            View.PointerDrag += dragging;
            View.PointerUp += pointerUp;
            View.PointerDown += pointerDown;
        }

        public void InstantiateView()
        {
            View.Instantiate();
        }
        public void HandleInput()
        {
            View.HandleInput();
        }

        public void SetAnchoredPosition(Vector2 position)
        {
            View.SetAnchoredPosition(position);
        }

        public Vector2 GetAnchoredPosition()
        {
            var position = View.GetAnchoredPosition();
            // Adds half the container width to the anchored x: in a 1000-wide container, an item
            // at x -300 reports 200. The carousel presenter's scroll and distance maths use this
            // shifted value.
            position.x += View.ParentRectransform.sizeDelta.x / 2f;
            return position;
        }

        public Vector2 GetRectTransformSize()
        {
            return View.GetRectTransformSize();
        }
        
        public void SetBrightness(float brightness)
        {
            View.SetBrightness(brightness);
        }

        public void SetScale(float scale)
        {
            View.SetScale(scale);
        }
        
        private void pointerDown()
        {
            // Each press starts out as a tap, and beginDrag turns it into a drag.
            _hasDragged = false;
        }

        private void pointerUp()
        {
            // A release after a drag raises no PointerUp, so tapping and dragging never both fire
            // for one press.
            if (!_hasDragged)
            {
                PointerUp?.Invoke(Index);
            }
        }

        private void beginDrag(PointerEventData pointerData)
        {
            BeginDrag?.Invoke(pointerData);
            _hasDragged = true;
        }
        
        private void dragging(PointerEventData pointerData)
        {
            Dragging?.Invoke(pointerData);
        }
        
        private void endDrag(PointerEventData pointerData)
        {
            EndDrag?.Invoke(pointerData);
        }

        public event Action<int> PointerUp;
        public event Action<PointerEventData> BeginDrag, Dragging, EndDrag;
    }

    abstract class CarouselItemView : StickCricketPhysical
    {
        public RectTransform ParentRectransform { get; private set; }

        public CarouselView CarouselView { get; private set; }
        
        private RectTransform _rectTransform;
        private Image _grayOut;

        public CarouselItemView(Scope scope, CarouselView carousel) : base(scope, "StickCricketPhysical")
        {
            // ItemsContainer is captured only when the carousel raises Instantiated. Until then
            // ParentRectransform is null, and PostInstantiate parents the item to it.
            carousel.Instantiated += () =>
            {
                ParentRectransform = carousel.ItemsContainer;
            };
            CarouselView = carousel;
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            SetParent(ParentRectransform, false);

            _rectTransform = GameObject.GetComponent<RectTransform>();
            // The prefab needs a direct child named Grayouter holding an Image, and an
            // EventTrigger on its root. Find returns null otherwise, and this lookup or the later
            // trigger setup throws NullReferenceException.
            _grayOut = GameObject.transform.Find("Grayouter").GetComponent<Image>();

            // One trigger entry per event type, each routed through the matching On...Delegate
            // method to the public events.
            addNewEvent(EventTriggerType.PointerDown);
            addNewEvent(EventTriggerType.PointerUp);
            addNewEvent(EventTriggerType.BeginDrag);
            addNewEvent(EventTriggerType.Drag);
            addNewEvent(EventTriggerType.EndDrag);
        }

        public void HandleInput()
        {
            
        }
        
        private void addNewEvent(EventTriggerType type)
        {
            EventTrigger eventTrigger = _rectTransform.GetComponent<EventTrigger>();
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = type;
            // Drag-type callbacks cast the BaseEventData to PointerEventData, and press callbacks
            // drop the data.
            switch (type)
            {
                case EventTriggerType.PointerDown:
                    entry.callback.AddListener((data) => { OnPointerDownDelegate(); });
                    break;
                case EventTriggerType.PointerUp:
                    entry.callback.AddListener((data) => { OnPointerUpDelegate(); });
                    break;
                case EventTriggerType.Drag:
                    entry.callback.AddListener((data) => { OnDragDelegate((PointerEventData)data); });
                    break;
                case EventTriggerType.BeginDrag:
                    entry.callback.AddListener((data) => { OnBeginDragDelegate((PointerEventData)data); });
                    break;
                case EventTriggerType.EndDrag:
                    entry.callback.AddListener((data) => { OnEndDragDelegate((PointerEventData)data); });
                    break;
                default:
                    // Only the five types registered in PostInstantiate have handlers, and any
                    // other type throws.
                    throw new Exception("Couldnt Find Event : " + type);
            }

            eventTrigger.triggers.Add(entry);
        }

        public void SetAnchoredPosition(Vector2 position)
        {
            _rectTransform.anchoredPosition = position;
        }

        public Vector2 GetAnchoredPosition()
        {
            return _rectTransform.anchoredPosition;
        }

        public Vector2 GetRectTransformSize()
        {
            return _rectTransform.sizeDelta;
        }

        public void SetScale(float scale)
        {
            // z stays 1, so only the item's width and height scale.
            _rectTransform.localScale = new Vector3(scale, scale, 1);
        }

        public void SetBrightness(float brightness)
        {
            // The value becomes the alpha of a black overlay: 0 leaves the item untouched and 1
            // makes the overlay fully opaque.
            _grayOut.color = new Color(0, 0, 0, brightness);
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
            PointerDrag?.Invoke(data);
        }

        public void OnEndDragDelegate(PointerEventData data)
        {
            PointerEndDrag?.Invoke(data);
        }

        public void OnBeginDragDelegate(PointerEventData data)
        {
            PointerStartDrag?.Invoke(data);
        }

        public event Action PointerDown, PointerUp;
        public event Action<PointerEventData> PointerStartDrag, PointerDrag, PointerEndDrag;
    }
}
