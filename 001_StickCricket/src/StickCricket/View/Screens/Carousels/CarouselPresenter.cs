/*
 * Runs a horizontal carousel. Items are laid out at fixed spacing, the container scrolls so the
 * selected item sits at the centre, and each item is sized and dimmed by its distance from that
 * centre through curves. Arrow buttons step one item. A tap on a side item scrolls to it, a tap on
 * the centred item selects it, and releasing a drag snaps to the nearest item. Scrolling is a
 * timed lerp advanced only in HandleInput, so HandleInput must run each frame for a move to
 * finish.
 */
using System;
using StickCricket.View.Core;
using UnityEngine;
using UnityEngine.EventSystems;

namespace StickCricket.View.Screens.Carousels
{
    class CarouselPresenter
    {
        private int _index;
        
        private bool _canLerp, _isDragging;
        private float _lerpDuration;
        private Vector2 _lerpFromPos, _lerpToPos;
        private float _lerpTimer;
        /// <summary>
        /// Pixel distance of the current move. Each caller sets it before doMove, which turns it
        /// into a duration.
        /// </summary>
        private float _lerpDistance;
        /// <summary>
        /// Container width times MaxLerpPercent. A move of this length or longer takes the full
        /// MaxLerpDuration.
        /// </summary>
        private float _maxLerpDistance;

        private readonly CarouselDisplaySettings DisplaySettings;
        private readonly CarouselView View;
        private readonly CarouselItemPresenter[] Items;
        public CarouselPresenter(CarouselView carouselView, CarouselDisplaySettings displaySettings, 
            int numberOfItems, Func<int, CarouselItemPresenter> carouselItemPresenterCreator)
        {
            View = carouselView;
            DisplaySettings = displaySettings;
            Items = new CarouselItemPresenter[numberOfItems];
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i] = carouselItemPresenterCreator(i);
            }
			
            View.LeftButtonPressed += moveLeft;
            View.RightButtonPressed += moveRight;
            View.OnPointerDown += pointerDown;
            View.OnPointerUp += pointerUp;
        }

        public void InstantiateViews()
        {
            // The carousel view is instantiated before its items so their Instantiated handlers
            // have captured ItemsContainer by the time the items parent themselves.
            View.Instantiate();
            foreach (var item in Items)
            {
                item.InstantiateView();

                registerInteractionEvents(item);
            }
            // Layout runs before _maxLerpDistance is read, because setupContents is what sets the
            // container size.
            setupContents();
            _maxLerpDistance = View.GetContainerSize().x * DisplaySettings.MaxLerpPercent;
            doScaleAndColor();
        }

        public void HandleInput()
        {
            View.HandleInput();
            foreach (var item in Items)
            {
                item.HandleInput();
            }

            update();
        }

        private void registerInteractionEvents(CarouselItemPresenter itemPresenter)
        {
            itemPresenter.PointerUp += CarouselItemPointerUp;
            itemPresenter.BeginDrag += CarouselItemBeginDrag;
            itemPresenter.Dragging += CarouselItemDraggging;
            itemPresenter.EndDrag += CarouselItemEndDrag;
        }

        private void update()
        {
            // Scale and dimming are refreshed only while the container can be moving, and
            // otherwise items keep their last look.
            if (_isDragging || _canLerp)
            {
                doScaleAndColor();
            }

            if (_canLerp)
            {
                doLerp();
            }
        }

        private void moveRight()
        {
            if (_index < Items.Length - 1)
            {
                _index++;
                var pos = Items[_index].GetAnchoredPosition().x;
                // The move distance is the gap between the two neighbours, which in the even
                // layout equals Seperation.
                var prev = pos - Items[_index - 1].GetAnchoredPosition().x;
                _lerpDistance = Mathf.Abs(prev);
                doMove();
            }
        }

        private void moveLeft()
        {
            if (_index > 0)
            {
                _index--;
                var pos = Items[_index].GetAnchoredPosition().x;
                var prev = pos - Items[_index + 1].GetAnchoredPosition().x;
                _lerpDistance = Mathf.Abs(prev);
                doMove();
            }
        }

        private void setupContents()
        {
            // Worked layout with Seperation 300, XOffset 100 and four items: width is 3 * 300 +
            // 100 = 1000, and the items sit at x -400, -100, 200 and 500 around the container's
            // middle.
            var cardWidth = (Items.Length - 1) * DisplaySettings.Seperation + DisplaySettings.XOffset;
            View.SetContainerSize(new Vector2 (cardWidth,DisplaySettings.ContainerHeight));
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].SetAnchoredPosition(
                    new Vector2(-(cardWidth / 2) + 
                                (i * DisplaySettings.Seperation) + DisplaySettings.XOffset,
                        DisplaySettings.yOffset));
            }
        }
        
        private void doLerp()
        {
            // Vector2.Lerp clamps the ratio at 1, so a timer already at the duration places the
            // container on the target in one call.
            View.MoveScroll(Vector2.Lerp(_lerpFromPos, _lerpToPos, _lerpTimer/_lerpDuration));
            _lerpTimer += Time.deltaTime;
            if (_lerpTimer > _lerpDuration)
                _canLerp = false;
        }

        private void doMove()
        {
            _lerpFromPos = View.GetContainerRect().anchoredPosition;
            // With the layout above, GetAnchoredPosition gives items 0 to 3 at x = 100, 400, 700
            // and 1000. That makes card 0, 300, 600 and 900, and the container is sent to -card,
            // for example -600 to centre item 2.
            var card = Items[_index].GetAnchoredPosition().x - DisplaySettings.XOffset;
            _lerpToPos = new Vector2(-card, 0);

            // Mathf.Lerp clamps, so distances beyond _maxLerpDistance take MaxLerpDuration. With a
            // 500 maximum and 0.4 s, a 300 move lasts 0.24 s.
            _lerpDuration = Mathf.Lerp(0, DisplaySettings.MaxLerpDuration, _lerpDistance / _maxLerpDistance);
            // A move too short to last 0.05 s starts no lerp and plays no sound, leaving the
            // container where it is.
            if (_lerpDuration < 0.05f)
                return;
            
            _lerpTimer = 0;
            View.PlaySound();
            _canLerp = true;
        }

        private void doScaleAndColor()
        {
            // The negated centre point is the item-space x at the container's centre. With XOffset
            // 100 and the container at -600, it is 700, which matches item 2.
            var centerPoint = View.GetContainerRect().anchoredPosition.x - DisplaySettings.XOffset;
            for (int i = 0; i < Items.Length; i++)
            {
                // Distance is measured in half-container widths, so an item 300 away in a
                // 1000-wide container evaluates the curves at 0.6.
                var distance = (Mathf.Abs(Items[i].GetAnchoredPosition().x - (-centerPoint)) /
                                (View.GetContainerRect().sizeDelta.x / 2));
                var adjustedScale = getAdjustedScale(distance);
                var adjustedColor = getAdjustedColor(distance);
                Items[i].SetScale(adjustedScale);
                Items[i].SetBrightness(adjustedColor);
            }
        }

        private float getAdjustedScale(float distance)
        {
            var t = distance;
            var slerpt = DisplaySettings.ScaleCurve.Evaluate(t);
            return slerpt;
        }
        
        private float getAdjustedColor(float distance)
        {
            var t = distance;
            var slerpt = DisplaySettings.ColorCurve.Evaluate(t);
            return slerpt;
        }
        
        private void pointerDown()
        {
            _canLerp = false;
            _isDragging = true;
        }
        
        private void pointerUp()
        {
            _isDragging = false;
            _index = getClosesIndex();
            doMove();
        }

        private int getClosesIndex()
        {
            // An item's offset is 0 when it is already centred. Reading Items[0] needs at least
            // one item, and the strict comparison keeps the lower index on ties.
            var firstpos = (Mathf.Abs(View.GetContainerRect().anchoredPosition.x + (Items[0].GetAnchoredPosition().x-DisplaySettings.XOffset)));
            var index = 0;
            for (int i = 1; i < Items.Length; i++)
            {
                var pos = (Mathf.Abs(View.GetContainerRect().anchoredPosition.x+(Items[i].GetAnchoredPosition().x-DisplaySettings.XOffset)));
                if (pos < firstpos)
                {
                    firstpos = pos;
                    index = i;
                }
            }

            _lerpDistance = firstpos;
            
            return index;
        }
        
        private void CarouselItemPointerUp(int index)
        {
            // A tap on the centred item selects it, and a tap on any other item scrolls there
            // instead.
            if (index == _index)
            {
                var item = Items[index];
                item.SelectItem();
            }
            else
            {
                if (_index == 0)
                {
                    // From index 0 the distance is Items[1]'s own x rather than a gap, which needs
                    // at least two items.
                    _lerpDistance = Items[1].GetAnchoredPosition().x;
                }
                else
                {
                    var pos = Items[index].GetAnchoredPosition().x;
                    var prev = pos - Items[_index].GetAnchoredPosition().x;
                    _lerpDistance = Mathf.Abs(prev);
                }
                _index = index;
                doMove();      
            }
        }

        private void CarouselItemBeginDrag(PointerEventData pointerData)
        {
            View.BeginDrag(pointerData);
            _isDragging = true;
        }

        private void CarouselItemDraggging(PointerEventData pointerData)
        {
            View.OnDragDelegate(pointerData);
        }

        private void CarouselItemEndDrag(PointerEventData pointerData)
        {
            View.OnDragEndDelegate(pointerData);
            pointerUp();
        }

        public void EnteredScreen()
        {
            foreach (var item in Items)
            {
                item.EnteredScreen();
            }
        }

        public void GotoIndex(int index)
        {
            if (_index == 0)
            {
                _lerpDistance = Items[1].GetAnchoredPosition().x;
            }
            else
            {
                var pos = Items[index].GetAnchoredPosition().x;
                var prev = pos - Items[_index].GetAnchoredPosition().x;
                _lerpDistance = Mathf.Abs(prev);
            }
            _index = index;
            doMove();
            // With the timer at the full duration, the next doLerp jumps straight to the target,
            // even when doMove returned early for a short move.
            _lerpTimer = _lerpDuration;
            doLerp();
            doScaleAndColor();
        }
    }
}
