/*
 * Holds four bowler location objects as separate fields rather than an array, so code reaches each
 * slot by its name.
 */
using UnityEngine;

public class BowlerSelectPanelLayout : MonoBehaviour
{
    public GameObject _bowlerlocation1Gameobject;
    public GameObject _bowlerlocation2Gameobject;
    public GameObject _bowlerlocation3Gameobject;
    public GameObject _bowlerlocation4Gameobject;
}
