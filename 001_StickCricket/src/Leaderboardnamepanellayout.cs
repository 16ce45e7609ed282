/*
 * Caches references for one leaderboard row. The row has three sibling sub-panels, ActivePanel,
 * EliminatedPanel and RemovedPanel, plus a YouTag object beside them. Each sub-panel repeats a
 * similar set of children: a NeonGlow under PlayerColour, name text, score or place text, an
 * avatar icon, an avatar border, and a flag or flag border. Callers can therefore show one panel
 * and fill its matching fields. All lookups happen in the constructor, and the private setters
 * keep the references fixed afterwards.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class Leaderboardnamepanellayout {

	public Leaderboardnamepanellayout(GameObject layoutGameObject)
	{
		// A missing or renamed child on any path below makes Find return null, and the chained
		// .gameObject or GetComponent call then throws. The scene hierarchy must therefore match
		// these strings exactly.
		_youtagGameobject = layoutGameObject.transform.Find("YouTag").gameObject;
		_activepanelGameobject = layoutGameObject.transform.Find("ActivePanel").gameObject;
		// The three NeonGlow lookups use the same relative path under different parents, so each
		// panel yields its own Image even though the child names match.
		_activeneonglowImage = layoutGameObject.transform.Find("ActivePanel/PlayerColour/NeonGlow").GetComponent<Image>();
		_scoretextTextmeshprougui = layoutGameObject.transform.Find("ActivePanel/ScoreText").GetComponent<TextMeshProUGUI>();
		_nametextTextmeshprougui = layoutGameObject.transform.Find("ActivePanel/NameText").GetComponent<TextMeshProUGUI>();
		_activeavatariconImage = layoutGameObject.transform.Find("ActivePanel/AvatarIcon").GetComponent<Image>();
		_activeflagborderImage = layoutGameObject.transform.Find("ActivePanel/FlagBorder").GetComponent<Image>();
		_activeAvatarBorder = layoutGameObject.transform.Find("ActivePanel/ActiveAvatarBorder").GetComponent<Image>();
		// The active and eliminated panels each own a BallPanel child; these are distinct objects
		// held in separate properties.
		_ballpanelGameobject = layoutGameObject.transform.Find("ActivePanel/BallPanel").gameObject;
		_eliminatedpanelGameobject = layoutGameObject.transform.Find("EliminatedPanel").gameObject;
		_eliminatedneonglowImage = layoutGameObject.transform.Find("EliminatedPanel/PlayerColour/NeonGlow").GetComponent<Image>();
		// Only the active and eliminated panels carry a ScoreText. The removed panel has place and
		// name text but no score field here.
		_eliminatedscoretextTextmeshprougui = layoutGameObject.transform.Find("EliminatedPanel/ScoreText").GetComponent<TextMeshProUGUI>();
		_eliminatedplacetextTextmeshprougui = layoutGameObject.transform.Find("EliminatedPanel/PlaceText").GetComponent<TextMeshProUGUI>();
		_eliminatednametextTextmeshprougui = layoutGameObject.transform.Find("EliminatedPanel/NameText").GetComponent<TextMeshProUGUI>();
		_eliminatedavatariconImage = layoutGameObject.transform.Find("EliminatedPanel/AvatarIcon").GetComponent<Image>();
		_elimAvatarBorder = layoutGameObject.transform.Find("EliminatedPanel/EliminatedAvatarBorder").GetComponent<Image>();
		// The eliminated and removed panels reference a Flag image, while the active panel
		// references FlagBorder instead.
		_eliminatedflagImage = layoutGameObject.transform.Find("EliminatedPanel/Flag").GetComponent<Image>();
		_elimBallPanel = layoutGameObject.transform.Find("EliminatedPanel/BallPanel").gameObject;
		_removedpanelGameobject = layoutGameObject.transform.Find("RemovedPanel").gameObject;
		_removedneonglowImage = layoutGameObject.transform.Find("RemovedPanel/PlayerColour/NeonGlow").GetComponent<Image>();
		_removedplacetextTextmeshprougui = layoutGameObject.transform.Find("RemovedPanel/PlaceText").GetComponent<TextMeshProUGUI>();
		_removednametextTextmeshprougui = layoutGameObject.transform.Find("RemovedPanel/NameText").GetComponent<TextMeshProUGUI>();
		_removedavatariconImage = layoutGameObject.transform.Find("RemovedPanel/AvatarIcon").GetComponent<Image>();
		_removedAvatarBorder = layoutGameObject.transform.Find("RemovedPanel/RemovedAvatarBorder").GetComponent<Image>();
		_removedflagImage = layoutGameObject.transform.Find("RemovedPanel/Flag").GetComponent<Image>();
	}

	/// <summary>
	/// Property order differs from the assignment order above. Matching is by name only, so
	/// reordering either list changes nothing.
	/// </summary>
	public GameObject _youtagGameobject { get; private set; }
	public GameObject _activepanelGameobject { get; private set; }
	public Image _activeneonglowImage { get; private set; }
	public Image _activeAvatarBorder { get; private set; }
	public TextMeshProUGUI _scoretextTextmeshprougui { get; private set; }
	public TextMeshProUGUI _nametextTextmeshprougui { get; private set; }
	public Image _activeavatariconImage { get; private set; }
	public Image _activeflagborderImage { get; private set; }
	public GameObject _ballpanelGameobject { get; private set; }
	public GameObject _eliminatedpanelGameobject { get; private set; }
	public Image _eliminatedneonglowImage { get; private set; }
	public Image _elimAvatarBorder { get; private set; }
	public TextMeshProUGUI _eliminatedscoretextTextmeshprougui { get; private set; }
	public TextMeshProUGUI _eliminatedplacetextTextmeshprougui { get; private set; }
	public TextMeshProUGUI _eliminatednametextTextmeshprougui { get; private set; }
	public GameObject _elimBallPanel { get; private set; }
	public Image _eliminatedavatariconImage { get; private set; }
	public Image _eliminatedavatarborderImage { get; private set; }
	public Image _eliminatedflagImage { get; private set; }
	public GameObject _removedpanelGameobject { get; private set; }
	public Image _removedneonglowImage { get; private set; }
	public TextMeshProUGUI _removedplacetextTextmeshprougui { get; private set; }
	public Image _removedAvatarBorder { get; private set; }
	public TextMeshProUGUI _removednametextTextmeshprougui { get; private set; }
	public Image _removedavatariconImage { get; private set; }
	public Image _removedflagImage { get; private set; }


}
