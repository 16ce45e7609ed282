/*
 * Drives the stadium's reactions to play by writing shader properties on the LED board, boundary
 * rope, crowd and six-bounce ripple materials, and by starting particle systems. Some public calls
 * start a coroutine that later calls SetDefaults, which stops particles, dims the rope, shows the
 * default LED setup, hides the ripple and eases the crowd back. Crowd, LED and ripple changes
 * animate over frames in coroutines, several of which can run at once.
 */
using System.Collections;
using System.Collections.Generic;
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Scoring;
using StickCricket.View.Game;
using UnityEngine;

public class StadiumScoringEffects : MonoBehaviour
{
    public MeshRenderer ledMeshRenderer;
    public MeshRenderer boundaryRopeMeshRenderer;
    public MeshRenderer[] crowdMeshRenderer;
    
    [Header("Ball Bounce Effects")]
    public GameObject playerNormalBounceEffect;
    public MeshRenderer playerSixBounceEffect;
    public GameObject opponentBounceEffect;
    
    [Header("Default effects")]
    public float defaultCrowdAmplitudeValue;
    public StadiumEffectLEDSetup defaultLEDEffects;

    [Header("Lower score effects")]
    public float normalEffectDuration;
    public StadiumEffectLEDSetup oneLEDEffects;
    public StadiumEffectLEDSetup twoLEDEffects;
    public StadiumEffectLEDSetup threeLEDEffects;
    
    [Header("Four effects")]
    public Color fourEffectColour;
    public float fourEffectDuration;
    public ParticleSystem[] fourPFX;
    public float fourCrowdAmplitudeValue;
    public StadiumEffectLEDSetup fourLEDEffects;


    [Header("Six Effects")]
    public Color sixEffectColour;
    public float sixEffectDuration;
    public float sixRippleDuration;
    public ParticleSystem[] sixPFX;
    public float sixCrowdAmplitudeValue;
    public StadiumEffectLEDSetup sixLEDEffects;


    [Header("Out Effects")]
    public float wicketCrowdAmplitudeValue;
    public StadiumEffectLEDSetup outLEDEffects;
    
    [Header("Victory Effects")]
    public float VictoryCrowdAmplitudeValue;
    void Awake()
    {
        SetDefaults();
    }

    public void SetDefaults()
    {
        for (int i = 0; i < fourPFX.Length; i++)
        {
            fourPFX[i].Stop();
        }

        for (int i = 0; i < sixPFX.Length; i++)
        {
            sixPFX[i].Stop();
        }

            boundaryRopeMeshRenderer.material.SetFloat("_Brightness",0);
            updateLEDEffect(defaultLEDEffects);

           
            playerSixBounceEffect.gameObject.SetActive(false);
            
            updateCrowd(defaultCrowdAmplitudeValue);
    }
    
    //Executed when the ball reaches the boundary either as a boundary or being caught just before
    public void BoundaryEffect(ScoreType scoreVal)
    {
        // Score types other than Four and Six keep a white tint and leave the LED board unchanged.
        Color effectColour = Color.white;

        switch (scoreVal)
        {
            case ScoreType.Four:
                effectColour = fourEffectColour;
                updateLEDEffect(fourLEDEffects);
                break;
            case ScoreType.Six:
                effectColour = sixEffectColour;
                updateLEDEffect(sixLEDEffects);
                break;
        }

        // No timer is started here, so the rope stays lit until SetDefaults runs from another
        // call.
        boundaryRopeMeshRenderer.material.SetFloat("_Brightness",4);
        boundaryRopeMeshRenderer.material.SetColor("_Tint",effectColour);
    }
    
    public void ScoreEffect( int scoreVal)
    {
        Color effectColour = Color.white;
        // Values with no case, such as 0 or 5, keep duration 0 and a white tint, so defaults
        // return almost at once.
        float effectDuration = 0;
        
        switch (scoreVal)
        {
            case 1:
                effectDuration = normalEffectDuration;
                updateLEDEffect(oneLEDEffects);
                break;
            
            case 2:
                effectDuration = normalEffectDuration;
                updateLEDEffect(twoLEDEffects);
                break;
            
            case 3:
                effectDuration = normalEffectDuration;
                updateLEDEffect(threeLEDEffects);
                break;
            
            case 4:
                effectColour = fourEffectColour;
                effectDuration = fourEffectDuration;
                
                for (int i = 0; i < fourPFX.Length; i++)
                {
                    fourPFX[i].Play();
                }
                
                updateLEDEffect(fourLEDEffects);
                break;

            case 6:
                effectColour = sixEffectColour;
                effectDuration = sixEffectDuration;
                
                for (int i = 0; i < sixPFX.Length; i++)
                {
                    sixPFX[i].Play();
                }
                
                updateLEDEffect(sixLEDEffects);
                break;
        }

        // Every score, including 1 to 3, lights the rope at brightness 4; scores 1 to 3 use the
        // white tint.
        boundaryRopeMeshRenderer.material.SetFloat("_Brightness",4);
        boundaryRopeMeshRenderer.material.SetColor("_Tint",effectColour);
        
        // Each call starts its own timer and earlier timers are not cancelled, so whichever
        // expires first restores defaults.
        StartCoroutine(ReturnToDefaultsOnDelay(effectDuration));
    }

    public void PlayerHitEffect(float timingOffset, BattingAction hitAction, float hitForce)
    {
        // With HitForce 100, a force of 95 gives 5 and the six crowd level, 85 gives 15 and the
        // four level, and 70 gives 30 and no change. A force above HitForce gives a negative
        // value, which also counts as under 10.
        float hitForceOffset = (hitAction.HitForce - hitForce);

        if (hitForceOffset < 10)
        {
            updateCrowd(sixCrowdAmplitudeValue);
        }
        else if (hitForceOffset < 25)
        {
            updateCrowd(fourCrowdAmplitudeValue);
        }
    }

    public void PlayerOutEffect()
    {
        updateLEDEffect(outLEDEffects);
        updateCrowd(wicketCrowdAmplitudeValue);
        StartCoroutine(ReturnToDefaultsOnDelay(5f));
    }

    public void BallHitsGroundEffect(bool isPlayer, bool isBoundary, Vector3 groundHitPosition)
    {
        // The ripple shows only for a player boundary; if either flag is false, nothing happens.
        if (isPlayer && isBoundary)
        {
            playerSixBounceEffect.material.SetVector("_RingPos", groundHitPosition);
            playerSixBounceEffect.gameObject.SetActive(true);
            StartCoroutine(updateRippleTime());
        }
    }

    private IEnumerator ReturnToDefaultsOnDelay(float timerDuration)
    {
        yield return new WaitForSeconds(timerDuration);
        
        SetDefaults();
    }
    private void updateLEDEffect(StadiumEffectLEDSetup currentLEDEffect)
    {
        ledMeshRenderer.material.SetFloat("_Tile",currentLEDEffect.tileID);
        ledMeshRenderer.material.SetColor("_Colour",currentLEDEffect.primaryColour);
        ledMeshRenderer.material.SetColor("_TextColour",currentLEDEffect.textColour);

        if (currentLEDEffect.doFlames)
        {
            ledMeshRenderer.material.SetInt("_Flames",1);
        }
        else
        {
            ledMeshRenderer.material.SetInt("_Flames",0);
        }
        
        // The timer restarts at 0 on each change. A tileID of 0 leaves it there, while any other
        // tile runs updateLEDTime to bring it to 1.
        ledMeshRenderer.material.SetFloat("_TimeTest",0);

        if (currentLEDEffect.tileID != 0)
        {
            StartCoroutine(updateLEDTime());
        }
    }

    private IEnumerator updateLEDTime()
    {
        float timer = 0;

        // Climbs from 0 to 1 over about one second of scaled time, one step per frame.
        while (timer<1)
        {
            timer += Time.deltaTime;
            ledMeshRenderer.material.SetFloat("_TimeTest",timer);
            yield return null;
        }
        
        // The last frame can overshoot (for example, 0.98 plus 0.033 writes 1.013), so the value
        // is set to exactly 1 at the end.
        ledMeshRenderer.material.SetFloat("_TimeTest",1);
    }
    
    private IEnumerator updateRippleTime()
    {
        float timer = 0;

        // With sixRippleDuration 0 the loop is skipped and the final line sets 1 at once.
        while (timer<sixRippleDuration)
        {
            timer += Time.deltaTime;
            // Normalised progress: with a 2 second duration, 0.5 seconds in writes 0.25.
            playerSixBounceEffect.material.SetFloat("_TimeInput",timer/sixRippleDuration);
            yield return null;
        }
        
        playerSixBounceEffect.material.SetFloat("_TimeInput",1);
    }
    
    
    private void updateCrowd(float updateValue)
    {
        // Each call starts a new half-second lerp without stopping earlier ones, so overlapping
        // lerps each write the amplitude every frame until they finish.
        StartCoroutine(LerpCrowdAmplitude(updateValue, 0.5f));
    }

    private IEnumerator LerpCrowdAmplitude(float updateValue, float timeToUpdate)
    {
        float timer = 0;
        // The start value comes from the first renderer only, and all renderers then get the same
        // value; an empty array fails here.
        float startValue = crowdMeshRenderer[0].material.GetFloat("_Amplitude");
        
        while (timer <timeToUpdate)
        {
            timer += Time.deltaTime;
            // Mathf.Lerp clamps t, so the last frame lands on the target; for example, from 0.2 to
            // 1, 0.25 seconds into 0.5 gives 0.6.
            float currentValue = Mathf.Lerp(startValue, updateValue, timer/timeToUpdate);
            
            for (int i = 0; i < crowdMeshRenderer.Length; i++)
            {
                crowdMeshRenderer[i].material.SetFloat("_Amplitude",currentValue);
            }
            
            yield return null;
        }
    }

    public void DoVictoryCrowd()
    {
        updateCrowd(VictoryCrowdAmplitudeValue);
    }
}
