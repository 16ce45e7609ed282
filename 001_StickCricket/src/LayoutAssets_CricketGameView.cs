/*
 * Resolves the animated objects and the camera of the cricket match view. Each class takes a root
 * GameObject, looks up fixed child paths in its constructor and caches the components found. The
 * batter, hit ball, bowler and camera wrappers are independent and share no state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using StickCricket;


[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class BatterObjLayout
{
    public BatterObjLayout(GameObject layoutGameObject)
    {
        // The Animator and both renderers come from the Sticky_Batsman subtree. The bat renderer's
        // path runs through the rig's bat bone, so that renderer moves with the bone.
        _stickyBatterAnimator = layoutGameObject.transform.Find("Sticky_Batsman").GetComponent<UnityEngine.Animator>();
		_batterSkinnedMeshRenderer = layoutGameObject.transform.Find("Sticky_Batsman/Combined Mesh/Mesh (Material 0)").GetComponent<UnityEngine.SkinnedMeshRenderer>();
		_batterBatMeshRenderer = layoutGameObject.transform.Find("Sticky_Batsman/Character_Sticky/BatParent/CATRig_BatBone/Bat/bat").GetComponent<UnityEngine.MeshRenderer>();
		_flashparticleParticlesystem = layoutGameObject.transform.Find("FlashParticle").GetComponent<UnityEngine.ParticleSystem>();
{				var ShotTrailParent_trans = layoutGameObject.transform.Find("Sticky_Batsman/Character_Sticky/BatParent/CATRig_BatBone/Bat/bat");
				if (ShotTrailParent_trans != null)
				{
					ShotTrailParent = ShotTrailParent_trans.gameObject;
				}}

    }

    public UnityEngine.Animator _stickyBatterAnimator { get; private set; }
    public UnityEngine.SkinnedMeshRenderer _batterSkinnedMeshRenderer { get; private set; }
    public UnityEngine.MeshRenderer _batterBatMeshRenderer { get; private set; }
    public UnityEngine.ParticleSystem _flashparticleParticlesystem { get; private set; }
    public UnityEngine.GameObject ShotTrailParent { get; private set; }
}

[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class HitBallObjLayout
{
    public HitBallObjLayout(GameObject layoutGameObject)
    {
        _hitballobjRigidbody = layoutGameObject.transform.Find("").GetComponent<UnityEngine.Rigidbody>();
		// Both components are cached once. The trail renderer sits on the Cricket Ball child under
		// Physics.
		_cricketballTrailrenderer = layoutGameObject.transform.Find("Physics/Cricket Ball").GetComponent<UnityEngine.TrailRenderer>();

    }

    public UnityEngine.Rigidbody _hitballobjRigidbody { get; private set; }
    public UnityEngine.TrailRenderer _cricketballTrailrenderer { get; private set; }
}

internal class BowlerObjLayout
{
    public BowlerObjLayout(GameObject layoutGameObject)
    {
        _bowlerObjAnimator = layoutGameObject.transform.Find("Sticky_Bowler").GetComponent<UnityEngine.Animator>();
		// The ball is reached through the bowler rig's right-arm chain down to the palm, so it
		// moves with the hand. .gameObject is taken directly, without GetComponent, and throws if
		// any part of the path is missing.
		_ballGameobject = layoutGameObject.transform.Find("Sticky_Bowler/CATRigPelvis001/CATRigSpine1/CATRigSpine2/CATRigSpine3/CATRigShoulder/CATRigRArmCollarbone/CATRigRArm1/CATRigRArm21/CATRigRArm22/CATRigRArmPalm/Ball").gameObject;

    }

    public UnityEngine.Animator _bowlerObjAnimator { get; private set; }
    public UnityEngine.GameObject _ballGameobject { get; private set; }
}

internal class GameCameraLayout
{
    public GameCameraLayout(GameObject layoutGameObject)
    {
        _gamecameraCamera = layoutGameObject.transform.Find("").GetComponent<UnityEngine.Camera>();

    }

    /// <summary>
    /// Holds the Camera component cached by the constructor's single lookup; this class exposes
    /// nothing else.
    /// </summary>
    public UnityEngine.Camera _gamecameraCamera { get; private set; }
}
