/*
 * Routes per-ball stadium events to the stumps and scoring effects through a static Instance. The
 * boundaryHit flag ties the calls together: TurnStarted clears it, BoundaryHit sets it and
 * GroundHit passes it on. As a result, the bounce ripple shows only when BoundaryHit came earlier
 * in the same turn.
 */
using System.Collections;
using System.Collections.Generic;
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Scoring;
using StickCricket.View.Game;
using Tech.General;
using UnityEngine;

public class StadiumSceneReferences : MonoBehaviour
{
    public StumpsBowledEffect stumpsEffect;
    public StadiumScoringEffects scoringEffects;
    public GameObject victoryEffectsObj;

    public Transform RunnerUpBatterLocation;

    public static StadiumSceneReferences Instance;

    private bool boundaryHit;
    
    
    private void Awake()
    {
        Instance = this;
        // Victory effects start hidden until DoVictoryEffects turns them on.
        victoryEffectsObj.SetActive(false);
    }

    public void TurnStarted()
    {
        stumpsEffect.ResetStumps();
        boundaryHit = false;
    }
    
    public void BallHit(float timingOffset, BattingAction hitAction, float hitForce)
    {
        scoringEffects.PlayerHitEffect(timingOffset, hitAction, hitForce);
    }

    public void BatterDismissal(float delayToStumpsTime)
    {
        // The stumps fall after the given delay in seconds, not at once; the coroutine stops if
        // this object is deactivated before then.
        StartCoroutine(DismissOnDelay(delayToStumpsTime));
    }
    
    private IEnumerator DismissOnDelay(float delayToStumpsTime)
    {
        yield return new WaitForSeconds(delayToStumpsTime);
        
        stumpsEffect.BowlStumps();
        scoringEffects.PlayerOutEffect();
    }

    public void GroundHit(Vector3 bouncePosition)
    {
        scoringEffects.BallHitsGroundEffect(true, boundaryHit, bouncePosition);
    }

    public void BoundaryHit(ScoreType scoreResult)
    {
        boundaryHit = true;
        scoringEffects.BoundaryEffect(scoreResult);
    }

    public void BallResult(int scoreResult)
    {
        Log.Info("Ball result " + scoreResult, true);
        
        // Four or more plays the score effect, which resets itself later. For example, 6 plays the
        // six effect, while 2 restores defaults at once.
        if(scoreResult >= 4)
            scoringEffects.ScoreEffect(scoreResult);
        else
            scoringEffects.SetDefaults();
    }

    public void DoVictoryEffects()
    {
        victoryEffectsObj.SetActive(true);
        scoringEffects.DoVictoryCrowd();
    }
}
