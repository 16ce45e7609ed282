/*
 * Holds references to the standard and special trail objects of a bowled ball.
 */
using UnityEngine;

public class BowledBallLayout : MonoBehaviour
{
    public GameObject TrailStandardGameObject;
    public GameObject TrailSpecialGameObject;
}
