/*
 * Draws a toggle button in the top-left corner. While the toggle is on, it shows the game dev menu
 * during a GameSection and the front-end menu otherwise.
 */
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

    private void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, Screen.width / 10, Screen.height / 20), "Dev Menu"))
            _drawMenu = !_drawMenu;

        if (_drawMenu)
        {
            // With no SectionController the test is false, so the front-end menu is drawn.
            if (Globals.SectionController?.CurrentSection is StickCricket.Logic.Sections.GameSection)
                _devGameMenu.DrawDev();
            else
                _devFrontEndMenu.DrawDev();
        }
    }
}
