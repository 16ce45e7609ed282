/*
 * Each LateUpdate, moves this object onto a followed object, optionally pinning its height and its
 * starting rotation, and scaling it by how high the followed object is above lockedYPos.
 */
using UnityEngine;

public class SimpleShadowCardFollow : MonoBehaviour
{
    public GameObject followObj;

    public bool doLockY;

    public float lockedYPos;

    public bool doLockRotation;

    public bool doScale;

    private Vector3 startRotation;

    private float objectYHeight;
    private float scale;
    private Vector3 scale3;
    public float minScale = 1;
    public float maxScale = 2;
    public float maxHeight = 10;

    // Start is called before the first frame update
    void Start()
    {
        startRotation = this.transform.eulerAngles;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (doLockRotation)
        {
            this.transform.eulerAngles = startRotation;
        }
        Vector3 movePos = followObj.transform.position;
        if (doLockY)
        {
            movePos.y = lockedYPos;
        }

        this.transform.position = movePos;

        if (doScale)
        {
            // With the default values and lockedYPos 0, an object at height 5 gives 5 / 10 = 0.5
            // and a scale of 1.5; heights outside 0 to maxHeight are clamped. lockedYPos is used
            // here even when doLockY is off.
            objectYHeight = Mathf.Clamp01((followObj.transform.position.y - lockedYPos) / maxHeight);
            scale = minScale + (maxScale - minScale) * objectYHeight;
            scale3 = new Vector3(scale, scale, scale);
            transform.localScale = scale3;
        }
    }
}
