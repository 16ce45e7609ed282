/*
 * Gathers the elements of a round result screen: a names panel, a bowler panel, the round title
 * and timer texts, six end-of-round player panels, and the prize pool texts. The bowler panel
 * holds a graphic, name and style texts, two glow images and five rating markers. All lookups are
 * done once in the constructor from the given root. Find returns null for a missing path, and the
 * .gameObject or GetComponent that follows then throws, so a mismatched prefab fails at
 * construction.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class Roundwonscreenlayout {
    public GameObject _namespanelGameobject { get; private set;}
    public Image _bowlergraphicImage { get; private set;}
    public TextMeshProUGUI _bowlernameTextmeshprougui { get; private set;}
    public TextMeshProUGUI _bowlerstyleTextmeshprougui { get; private set;}
    public TextMeshProUGUI _roundtitletextTextmeshprougui { get; private set;}
    public TextMeshProUGUI _timertextTextmeshprougui { get; private set;}
    public Image NeonGlowTopImage { get; private set;}
    public Image NeonGlowBottomImage { get; private set;}
    public GameObject BowlerRatingBall1 { get; private set;}
    public GameObject BowlerRatingBall2 { get; private set;}
    public GameObject BowlerRatingBall3 { get; private set;}
    public GameObject BowlerRatingBall4 { get; private set;}
    public GameObject BowlerRatingBall5 { get; private set;}
    public GameObject EndRoundPlayerPanel1 { get; private set;}
    public GameObject EndRoundPlayerPanel2 { get; private set;}
    public GameObject EndRoundPlayerPanel3 { get; private set;}
    public GameObject EndRoundPlayerPanel4 { get; private set;}
    public GameObject EndRoundPlayerPanel5 { get; private set;}
    public GameObject EndRoundPlayerPanel6 { get; private set;}
    public TextMeshProUGUI _prizepooltextTextmeshprougui { get; private set;}
    public TextMeshProUGUI _prizepoolstarstextTextmeshprougui { get; private set;}

    public Roundwonscreenlayout(GameObject layoutGameObject) {
        _namespanelGameobject =  layoutGameObject.transform.Find("NamesPanel").gameObject;

        _bowlergraphicImage = layoutGameObject.transform.Find("BowlerPanel/BowlerGraphic").GetComponent<Image>();
        _bowlernameTextmeshprougui = layoutGameObject.transform.Find("BowlerPanel/BowlerName").GetComponent<TextMeshProUGUI>();
        _bowlerstyleTextmeshprougui = layoutGameObject.transform.Find("BowlerPanel/BowlerStyle").GetComponent<TextMeshProUGUI>();
        _roundtitletextTextmeshprougui = layoutGameObject.transform.Find("RoundTitleText").GetComponent<TextMeshProUGUI>();
        _timertextTextmeshprougui = layoutGameObject.transform.Find("TimerText").GetComponent<TextMeshProUGUI>();
        // NeonGlowTopImage reads TitleBackPanel and NeonGlowBottomImage reads NeonGlow; the
        // property names do not match the child names, so trace them by path.
        NeonGlowTopImage = layoutGameObject.transform.Find("BowlerPanel/TitleBackPanel").GetComponent<Image>();
        NeonGlowBottomImage = layoutGameObject.transform.Find("BowlerPanel/NeonGlow").GetComponent<Image>();

        // Each rating marker is the inner Star child of its own StarN slot, so deactivating a
        // marker hides only that inner object while its slot stays active.
        BowlerRatingBall1 = layoutGameObject.transform.Find("BowlerPanel/Stars/Star1/Star").gameObject;
        BowlerRatingBall2 = layoutGameObject.transform.Find("BowlerPanel/Stars/Star2/Star").gameObject;
        BowlerRatingBall3 = layoutGameObject.transform.Find("BowlerPanel/Stars/Star3/Star").gameObject;
        BowlerRatingBall4 = layoutGameObject.transform.Find("BowlerPanel/Stars/Star4/Star").gameObject;
        BowlerRatingBall5 = layoutGameObject.transform.Find("BowlerPanel/Stars/Star5/Star").gameObject;

        // The six panels are siblings named EndRoundPlayerPanel_1 to _6 with an underscore that
        // the property names drop; the indices match one to one.
        EndRoundPlayerPanel1 = layoutGameObject.transform.Find("EndRoundPlayerPanel_1").gameObject;
        EndRoundPlayerPanel2 = layoutGameObject.transform.Find("EndRoundPlayerPanel_2").gameObject;
        EndRoundPlayerPanel3 = layoutGameObject.transform.Find("EndRoundPlayerPanel_3").gameObject;
        EndRoundPlayerPanel4 = layoutGameObject.transform.Find("EndRoundPlayerPanel_4").gameObject;
        EndRoundPlayerPanel5 = layoutGameObject.transform.Find("EndRoundPlayerPanel_5").gameObject;
        EndRoundPlayerPanel6 = layoutGameObject.transform.Find("EndRoundPlayerPanel_6").gameObject;

        // The pot values are split into PrizePoolText and PrizePoolStarsText, the same child names
        // the lobby layout reads for its pot and star totals.
        _prizepooltextTextmeshprougui = layoutGameObject.transform.Find("PrizePoolText").GetComponent<TextMeshProUGUI>();
        _prizepoolstarstextTextmeshprougui = layoutGameObject.transform.Find("PrizePoolStarsText").GetComponent<TextMeshProUGUI>();
    }
}
