using StickCricket.View.Screens.Carousels;
using UnityEngine;

/// <summary>
/// Asset holding a carousel's display settings.
/// </summary>
public class CarouselSettingObject : ScriptableObject
{
    public CarouselDisplaySettings Data;

    public CarouselDisplaySettings GetData()
    {
        return Data;
    }
}
