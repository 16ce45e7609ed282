/*
 * Wraps the shop's ScrollRect prefab. It exposes the content rect so cards can be parented and
 * sized there, passes drag events from cards on to the ScrollRect, and jumps the content sideways
 * to a given offset.
 */
using StickCricket.View.Utility;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace StickCricket.View.Screens.FrontEnd.Shop.ShopScroller
{
    public class ShopScrollerView : StickCricketPhysical
    {
        readonly object ShopScrollerPrefabKey;

        public ShopScrollerView(Scope scope, object shopScrollerPrefabKey) : base(scope, typeof(ShopScrollerView).Name)
        {
            ShopScrollerPrefabKey = shopScrollerPrefabKey;
        }

        protected override object PrefabKey => ShopScrollerPrefabKey;
        public RectTransform ItemsContainer { get; private set; }

        public ScrollRect ItemScroller { get; private set; }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            // Relies on the prefab having a child at the path Viewport/Content. Cards are parented
            // here, and the ScrollRect moves this rect.
            ItemsContainer = GameObject.transform.Find("Viewport/Content").GetComponent<RectTransform>();
            ItemScroller = GameObject.GetComponent<ScrollRect>();
        }

        public void SetContainerSize(Vector2 size)
        {
            ItemsContainer.sizeDelta = size;
        }

        public RectTransform GetContainer() 
        {
            return ItemsContainer;
        }

        public void BeginDrag(PointerEventData data)
        {
            // Cards sit over the ScrollRect and receive the drags themselves, so these calls hand
            // the drags on for the scroller to move.
            ItemScroller.OnBeginDrag(data);
        }

        public void OnDragDelegate(PointerEventData eventData)
        {
            ItemScroller.OnDrag(eventData);
        }

        public void OnDragEndDelegate(PointerEventData eventData)
        {
            ItemScroller.OnEndDrag(eventData);
        }

        public void ScrollToPosition(Vector2 position)
        {

            // Only x changes; the content keeps its current vertical position.
            var containerPosition = new Vector2(position.x, 
                ItemsContainer.anchoredPosition.y);

            ItemsContainer.anchoredPosition = containerPosition;
        }
    }
}
