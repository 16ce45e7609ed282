/*
 * Lets one camera behaviour setup be tried on its own. This component is the IPhysical that a
 * GameCameraController is built from; on Start it sets up the camera and swaps to the chosen
 * setup, then the camera is updated every frame.
 */
using StickCricket.Logic.Game.Camera;
using UnityEngine;
using StickCricket.Logic.View;

public class CameraTestTool : MonoBehaviour, IPhysical
{
    public CameraBehaviourSetup setupToRun;

    private GameCameraController camController;

    public GameObject GameObject
    {
        get
        {
            return this.gameObject;
        }
    }

    public Vector3 WorldPosition
    {
        get
        {
            return this.gameObject.transform.position;
        }
        set
        {
            this.gameObject.transform.position = value;
        }
    }

    public void Instantiate()
    {

    }

    public void SetActive(bool active)
    {
        
    }

    private void Start()
    {
        camController = new GameCameraController(this);
        camController.SetupCamera();

        camController.SwapToCameraBehaviour(setupToRun, 1000);
        
    }

    private void Update()
    {
        camController.UpdateCamera();
    }
}
