/*
 * Tweens a UI element each frame: anchored position, Z rotation, X and Y scale and Image colour,
 * each sampled from its own curve at one shared normalised time. While playing, Update runs one
 * stage at a time: a start delay, then playback, with an optional loop delay between loops. After
 * each pass, endAnimation decides whether to reverse for ping-pong, restart or finish.
 * BeginAnimation starts the AnimationsOnBegin list and finishing starts AnimationsOnComplete, so
 * instances chain into sequences.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class UIAnimation : MonoBehaviour
{
    public RectTransform ThisRectTransform;
    public Image ThisImage;

    public float AnimationDuration;
    public bool Loop;
    public bool PingPong;
    public bool PlayOnEnabled;
    public bool IgnoreTimeScale;
    public bool DisableOnComplete;
    public bool EnableOnPlay;
    public bool ResetOnCompleteAnimations;

    public List<UIAnimation> AnimationsOnBegin;
    public List<UIAnimation> AnimationsOnComplete;

    /////LOOP DELAY TIMER
    public bool DoLoopDelay = false;

    public float LoopDelayDuration;
    /////

    //DELAY
    public bool DoDelay = false;
    public float DelayDuration;

    //MOVE COMPONENT
    public bool DoMove;

    public Vector2 FromPosition;
    public Vector2 ToPosistion;
    public AnimationCurve MoveCurve;

    //ROTATE COMPONENT
    public bool DoRotate;

    public float FromRotation;
    public float ToRotation;
    public AnimationCurve RotationCurve;

    //SCALE COMPONENT X
    public bool DoXScale;
    public float FromXScale;
    public float ToXScale;
    public AnimationCurve ScaleXCurve;

    //SCALE COMPONENT Y
    public bool DoYScale;
    public float FromYScale;
    public float ToYScale;
    public AnimationCurve ScaleYCurve;

    //COLOR COMPONENT

    public bool DoColor;
    public Color FromColor;
    public Color ToColor;
    public AnimationCurve ColorCurve;

    //STATE
    public bool showOnComploete;

    public bool showOnBegin;

    //VARIABLES
    private bool _isPlaying;

    private bool _isPostDelay;
    private bool _isDoingDelay;
    private bool _isPingPonging;
    private bool _isLoopDelay;

    private float _animationTimer;
    private float _delayTimer;
    private float _loopDelayTimer;

    private void Awake()
    {
        // Fails at load if a chosen track has no target, rather than on the first frame that
        // writes to it.
        if (DoMove || DoRotate || DoXScale || DoYScale)
        {
            if(ThisRectTransform == null)
                throw new System.NullReferenceException("Rect Transform Is Not Set On Animation Script : " + name);
        }

        if (DoColor)
        {
            if (ThisImage == null)
                throw new System.NullReferenceException("Image Is Not Set On Animation Script : " + name);
        }
    }

    private void OnEnable()
    {
        if (PlayOnEnabled)
        {
            // The reset applies the time-0 pose first, so the element shows its starting pose,
            // including during any start delay.
            ResetAnimation();
            BeginAnimation();
        }
    }

    //MAIN UPDATE
    private void Update()
    {
        if (_isPlaying)
        {
            // Start delay wins over loop delay, which wins over playback. _isPostDelay stays true
            // once set, so this order keeps delays first on later runs.
            if (_isDoingDelay)
            {
                doDelay();
            }
            else if (_isLoopDelay)
            {
                doLoopDelay();
            }
            else if (_isPostDelay)
            {
                playAnimation();
            }
        }
    }

    //PUBLIC FUNCTIONS

    public void BeginAnimation()
    {
        // Loop restarts also come through here, so each loop repeats the start delay, restarts the
        // begin list and, with ResetOnCompleteAnimations, resets the complete list.
        if (AnimationDuration <= 0)
            throw new System.InvalidOperationException("Animation doesn't have a duration");

        _animationTimer = 0;
        _delayTimer = 0;

        if (EnableOnPlay)
        {
            ResetAnimation();
            gameObject.SetActive(true);
        }

        if (DoDelay)
        {
            _isDoingDelay = true;
        }
        else
        {
            _isPostDelay = true;
        }

        foreach (UIAnimation animation in AnimationsOnBegin)
        {
            if (animation == null)
                throw new System.NullReferenceException(
                    "Trying to play animation from On Begin List but animation is missing on : " + name);
            animation.BeginAnimation();
        }

        foreach (UIAnimation animation in AnimationsOnComplete)
        {
            if (animation == null)
                throw new System.NullReferenceException(
                    "Trying to play animation from On Begin List but animation is missing on : " + name);
            // ResetOnCompleteAnimations also makes completeAnimation reset this object to its
            // start pose.
            if (ResetOnCompleteAnimations)
            {
                animation.ResetAnimation();
            }
        }

        _isPlaying = true;
    }


    public void StopAnimation()
    {
        // Stop and Resume only gate Update; timers and stage flags are kept, so resuming continues
        // from the same point.
        _isPlaying = false;
    }

    public void ResumeAnimation()
    {
        _isPlaying = true;
    }

    public void ResetAnimation()
    {
        if (AnimationDuration <= 0)
            throw new System.InvalidOperationException("Animation doesn't have a duration");

        _animationTimer = 0;
        // Only the timer and pose change; the stage flags and _isPlaying stay as they were.
        doAnimation();
    }

    private void endAnimation()
    {
        // With PingPong, the first end flips direction and the timer runs back down, so one full
        // pass takes twice AnimationDuration. The second end, at a time below 0, then loops or
        // completes.
        if (PingPong)
        {
            if (_isPingPonging)
            {
                _isPingPonging = false;

                if (Loop)
                {
                    if (DoLoopDelay)
                    {
                        _loopDelayTimer = 0;
                        _isLoopDelay = true;
                    }
                    else
                    {
                        BeginAnimation();
                    }
                }
                else
                {
                    completeAnimation();
                }
            }
            else
            {
                _isPingPonging = true;
            }
        }
        else
        {
            if (Loop)
            {
                if (DoLoopDelay)
                {
                    _loopDelayTimer = 0;
                    _isLoopDelay = true;
                }
                else
                {
                    BeginAnimation();
                }
            }
            else
            {
                completeAnimation();
            }
        }
    }

    private void completeAnimation()
    {
        if (DisableOnComplete)
        {
            // Deactivating stops this component's Update, but completion still continues below.
            gameObject.SetActive(false);
        }

        foreach (UIAnimation animation in AnimationsOnComplete)
        {
            if (animation == null)
                throw new System.NullReferenceException(
                    "Trying to play animation from On Complete List but animation is missing on : " + name);
            animation.BeginAnimation();
        }

        if (ResetOnCompleteAnimations)
        {
            ResetAnimation();
        }

        // Cleared last, after any self reset, so Update no longer advances a finished animation.
        _isPlaying = false;
    }

    //ANIMATION
    private void playAnimation()
    {
        if (_isPingPonging)
        {
            _animationTimer -= getDeltaTime();
        }
        else
        {
            _animationTimer += getDeltaTime();
        }

        // The end checks come after the pose is applied, so the final frame uses a time slightly
        // past the end (for example, 1.02 for a 1 second duration) before ending.
        doAnimation();

        if (_isPingPonging)
        {
            if (_animationTimer < 0)
            {
                endAnimation();
            }
        }
        else
        {
            if (_animationTimer > AnimationDuration)
            {
                endAnimation();
            }
        }
    }

    private void doAnimation()
    {
        // t is not clamped and can pass slightly beyond 0 or 1; each curve shapes it before
        // blending.
        float t = _animationTimer / AnimationDuration;

        if (DoMove)
        {
            float x = MoveCurve.Evaluate(t);
            // LerpUnclamped lets curve values outside 0 to 1 overshoot: a value of 1.2 from (0,0)
            // to (100,0) gives (120,0). Rotation, scale and colour use clamping lerps, so 1.2
            // there stops at the To value.
            ThisRectTransform.anchoredPosition = Vector2.LerpUnclamped(FromPosition, ToPosistion, x);
        }

        if (DoRotate)
        {
            float x = RotationCurve.Evaluate(t);
            x = Mathf.Lerp(FromRotation, ToRotation, x);
            ThisRectTransform.localEulerAngles = new Vector3(0, 0, x);
        }

        if (DoXScale)
        {
            float x = ScaleXCurve.Evaluate(t);
            x = Mathf.Lerp(FromXScale, ToXScale, x);
            // Each scale track keeps the other axes, so X and Y can run on separate curves.
            ThisRectTransform.localScale = new Vector3(x, ThisRectTransform.localScale.y, ThisRectTransform.localScale.z);
        }

        if (DoYScale)
        {
            float x = ScaleYCurve.Evaluate(t);
            x = Mathf.Lerp(FromYScale, ToYScale, x);
            ThisRectTransform.localScale = new Vector3(ThisRectTransform.localScale.x, x, ThisRectTransform.localScale.z);
        }

        if (DoColor)
        {
            float x = ColorCurve.Evaluate(t);
            ThisImage.color = Vector4.Lerp(FromColor, ToColor, x);
        }
    }

    private void doDelay()
    {
        // Uses the same clock as playback, so IgnoreTimeScale also applies to the start delay.
        _delayTimer += getDeltaTime();

        if (_delayTimer > DelayDuration)
        {
            _isDoingDelay = false;
            _isPostDelay = true;
        }
    }

    private void doLoopDelay()
    {
        // Always uses scaled time, unlike the start delay, so the loop delay halts while
        // Time.timeScale is 0.
        _loopDelayTimer += Time.deltaTime;

        if (_loopDelayTimer > LoopDelayDuration)
        {
            _isLoopDelay = false;

            BeginAnimation();
        }
    }

    private float getDeltaTime()
    {
        if (IgnoreTimeScale)
        {
            return Time.unscaledDeltaTime;
        }
        else
        {
            return Time.deltaTime;
        }
    }

    public void EndAnimaition()
    {
        // Jumps to the end pose without changing _isPlaying, so a forward-playing instance passes
        // the end on its next frame and goes through endAnimation. The jump repeats down the
        // complete list.
        _animationTimer = AnimationDuration;
        doAnimation();

        foreach (UIAnimation animiaition in AnimationsOnComplete)
        {
            animiaition.EndAnimaition();
        }
    }
}
