/*
 * Draws a debug line for every bowling action when the scene starts. Each line samples the
 * action's flight at fixed physics steps from this object's position. It is coloured blue, with a
 * short red band at the lowest point reached in the first three quarters of the flight.
 */
using System.Collections.Generic;
using StickCricket.Logic.Generated.Game.Data;
using Tech.General;
using UnityEngine;

public class BowlingDevGuide : MonoBehaviour
{
    public LineRenderer lineRendererPrefab;

    private void Start()
    {
        IllustrateAllBowlingActions();
    }

    private void IllustrateAllBowlingActions()
    {
        for (int i = 0; i < AllBowlingActions.BowlingActions.Count; i++)
        {
            GenerateLine(AllBowlingActions.BowlingActions[i]);
        }
    }

    public LineRenderer GenerateLine(StickCricket.Logic.Game.Data.BowlingAction bowlingAction)
    {
        LineRenderer newLine = Instantiate(lineRendererPrefab, transform);

        Gradient gradient = new Gradient();

        List<GradientColorKey> colorKeys = new List<GradientColorKey>();
            
        List<GradientAlphaKey> alphaKeys = new List<GradientAlphaKey>();

        colorKeys.Add(new GradientColorKey(Color.blue,0));
        alphaKeys.Add(new GradientAlphaKey(1,0));


        var lineVerts = new List<Vector3>();

        Vector3 ballStart = transform.position;
        Vector3 ballLocation = transform.position;
        float elapsedTime = 0;

        lineVerts.Add(Vector3.zero);

        int index = 0;
        float lowestPositionY = ballLocation.y;

        do
        {
            elapsedTime += Time.fixedDeltaTime;


            Vector3 newBallLocation = ballLocation;

            // Both curves are read with time divided by BallTravelTime. X is added to the start,
            // but Y scales the start height, so a curve value of 0.5 puts the ball at half the
            // launch height.
            newBallLocation.x = ballStart.x + bowlingAction.BallXLine.ToUnityAnimationCurve().Evaluate(elapsedTime / bowlingAction.BallTravelTime);

            newBallLocation.y = ballStart.y * bowlingAction.BallYCurve.ToUnityAnimationCurve().Evaluate(elapsedTime / bowlingAction.BallTravelTime);

            // Z grows linearly, reaching 16.18 units past the start when elapsed time equals
            // BallBatTime.
            newBallLocation.z = (elapsedTime / bowlingAction.BallBatTime) * 16.18f + ballStart.z;

            if (newBallLocation.y < lowestPositionY)
            {
                // Samples after 75% of BallTravelTime are ignored, so a dip near the end is never
                // marked.
                if(elapsedTime < bowlingAction.BallTravelTime * 0.75f)
                {
                    lowestPositionY = newBallLocation.y;
                    index = lineVerts.Count-1;
                }
            }

            lineVerts.Add(newBallLocation);

            ballLocation = newBallLocation;


        } while (elapsedTime < bowlingAction.BallTravelTime);

        // index + 1 is the vertex of the lowest sample. With 101 vertices and the low point at
        // vertex 40, the marker sits at 40 / 100 = 0.4 of the line; if no sample dips below the
        // start, it falls on vertex 1.
        float markerTime = ((index + 1f) / (lineVerts.Count - 1f));

        Log.Info("Index " + index + " to time " + markerTime, true);
        
        colorKeys.Add(new GradientColorKey(Color.blue, markerTime-0.05f));
        colorKeys.Add(new GradientColorKey(Color.red, markerTime));
        colorKeys.Add(new GradientColorKey(Color.blue, markerTime+0.05f));
        
        gradient.SetKeys(colorKeys.ToArray(), alphaKeys.ToArray());

        newLine.colorGradient = gradient;
        newLine.positionCount = lineVerts.Count;
        newLine.SetPositions(lineVerts.ToArray());
        newLine.gameObject.SetActive(true);


        return newLine;
    }
}
