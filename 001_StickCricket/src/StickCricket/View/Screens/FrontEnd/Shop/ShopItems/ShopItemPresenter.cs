/*
 * Drives one shop card: it clones the card view from a master template, passes the card's drag
 * gestures outward so the enclosing scroller can scroll, and turns a tap into a purchase attempt.
 * Taps and drags are told apart by a flag that pointer down clears and drag start sets, and
 * pointer up reads it. Subclasses hook ViewCreated to get the typed view, then fill in SetupUI and
 * AttemptToPurchase. InstantiateView has to run before SetupUI or any positioning call, since
 * those all work on View.
 */
using System;
using Tech.Flow;
using UnityEngine;
using UnityEngine.EventSystems;
using StickCricket.Logic.Core;
using StickCricket.Logic.Consumables;
using UnityEngine.UI;
using StickCricket.Logic.Meta.Data.Currency;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.Logic.Meta;
using StickCricket.View.Screens.FrontEnd.Shop.ShopScroller;
using StickCricket.Generated;
using StickCricket.View.Utility;
using Tech.General;

namespace StickCricket.View.Screens.FrontEnd.Shop.ShopItems
{
    internal class ShopItemPresenter : Transient
    {
		protected  ShopItemView View;
		public readonly ShopItemView ViewMaster;
        bool _hasDragged;
        protected event Action ViewCreated;
        public event Action<PointerEventData> BeginDrag;
        public event Action<PointerEventData> Dragging;
        public event Action<PointerEventData> EndDrag;

        public ShopItemPresenter(ShopItemView viewMaster)
        {
            ViewMaster = viewMaster;
        }

        public void InstantiateView()
        {
            // Each presenter gets its own copy of the master view and owns it as a dependant.
            View = AddDependant(ViewMaster.CloneInstantiate<ShopItemView>());
            View.PointerDown += onPointerDownEvent;
            View.PointerUp += onPointerUpEvent;
            View.PointerDragging += onPointerDragEvent;
            View.PointerStartDragging += onPointerStartDragEvent;
            View.PointerEndDragging += onPointerEndDragevent;

            // Raised only after the pointer handlers are wired, so subclasses can cast View and
            // add their own handlers to it.
            ViewCreated?.Invoke();
        }

        public void SetAnchoredPosition(Vector2 position)
        {
            View.SetAnchoredPosition(position);
        }

        public Vector2 GetAnchoredPosition()
        {
            return View.GetAnchoredPosition();
        }

        protected virtual void AttemptToPurchase()
        {

        }
		public virtual void SetupUI()
		{

		}

        void onPointerUpEvent()
        {
            // Example: press, drag, then release makes no purchase. Press and release with no drag
            // start in between calls AttemptToPurchase.
            if (!_hasDragged)
            {
                Log.Info("Buy Stuff", true);
                AttemptToPurchase();
            }
        }

        void onPointerDownEvent()
        {
            _hasDragged = false;
        }

        void onPointerDragEvent(PointerEventData data)
        {
            Dragging?.Invoke(data);
        }

        void onPointerStartDragEvent(PointerEventData data)
        {
            _hasDragged = true;
            BeginDrag?.Invoke(data);
        }

        void onPointerEndDragevent(PointerEventData data)
        {
            EndDrag?.Invoke(data);
        }
    }
}
