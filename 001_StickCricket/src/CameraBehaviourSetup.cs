/*
 * Holds the inspector-set parameters for one camera shot. These cover zoom (a field-of-view range
 * mapped to a distance range), look-at catch-up timing, animated moves and rotations between start
 * and end values, orbiting a point, and the base field of view. It only stores values and has no
 * logic.
 */
using System;
using Tech.General;
using UnityEngine;

public class CameraBehaviourSetup : MonoBehaviour
{
    public Camera cameraRef;

    [Header("Zoom settings")]
    public bool doZoom;
    public float minZoomFOV;
    public float maxZoomFOV;
    public float distanceForMinFOV;
    public float distanceForMaxFOV;

    [Header("Camera Animations")]
    public bool doLookAt;
    public float timeToCatchUpToBallLookAt;
    public AnimationCurve catchUpCurve;
    public bool stopLookAtOnBoundary;
    public float stopLookAtDelayTimer;

    [Space]
    
    public bool doAniMove;
    public float cameraAniTime;
    public Vector3 cameraStartPos;
    public Vector3 cameraEndPos;
    public AnimationCurve moveAniCurve;

    [Space] 
    
    public bool doAniRotate;
    public Vector3 cameraStartEul;
    public Vector3 cameraEndEul;
    public AnimationCurve rotateAniCurve;
    
    [Space]

    public bool doRotateAround;
    public Vector3 rotateAroundPos;
    public float rotateAroundTime;
    public float totalRotateAroundRotations;

    public bool doRotateAroundLookAt;
    public Vector3 rotateAroundLookAtPos;

    [Header("Follow up animation")]
    public CameraBehaviourSetup followUpCameraBehaviour;

    [Header("Camera settings")]
    [SerializeField] [Range(1,179)] public float fieldOfView = 60;
}
