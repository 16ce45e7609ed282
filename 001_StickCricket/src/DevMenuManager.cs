using StickCricket.Logic.Core;
using StickCricket.Logic.DevOptions;
using UnityEngine;

public class DevMenuManager : MonoBehaviour
{
    private DevFrontEndMenu _devFrontEndMenu;
    private DevGameMenu _devGameMenu;

    private bool _drawMenu;

    private void Start()
    {
        _devFrontEndMenu = GetComponent<DevFrontEndMenu>();
        _devGameMenu = GetComponent<DevGameMenu>();
    }
}
