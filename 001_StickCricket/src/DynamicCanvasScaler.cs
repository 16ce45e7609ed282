/*
 * Once, on Awake, picks a CanvasScaler match mode from the screen aspect. On screens wider than
 * 16:9, it also narrows the anchors of a child named Screens to a centred 16:9 band.
 */
using UnityEngine;

public class DynamicCanvasScaler : MonoBehaviour
{
    public UnityEngine.UI.CanvasScaler thisCanvasScaler;
    private float currentAspect;

    private void Awake()
    {
        currentAspect = (float)Screen.width / (float)Screen.height;
        UpdateScaler();
    }

    void UpdateScaler()
    {
        float screenSafeAspect = 16f / 9;

        if (currentAspect > screenSafeAspect)
        {
            thisCanvasScaler.matchWidthOrHeight = 1;

            // On a 2340x1080 screen the aspect is about 2.167, so xOffset is 1 - 1.778 / 2.167 ≈
            // 0.18 and the band is about 1920 pixels wide, starting 210 pixels in.
            float xOffset = 1 - screenSafeAspect / currentAspect;

            ApplySafeArea(new Rect(Screen.width * (xOffset / 2), 0, Screen.width * (1 - xOffset), Screen.height));


        }
        else if (currentAspect <= screenSafeAspect)
        {
            thisCanvasScaler.matchWidthOrHeight = 0;

            ApplySafeArea(new Rect(0,0, Screen.width,Screen.height));
        }

    }

    private void ApplySafeArea(Rect r)
    {
        Vector2 anchorMin = r.position;
        Vector2 anchorMax = r.position + r.size;
        anchorMin.x /= Screen.width;
        anchorMin.y /= Screen.height;
        anchorMax.x /= Screen.width;
        anchorMax.y /= Screen.height;


        // Nothing is changed when there is no child named Screens.
        Transform holdingTransform = this.gameObject.transform.Find("Screens");
        if (holdingTransform != null)
        {
            RectTransform safeArea = holdingTransform.GetComponent<RectTransform>();
            safeArea.anchorMin = anchorMin;
            safeArea.anchorMax = anchorMax;
        }
    }



}
