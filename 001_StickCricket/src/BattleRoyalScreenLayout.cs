/*
 * Holds a body object, a balls panel, a gameplay screen layout and a ball score layout.
 */
using UnityEngine;

public class BattleRoyalScreenLayout : MonoBehaviour
{
	public GameObject BodyGameobject;
	public GameObject BallspanelGameobject;
	public BaseGameplayScreenLayout BaseLayout;
	public GameplayBallScoreLayout BallScoreLayout;
}
