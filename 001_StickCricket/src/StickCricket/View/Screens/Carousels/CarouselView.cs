/*
 * Wraps a carousel prefab chosen by the key given at construction and exposes its scrolling
 * content rect, ScrollRect and two arrow buttons. After instantiation it finds those child objects
 * and turns arrow clicks and pointer down/up into C# events, so a controller subscribes to the
 * events and sets position and size through the container methods. Drag calls from outside input
 * code are forwarded to the ScrollRect.
 */
using System;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.View.Core;
using StickCricket.View.Utility;
using Tech.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StickCricket.View.Screens.Carousels
{
	internal class CarouselView : StickCricketPhysical
	{
		protected override object PrefabKey
		{
			get
			{
				return this.CarouselPrefabKey;
			}
		}

		public event Action LeftButtonPressed;

		public event Action RightButtonPressed;

		public event Action OnPointerUp;

		public event Action OnPointerDown;

		public RectTransform ItemsContainer { get; private set; }

		public ScrollRect ItemScroller { get; private set; }

		public CarouselView(Scope scope, object carouselPrefabKey) : base(scope, "StickCricketPhysical")
		{
			this.CarouselPrefabKey = carouselPrefabKey;
		}

		protected override void PostInstantiate()
		{
			base.PostInstantiate();
			// These lookups depend on the prefab's hierarchy: Transform.Find returns null when
			// "Viewport/Content", "LeftButton" or "RightButton" is absent, and the GetComponent
			// call on that null then throws.
			this.ItemsContainer = this.GameObject.transform.Find("Viewport/Content").GetComponent<RectTransform>();
			this.ItemScroller = this.GameObject.GetComponent<ScrollRect>();
			Button component = this.GameObject.transform.Find("LeftButton").GetComponent<Button>();
			component.onClick.AddListener(new UnityAction(this.FireLeftButtonPressed));
			component = this.GameObject.transform.Find("RightButton").GetComponent<Button>();
			component.onClick.AddListener(new UnityAction(this.FireRightButtonPressed));
			// Both entries go onto the EventTrigger already on the root object; it is fetched, not
			// added, so the prefab must carry one.
			this.addNewEvent(EventTriggerType.PointerDown);
			this.addNewEvent(EventTriggerType.PointerUp);
		}

		public void HandleInput()
		{
		}

		/// <summary>
		/// Builds one EventTrigger entry for the given type, but only PointerDown and PointerUp get
		/// a callback; any other type adds an entry that does nothing.
		/// </summary>
		private void addNewEvent(EventTriggerType type)
		{
			EventTrigger component = this.GameObject.GetComponent<EventTrigger>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = type;
			switch (type)
			{
			case EventTriggerType.PointerDown:
				entry.callback.AddListener(delegate(BaseEventData data)
				{
					this.OnPointerDownDelegate();
				});
				break;
			case EventTriggerType.PointerUp:
				entry.callback.AddListener(delegate(BaseEventData data)
				{
					this.OnPointerUpDelegate();
				});
				break;
			}
			component.triggers.Add(entry);
		}

		public RectTransform GetContainerRect()
		{
			return this.ItemsContainer;
		}

		/// <summary>
		/// sizeDelta is the size beyond the anchor rectangle, so it equals the container's real
		/// size only when its anchors meet at one point.
		/// </summary>
		public void SetContainerSize(Vector2 size)
		{
			this.ItemsContainer.sizeDelta = size;
		}

		public void MoveScroll(Vector3 moveToPos)
		{
			this.ItemsContainer.anchoredPosition = moveToPos;
		}

		public void PlaySound()
		{
			GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.swipe, this.Scope);
		}

		public void FireLeftButtonPressed()
		{
			// Copying the event into a local before the null check stops the call from failing if
			// the last handler unsubscribes in between; the other Fire and Delegate methods follow
			// the same pattern.
			Action leftButtonPressed = this.LeftButtonPressed;
			if (leftButtonPressed == null)
			{
				return;
			}
			leftButtonPressed();
		}

		public void FireRightButtonPressed()
		{
			Action rightButtonPressed = this.RightButtonPressed;
			if (rightButtonPressed == null)
			{
				return;
			}
			rightButtonPressed();
		}

		public Vector2 GetContainerSize()
		{
			return this.ItemsContainer.sizeDelta;
		}

		public void OnPointerDownDelegate()
		{
			Action onPointerDown = this.OnPointerDown;
			if (onPointerDown == null)
			{
				return;
			}
			onPointerDown();
		}

		public void OnPointerUpDelegate()
		{
			Action onPointerUp = this.OnPointerUp;
			if (onPointerUp == null)
			{
				return;
			}
			onPointerUp();
		}

		/// <summary>
		/// These three forwarders feed pointer data into the ScrollRect's own drag handling, so
		/// code that intercepts drags can still scroll the content.
		/// </summary>
		public void BeginDrag(PointerEventData data)
		{
			this.ItemScroller.OnBeginDrag(data);
		}

		public void OnDragDelegate(PointerEventData eventData)
		{
			this.ItemScroller.OnDrag(eventData);
		}

		public void OnDragEndDelegate(PointerEventData eventData)
		{
			this.ItemScroller.OnEndDrag(eventData);
		}

		private readonly object CarouselPrefabKey;
	}
}
