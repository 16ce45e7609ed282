/*
 * Draws a single column of developer buttons during a match that end the game or round, force the
 * batting score, or skip onboarding. index counts the rows drawn so far and sets each button's top
 * edge.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.DevOptions;
using UnityEngine;

public class DevGameMenu : MonoBehaviour
{
    private Vector2 _buttonSize;
    private float _xOffset;
    private float _yOffset;
    private float _ySeperation;
    
    // Start is called before the first frame update
    void Start()
    {
        // On a 1080-high screen, rows are 129.6 apart and 108 high; the Y offset comes from the
        // width, as in the front-end menu.
        _ySeperation = Screen.height/10*1.2f;
        _buttonSize.x = Screen.width/6;
        _buttonSize.y = Screen.height/10;
        _xOffset = Screen.width/20;
        _yOffset = Screen.width/20;
    }

    public void DrawDev()
    {
        GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));

        //Background
        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);

        int index = 0;
        
        if (GUI.Button(new Rect(_xOffset, _ySeperation*index+_yOffset, _buttonSize.x, _buttonSize.y), "Win Game"))
            GameDevOptionsLogic.WinGame();
        index++;
        
        if (GUI.Button(new Rect(_xOffset, _ySeperation*index+_yOffset, _buttonSize.x, _buttonSize.y), "Lose Game"))
            GameDevOptionsLogic.LoseGame();
        index++;
        
        if (GUI.Button(new Rect(_xOffset, _ySeperation*index+_yOffset, _buttonSize.x, _buttonSize.y), "Win Round"))
            GameDevOptionsLogic.WinRound();
        index++;

        
        // The label shows the current flag, and each click flips it.
        string autoHitText = "Auto Hit Enabled : " + StickCricket.Logic.Game.Batting.BattingDevTools.IsForcedScoreEnabled;
        if (GUI.Button(new Rect(_xOffset, _ySeperation*index+_yOffset, _buttonSize.x, _buttonSize.y), autoHitText))
            StickCricket.Logic.Game.Batting.BattingDevTools.IsForcedScoreEnabled = !StickCricket.Logic.Game.Batting.BattingDevTools.IsForcedScoreEnabled;
        index++;
        
        // These two buttons set ForcedDevScore without touching IsForcedScoreEnabled.
        if (GUI.Button(new Rect(_xOffset, _ySeperation*index+_yOffset, _buttonSize.x, _buttonSize.y), "Auto-Hit 4"))
            StickCricket.Logic.Game.Batting.BattingDevTools.ForcedDevScore = 4;
        index++;
        
        if (GUI.Button(new Rect(_xOffset, _ySeperation*index+_yOffset, _buttonSize.x, _buttonSize.y), "Auto-Hit 6"))
            StickCricket.Logic.Game.Batting.BattingDevTools.ForcedDevScore = 6;
        index++;
        
        // The skip button is drawn only while the onboarding game tutorial is incomplete, and
        // index advances only then, so the rows stay packed.
        if (!Globals.PlayerData.GetDataModel<StickCricket.Logic.Data.OnBoardingDataModel>().IsOnBoardingGameTutorialComplete())
        {
            if (GUI.Button(new Rect(_xOffset, _ySeperation * index + _yOffset, _buttonSize.x, _buttonSize.y), "Skip On Boarding"))
                GameDevOptionsLogic.SkipOnBoarding();
            index++;
        }
        
        
        GUI.EndGroup();
    }
}
