/*
 * Caches the profile screen's editable name field and nine stat texts, found under the given
 * root's left and right panels at construction. Each lookup throws if its path is missing. A node
 * that lacks the requested component leaves its property equal to null. The references stay fixed
 * afterwards because only the constructor sets them.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class PlayerProfileDisplayLayout
{    
    public PlayerProfileDisplayLayout(GameObject layoutGameObject)
    {
        // The name field is a TMP_InputField on the node called NicknameText, so the node name
        // does not describe the component type.
        NameInputField = layoutGameObject.transform.Find("LeftPanel/AnimatedPanel/NamePanel/NicknameText").GetComponent<TMP_InputField>();
		CareerWinningsText = layoutGameObject.transform.Find("LeftPanel/AnimatedPanel/CareerPanel/Stat_Winnings").GetComponent<TextMeshProUGUI>();
		// All eight stats from here on share the RightPanel/AnimatedPanel/StatsPanel prefix, so
		// renaming any of those nodes breaks every following lookup.
		TotalSixesText = layoutGameObject.transform.Find("RightPanel/AnimatedPanel/StatsPanel/Stat_TotalSixes").GetComponent<TextMeshProUGUI>();
		HighestScoreText = layoutGameObject.transform.Find("RightPanel/AnimatedPanel/StatsPanel/Stat_HighestScore").GetComponent<TextMeshProUGUI>();
		MatchesPlayedtext = layoutGameObject.transform.Find("RightPanel/AnimatedPanel/StatsPanel/Stat_MatchesPlayed").GetComponent<TextMeshProUGUI>();
		MatchesWonText = layoutGameObject.transform.Find("RightPanel/AnimatedPanel/StatsPanel/Stat_MatchesWon").GetComponent<TextMeshProUGUI>();
		WinRateText = layoutGameObject.transform.Find("RightPanel/AnimatedPanel/StatsPanel/Stat_WinRate").GetComponent<TextMeshProUGUI>();
		MostOversText = layoutGameObject.transform.Find("RightPanel/AnimatedPanel/StatsPanel/Stat_MostOvers").GetComponent<TextMeshProUGUI>();
		BallsFacedText = layoutGameObject.transform.Find("RightPanel/AnimatedPanel/StatsPanel/Stat_BallsFaced").GetComponent<TextMeshProUGUI>();
		LongestStreakText = layoutGameObject.transform.Find("RightPanel/AnimatedPanel/StatsPanel/Stat_LongestStreak").GetComponent<TextMeshProUGUI>();
    }

    public TMP_InputField NameInputField { get; private set; }
	public TextMeshProUGUI CareerWinningsText { get; private set; }
	public TextMeshProUGUI TotalSixesText { get; private set; }
	public TextMeshProUGUI HighestScoreText { get; private set; }
	public TextMeshProUGUI MatchesPlayedtext { get; private set; }
	public TextMeshProUGUI MatchesWonText { get; private set; }
	public TextMeshProUGUI WinRateText { get; private set; }
	public TextMeshProUGUI MostOversText { get; private set; }
	public TextMeshProUGUI BallsFacedText { get; private set; }
	public TextMeshProUGUI LongestStreakText { get; private set; }
}
