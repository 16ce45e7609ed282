/*
 * Reports the screen's pixels per inch. On Android it asks the platform's DisplayMetrics for xdpi
 * and ydpi through JNI; on every other platform it returns Unity's Screen.dpi.
 */
using UnityEngine;

namespace StickCricket.View.DeviceCapabilities
{
  public static class DeviceInfo
  {
    public static float GetPPI()
    {
      return getPPI(Screen.width, Screen.height);
    }
    
    private static float getPPI(float width, float height) 
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        // The using block disposes the UnityPlayer class handle once the result has been computed.
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
          AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
          AndroidJavaObject metrics = new AndroidJavaObject("android.util.DisplayMetrics");

          currentActivity.Call<AndroidJavaObject>("getWindowManager").Call<AndroidJavaObject>("getDefaultDisplay").Call("getMetrics", metrics);

          float x = metrics.Get<float>("xdpi");
          float y = metrics.Get<float>("ydpi");

          // Physical width and height in inches, then the physical diagonal. Dividing the pixel
          // diagonal by it gives PPI. For example, 1080x1920 at 400 dpi is 2.7 by 4.8 inches, a
          // diagonal of about 5.51 inches; the pixel diagonal is about 2203, giving about 400.
          float xScreenSize = (float)Screen.width / x;
          float yScreenSize = (float)Screen.height / y;
          float sizeScreenSize = Mathf.Sqrt((xScreenSize * xScreenSize) + (yScreenSize * yScreenSize));

          float reqSize = Mathf.Sqrt((width * width) + (height * height));
          float result = reqSize / sizeScreenSize;
          return result;

        }
      }

      return Screen.dpi;
    }
  }
}
