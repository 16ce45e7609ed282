/*
 * Drives the match camera after a ball is hit. BeginFollowBallObject shakes the camera, then after
 * 0.5 s swaps to a stadium camera chosen for the hit zone and timing. That swap, or
 * SwapToCameraBehaviour, stores a CameraBehaviourSetup and starts followObjTimer.
 * DoCameraLateUpdate then animates from these each frame through UpdateCamera, using the timer's
 * elapsed time for moves, rotations, look-at catch-up and zoom. BoundaryHit can switch off ball
 * tracking after a delay and raises CameraStoppedTracking. StadiumCameraData makes a weighted
 * random pick among the setups that match, and CameraShakeEffect is a short-lived jitter that
 * removes itself.
 */
using StickCricket.Logic.Utility;
using System;
using System.Collections.Generic;
using StickCricket.Logic;
using StickCricket.Logic.Game.Bowling;
using StickCricket.Logic.Game.Data;
using Tech.Flow;
using UnityEngine;

namespace StickCricket.Logic.Game.Camera
{
    public class GameCameraController : Transient
    {
        
        private View.IPhysical CameraPhysical;
        private Transform TargetLookAtObj;
        private Timer followObjTimer;
        /// <summary>
        /// The start transform and field of view are captured in SetupCamera, and ResetCamera
        /// restores them between balls.
        /// </summary>
        private Vector3 _cameraStartPos;
        private Vector3 _cameraStartEul;
        private float _cameraStartFOV;
        public CameraBehaviourSetup currentBehaviourSetup;

        private bool doLookAt;
        public bool CameraFollowingBall = false;

        public event Action CameraStoppedTracking;

        public GameCameraController(View.IPhysical camPhysical) : base("Game Camera")
        {
            CameraPhysical = camPhysical;
        }

        public void SetupCamera()
        {
            CameraPhysical.Instantiate();
            _cameraStartPos = CameraPhysical.GameObject.transform.position;
            _cameraStartEul = CameraPhysical.GameObject.transform.eulerAngles;
            _cameraStartFOV = CameraPhysical.GameObject.GetComponent<UnityEngine.Camera>().fieldOfView;
            currentBehaviourSetup = null;
        }

        public void ResetCamera()
        {
            CameraPhysical.GameObject.transform.position = _cameraStartPos;
            CameraPhysical.GameObject.transform.eulerAngles = _cameraStartEul;
            CameraPhysical.GameObject.GetComponent<UnityEngine.Camera>().fieldOfView = _cameraStartFOV;
            // The follow timer is deleted but the reference is kept. Clearing
            // currentBehaviourSetup is what stops later UpdateCamera calls from moving the camera.
            if(followObjTimer != null)
            {
                followObjTimer.Delete();                
            }
            currentBehaviourSetup = null;
            CameraFollowingBall = false;
        }
        
        public void BeginFollowBallObject(Transform ballObj, Batting.BattingHitZone hitZone, float ballTiming)
        {
            // The shake effect manages itself. It is not stored, because it deletes itself when
            // its own 0.25 s timer ends.
            new CameraShakeEffect(CameraPhysical.GameObject.transform);
            // The 0.5 s delay lets the shake finish before the camera jumps to the stadium view.
            Timer t = NewTimerInSeconds(0.5f, "Ball Hit Delay Timer");
            t.Elapsed += (elapsedTimer) => SwapToStadiumCamera(ballObj, hitZone, ballTiming);
        }

        private void SwapToStadiumCamera(Transform ballObj, Batting.BattingHitZone hitZone, float ballTiming)
        {
            currentBehaviourSetup = StadiumEnvironmentReferences.Instance.GetStadiumCameraForHitZone(hitZone, ballTiming);
            this.CameraPhysical.GameObject.transform.eulerAngles = currentBehaviourSetup.cameraRef.transform.eulerAngles;
            this.CameraPhysical.GameObject.GetComponent<UnityEngine.Camera>().fieldOfView = currentBehaviourSetup.fieldOfView;
            // With doAniMove the camera is placed at cameraStartPos, and UpdateCamera then moves
            // it towards cameraEndPos. Without it, the camera is fixed at the reference camera's
            // position.
            if (!currentBehaviourSetup.doAniMove)
            {
                this.CameraPhysical.GameObject.transform.position = currentBehaviourSetup.cameraRef.transform.position;
            }
            else
            {
                this.CameraPhysical.GameObject.transform.position = currentBehaviourSetup.cameraStartPos;
            }
            // The same choice applies to rotation: start at cameraStartEul and animate with
            // doAniRotate, or copy the reference rotation if it is off.
            if (!currentBehaviourSetup.doAniRotate)
            {
                this.CameraPhysical.GameObject.transform.eulerAngles = currentBehaviourSetup.cameraRef.transform.eulerAngles;
            }
            else
            {
                this.CameraPhysical.GameObject.transform.eulerAngles = currentBehaviourSetup.cameraStartEul;
            }
            
            TargetLookAtObj = ballObj;
            doLookAt = currentBehaviourSetup.doLookAt;
            // UpdateCamera measures all animation progress from this timer, so it must exist
            // before currentBehaviourSetup is read in a later frame.
            followObjTimer = NewTimerInSeconds(DefaultStadiumCameraTime, "Ball Follow Timer");
            CameraFollowingBall = true;
        }

        private const float DefaultStadiumCameraTime = 5.0f;
        
        public void SwapToCameraBehaviour(CameraBehaviourSetup camBehaviourSetup, float cameraTime)
        {
            // Any running follow timer is deleted first, so the new behaviour's animation starts
            // from elapsed time zero on a fresh timer.
            if(followObjTimer != null)
            {
                followObjTimer.Delete();                
            }
            currentBehaviourSetup = camBehaviourSetup;
            this.CameraPhysical.GameObject.transform.eulerAngles = currentBehaviourSetup.cameraRef.transform.eulerAngles;
            this.CameraPhysical.GameObject.GetComponent<UnityEngine.Camera>().fieldOfView = currentBehaviourSetup.fieldOfView;
            if (!currentBehaviourSetup.doAniMove)
            {
                this.CameraPhysical.GameObject.transform.position = currentBehaviourSetup.cameraRef.transform.position;
            }
            else
            {
                this.CameraPhysical.GameObject.transform.position = currentBehaviourSetup.cameraStartPos;
            }
            if (!currentBehaviourSetup.doAniRotate)
            {
                this.CameraPhysical.GameObject.transform.eulerAngles = currentBehaviourSetup.cameraRef.transform.eulerAngles;
            }
            else
            {
                this.CameraPhysical.GameObject.transform.eulerAngles = currentBehaviourSetup.cameraStartEul;
            }
            doLookAt = currentBehaviourSetup.doLookAt;
            // Unlike SwapToStadiumCamera, this does not set TargetLookAtObj or
            // CameraFollowingBall. With doLookAt on, it relies on a target already set by an
            // earlier follow.
            followObjTimer = NewTimerInSeconds(cameraTime, "Ball Follow Timer");
        }

        public void UpdateCamera()
        {

            if (currentBehaviourSetup != null)
            {
                if (currentBehaviourSetup.doAniMove)
                {
                    // Progress is elapsed time divided by cameraAniTime, reshaped by the curve.
                    // Once elapsed time passes cameraAniTime, the result depends on how the curve
                    // evaluates inputs above 1.
                    float animateLerp = followObjTimer.ElapsedTimeInSeconds / currentBehaviourSetup.cameraAniTime;
                    animateLerp = currentBehaviourSetup.moveAniCurve.Evaluate(animateLerp);                    
                    CameraPhysical.GameObject.transform.position = Vector3.Lerp(currentBehaviourSetup.cameraStartPos, currentBehaviourSetup.cameraEndPos, animateLerp);
                }

                if (currentBehaviourSetup.doAniRotate)
                {
                    float animateLerp = (followObjTimer.ElapsedTimeInSeconds / currentBehaviourSetup.cameraAniTime);
                    animateLerp = currentBehaviourSetup.rotateAniCurve.Evaluate(animateLerp);
                    CameraPhysical.GameObject.transform.eulerAngles = Vector3.Lerp(currentBehaviourSetup.cameraStartEul, currentBehaviourSetup.cameraEndEul, animateLerp);
                }

                if (currentBehaviourSetup.doRotateAround)
                {
                    // Degrees for this frame are 360 × rotations × frame time ÷ total time. For
                    // example, 2 turns over 10 s at 0.02 s per frame gives 1.44° per frame.
                    float rotateAmount = (360.0f * currentBehaviourSetup.totalRotateAroundRotations * Time.deltaTime) / currentBehaviourSetup.rotateAroundTime;
                    CameraPhysical.GameObject.transform.RotateAround(currentBehaviourSetup.rotateAroundPos, Vector3.up, rotateAmount);
                    if(currentBehaviourSetup.doRotateAroundLookAt)
                    {
                        CameraPhysical.GameObject.transform.LookAt(currentBehaviourSetup.rotateAroundLookAtPos);
                    }
                }

                if (doLookAt)
                {
                    Vector3 targetLookAtPos = TargetLookAtObj.position;

                    // During the catch-up period, the look-at point blends from a spot 100 units
                    // ahead along the starting rotation towards the ball. The view therefore eases
                    // onto the ball instead of snapping to it.
                    if (followObjTimer.ElapsedTimeInSeconds < currentBehaviourSetup.timeToCatchUpToBallLookAt)
                    {
                        float catchUpAlpha = currentBehaviourSetup.catchUpCurve.Evaluate(followObjTimer.ElapsedTimeInSeconds / currentBehaviourSetup.timeToCatchUpToBallLookAt);
                        Vector3 newOffsetPos = (Quaternion.Euler(currentBehaviourSetup.cameraStartEul) * (Vector3.forward * 100.0f)) + currentBehaviourSetup.cameraStartPos;
                        targetLookAtPos = Vector3.Lerp(newOffsetPos, targetLookAtPos, catchUpAlpha);
                    }

                    CameraPhysical.GameObject.transform.LookAt(targetLookAtPos);

                    if(currentBehaviourSetup.doZoom)
                    {
                        float distToTarget = Vector3.Distance(CameraPhysical.GameObject.transform.position, TargetLookAtObj.position);
                        // The field of view is scaled by the distance to the ball. At
                        // distanceForMaxFOV it is maxZoomFOV, and at distanceForMinFOV it is
                        // minZoomFOV. For example, with the two distances at 10 and 50 and the
                        // ball 30 away, distLerp is 0.5 and the FOV is halfway between the two.
                        // Values outside that range are clamped.
                        float distFromMinForBothRange = distToTarget - currentBehaviourSetup.distanceForMaxFOV;
                        float distRange = currentBehaviourSetup.distanceForMinFOV - currentBehaviourSetup.distanceForMaxFOV;
                        float distLerp = distFromMinForBothRange/distRange;
                        distLerp = Mathf.Clamp(distLerp, 0.0f, 1.0f);
                        float fieldOfView = Mathf.Lerp(currentBehaviourSetup.maxZoomFOV, currentBehaviourSetup.minZoomFOV, distLerp);
                        CameraPhysical.GameObject.GetComponent<UnityEngine.Camera>().fieldOfView = fieldOfView;
                    }
                }
            }
        }

        public void DoCameraLateUpdate()
        {
            // UpdateCamera reads followObjTimer without checking it, so this check keeps it from
            // running before the first swap.
            if (followObjTimer != null)
            {
                UpdateCamera();
            }
        }

        public void BoundaryHit()
        {
            // Needs currentBehaviourSetup to be set, which means a swap must already have
            // happened.
            if (currentBehaviourSetup.stopLookAtOnBoundary)
            {
                Timer t = NewTimerInSeconds(currentBehaviourSetup.stopLookAtDelayTimer, "Stop Look At Delay Timer");
                // Tracking stops only when the delay timer is deleted, not at the moment the
                // boundary is hit.
                t.Deleted += (deletedTimer) =>
                {
                    doLookAt = false;                    
                    if(CameraStoppedTracking != null)
                    {
                        CameraStoppedTracking();
                    }
                };                
            }
        }
    }

    [Serializable]
    public class StadiumCameraData
    {
        public StadiumCameraSelectionData[] cameraSelections;

        public CameraBehaviourSetup fallbackCamera;

        /// <summary>
        /// Picks a setup at random among those matching the zone and timing, weighted by
        /// selectionOdds. For example, with odds 3 and 1 the total is 4, and the integer range 0–3
        /// means picks 0–2 return the first setup and 3 returns the second. If nothing matches, or
        /// every weight is zero, the total is 0, the loop does not return, and fallbackCamera is
        /// used.
        /// </summary>
        public CameraBehaviourSetup SelectCamera(Batting.BattingHitZone hitZone, float ballTiming)
        {
            List<StadiumCameraSelectionData> validBehaviours = new List<StadiumCameraSelectionData>();
            for (int i = 0; i < cameraSelections.Length; i++)
            {
                if (cameraSelections[i].DoesCameraWorkForSettings(hitZone, ballTiming))
                {
                    validBehaviours.Add(cameraSelections[i]);
                }
            }

            int totalOdds = 0;
            for (int i = 0; i < validBehaviours.Count; i++)
            {
                totalOdds += validBehaviours[i].selectionOdds;
            }
            int pickedOdd = UnityEngine.Random.Range(0, totalOdds);
            int runningTotal = 0;
            for (int i = 0; i < validBehaviours.Count; i++)
            {
                runningTotal += validBehaviours[i].selectionOdds;
                if (pickedOdd < runningTotal)
                {
                    return validBehaviours[i].thisCameraSetup;
                }
            }
            return fallbackCamera;
        }
    }

    [Serializable]
    public class StadiumCameraSelectionData
    {
        public CameraBehaviourSetup thisCameraSetup;
        public Batting.BattingHitZone[] cameraStrikeZones;
        public Vector2[] timingMinMaxWindows;
        public int selectionOdds;

        /// <summary>
        /// Matches only when the hit zone is listed and the timing falls inside at least one
        /// window. Each window is inclusive at both ends, with x as the minimum and y as the
        /// maximum, so the window (0.2, 0.6) accepts 0.6. An empty array of either kind never
        /// matches.
        /// </summary>
        public bool DoesCameraWorkForSettings(Batting.BattingHitZone hitZone, float timing)
        {
            bool matchingHitZone = false;
            for (int i = 0; i < cameraStrikeZones.Length; i++)
            {
                if (cameraStrikeZones[i] == hitZone)
                {
                    matchingHitZone = true;
                    break;
                }
            }

            bool matchingTimeWindow = false;
            for (int i = 0; i < timingMinMaxWindows.Length; i++)
            {
                if (timingMinMaxWindows[i].x <= timing && timingMinMaxWindows[i].y >= timing)
                {
                    matchingTimeWindow = true;
                    break;
                }
            }
            if (matchingTimeWindow && matchingHitZone)
            {
                return true;
            }

            return false;
        }
    }

    public class CameraShakeEffect : Transient
    {
        private Transform cameraTransform;
        /// <summary>
        /// The position at construction is the centre of the jitter and is put back when the effect
        /// ends.
        /// </summary>
        private Vector3 startPos;

        public float screenShakeScale = 0.1f;

        public CameraShakeEffect(Transform camTransform) : base("Transient")
        {
            cameraTransform = camTransform;
            startPos = cameraTransform.position;
            // The timer is added as a dependant of this effect. Its Tick moves the camera each
            // update, and its Deleted event restores the position and deletes the effect.
            var timer = this.AddDependant(NewTimerInSeconds(0.25f, "Cam Shake Timer"));
            timer.Tick += this.ShakeCamera;
            timer.Deleted += (t) => this.EndShakeEffect();
        }

        private void ShakeCamera()
        {
            // Only X and Y are jittered, each by up to screenShakeScale either way, so the camera
            // never moves closer to or further from the scene.
            cameraTransform.position = startPos + 
                new Vector3(UnityEngine.Random.Range(-screenShakeScale, screenShakeScale),
                    UnityEngine.Random.Range(-screenShakeScale, screenShakeScale), 
                    0.0f);
        }

        private void EndShakeEffect()
        {
            cameraTransform.position = startPos;
            Delete();
        }
    }
}
