/*
 * Declares a component with no fields or methods, for a hard currency reward object.
 */
using UnityEngine;
using TMPro;

public class HardCurrencyGachaRewardLayout : MonoBehaviour
{
    
}
