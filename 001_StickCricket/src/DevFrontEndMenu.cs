/*
 * Draws an immediate-mode grid of developer buttons for the front end, each calling a dev helper
 * that changes currencies, trophies, cards, login, notifications, ads, purchases, server choice or
 * gacha state. Start sizes the grid from the screen once, DrawDev is called on each GUI pass by
 * the menu manager, and getRect turns a column and row into a cell. A button acts only on the GUI
 * pass in which it is clicked.
 */
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.DevOptions;
using UnityEngine;

public class DevFrontEndMenu : MonoBehaviour
{
    private Vector2 _buttonSize;
    private float _xSeperation;
    private float _ySeperation;
    private float _xOffset;
    private float _yOffset;

    /// <summary>
    /// Amount used by Add Soft and Add Hard; nothing in this class changes it.
    /// </summary>
    private float _sliderValue = 10_000;

    private void Start()
    {
        
        // Integer division happens before the 1.2 factor. On a 1920x1080 screen, buttons are
        // 480x108 and cells are 576 by 129.6 apart, leaving a 20% gap. The Y offset is also taken
        // from the width, so it is 96.
        _xSeperation = Screen.width/4*1.2f;
        _ySeperation = Screen.height/10*1.2f;
        _buttonSize.x = Screen.width/4;
        _buttonSize.y = Screen.height/10;
        _xOffset = Screen.width/10;
        _yOffset = Screen.width/20;
    }

    public void DrawDev()
    {
        GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));

        //Background
        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);

        int row = 0;
        int column = 0;

        GUILayout.BeginHorizontal("Box");

        // Buttons are placed by explicit rectangles, so row and column decide their position and
        // the horizontal layout groups do not move them.
        if (GUI.Button(getRect(column, row), "Add Soft"))
            FrontEndDevOptionsLogic.AddConsumable(ConsumableType.SoftCurrency, (int)_sliderValue);
        column++;

        if (GUI.Button(getRect(column, row), "Facebook Login"))
            FrontEndDevOptionsLogic.FacebookLogin();
        column++;
        
        if (GUI.Button(getRect(column, row), "Add Win Box"))
            Globals.GachasManager.GachaSlotManager.AddGacha(1);
        
        GUILayout.EndHorizontal();
        row++;
        column = 0;

        
        GUILayout.BeginHorizontal("Box");
        if (GUI.Button(getRect(column, row), "Add Trophies"))
            FrontEndDevOptionsLogic.AddConsumable(ConsumableType.Trophies, 29);
        column++;

        if (GUI.Button(getRect(column, row), "Facebook LogOut"))
            FrontEndDevOptionsLogic.LogOut();
        column++;
        
        if (GUI.Button(getRect(column, row), "Unlock all cards"))
            FrontEndDevOptionsLogic.AddCardsToAll();


        GUILayout.EndHorizontal();
        row++;
        column = 0;
        
        GUILayout.BeginHorizontal("Box");
        if (GUI.Button(getRect(column, row), "Add Hard"))
            FrontEndDevOptionsLogic.AddConsumable(ConsumableType.HardCurrency, (int) _sliderValue);
        column++;

        if (GUI.Button(getRect(column, row), "Spend All Soft"))
            FrontEndDevOptionsLogic.SpendAllSoft();
        column++;
        
        if (GUI.Button(getRect(column, row), "+10 random card"))
            FrontEndDevOptionsLogic.AddToRandomCard();
        
        
        GUILayout.EndHorizontal();
        
        row++;
        column = 0;
        

        // Each click advances the server type by one and wraps from MAX back to EC2, so the button
        // cycles through the values in between.
        string networkString = "Server Type => " + FrontEndDevOptionsLogic.ServerType;
        if (GUI.Button(getRect(column, row), networkString))
        {
            FrontEndDevOptionsLogic.ServerType++;
            if (FrontEndDevOptionsLogic.ServerType == StickCricket.Logic.Networking.Servers.ServerType.MAX)
            {
                FrontEndDevOptionsLogic.ServerType = StickCricket.Logic.Networking.Servers.ServerType.EC2;
            }
        }

        if (FrontEndDevOptionsLogic.ServerType == StickCricket.Logic.Networking.Servers.ServerType.Custom)
        {
            // The address field only appears while Custom is selected and sits one button width to
            // the right of the server button. What is typed is written straight to
            // ServerFactory.CustomServerIPAddress.
            var nextRect = getRect(column, row);
            nextRect.x += nextRect.width;

            
            GUIStyle style = new GUIStyle()
            {
                fontSize = 40,
                alignment = TextAnchor.MiddleCenter,
                normal = new GUIStyleState()
                {
                    textColor = Color.white
                }
            };

            StickCricket.Logic.Networking.Servers.ServerFactory.CustomServerIPAddress = GUI.TextField(nextRect, StickCricket.Logic.Networking.Servers.ServerFactory.CustomServerIPAddress, style);

        }
        column++;
        
        if (GUI.Button(getRect(column, row), "Show Rewarded Ad"))
            FrontEndDevOptionsLogic.ShowRewarded();
        
        column++;
        
        if (GUI.Button(getRect(column, row), "Get max cards"))
            FrontEndDevOptionsLogic.MaxAllCards();
        column = 0;

        row++;


        if (GUI.Button(getRect(column, row), "Cancel Notifications"))
            FrontEndDevOptionsLogic.CanncelAllNotification();
        
        column++;
        if (GUI.Button(getRect(column, row), "Test Purchase"))
            FrontEndDevOptionsLogic.TestPurchase();
        
        column++;
        if (GUI.Button(getRect(column, row), "Add gacha Runs"))
            Globals.GachasManager.RunsGachaManager.AddRuns(100);


        row++;
        column = 0;
        
        if (GUI.Button(getRect(column, row), "Set Notification"))
            FrontEndDevOptionsLogic.SetNotification();

        column++;
        if (GUI.Button(getRect(column, row), "Spend All Hard"))
            FrontEndDevOptionsLogic.SpendAllHard();
        
        column++;
        if (GUI.Button(getRect(column, row), "Add stadium trophies"))
            FrontEndDevOptionsLogic.AddStadiumTrophies();

        column = 0;
        row++;

        column = 0;
        // Row 6 holds Set Trophies; its text field goes on the next row, shifted one button width
        // right, and edits FrontEndDevOptionsLogic.TrophiesString.
        if (GUI.Button(getRect(column, row), "Set Trophies"))
            FrontEndDevOptionsLogic.AdjustTrophies();
        row++;
        
        var nextRect1 = getRect(column, row);
        nextRect1.x += nextRect1.width;
            
        GUIStyle style1 = new GUIStyle()
        {
            fontSize = 40,
            alignment = TextAnchor.MiddleCenter,
            normal = new GUIStyleState()
            {
                textColor = Color.white
            }
        };

        FrontEndDevOptionsLogic.TrophiesString = GUI.TextField(nextRect1, FrontEndDevOptionsLogic.TrophiesString, style1);
        
        row++;

        GUI.EndGroup();
    }

    /// <summary>
    /// Maps a column and row to a cell. With the 1920x1080 sizes above, getRect(2, 1) gives x = 576
    /// * 2 + 192 = 1344 and y = 129.6 + 96 = 225.6, with a size of 480x108.
    /// </summary>
    Rect getRect(int buttonX, int buttonsY)
    {
        return new Rect(_xSeperation * buttonX + _xOffset, _ySeperation * buttonsY + _yOffset, _buttonSize.x, _buttonSize.y);
    }
}
