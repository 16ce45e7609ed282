/*
 * Exposes the stadium's camera setups through a static Instance and hands the choice of camera for
 * a hit to the stadium camera data.
 */
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Camera;
using Tech.General;
using UnityEngine;

public class StadiumEnvironmentReferences : MonoBehaviour
{
    public CameraBehaviourSetup BowlerSelectCameraSetup;
    
    [Space]
    
    public CameraBehaviourSetup introCamera;

    [Space] 
    
    public StadiumCameraData cameraDataSetup;

    [Space]
    
    public CameraBehaviourSetup victoryCamera;
    public CameraBehaviourSetup VictoryLoserCamera;
    
    /// <summary>
    /// Set in Awake, so it is null until then; a later instance's Awake replaces it.
    /// </summary>
    public static StadiumEnvironmentReferences Instance;
    
    void Awake()
    {
        Instance = this;
    }

    public CameraBehaviourSetup GetStadiumCameraForHitZone(BattingHitZone hitZone, float ballTiming)
    {
        Log.Info("Get stadium camera for " + ballTiming, true);
        // Only logs the timing; the choice itself comes from cameraDataSetup.
        return cameraDataSetup.SelectCamera(hitZone, ballTiming);
    }
}
