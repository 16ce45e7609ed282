/*
 * Gathers the bowler panel once at construction, along with the images and text fields inside it:
 * graphic, title back panel, name, style, glow and five star images. Every lookup after the first
 * walks a slash path under BowlerPanel, so that panel must exist before any of its children can be
 * found. Private setters keep each reference fixed once the constructor returns.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class Introscreenlayout {

	public Introscreenlayout(GameObject layoutGameObject)
	{
		_bowlerpanelGameobject = layoutGameObject.transform.Find("BowlerPanel").gameObject;
		_bowlergraphicImage = layoutGameObject.transform.Find("BowlerPanel/BowlerGraphic").GetComponent<Image>();
		_titleBackPanel = layoutGameObject.transform.Find("BowlerPanel/TitleBackPanel").GetComponent<Image>();
		_bowlernameTextmeshprougui = layoutGameObject.transform.Find("BowlerPanel/BowlerName").GetComponent<TextMeshProUGUI>();
		_bowlerstyleTextmeshprougui = layoutGameObject.transform.Find("BowlerPanel/BowlerStyle").GetComponent<TextMeshProUGUI>();
		_neonglowImage = layoutGameObject.transform.Find("BowlerPanel/NeonGlow").GetComponent<Image>();
		// All five stars follow one pattern, Stars/StarN/Star, with N from 1 to 5, and each star
		// Image sits one level below its numbered holder. They are separate properties rather than
		// an array, so code that indexes stars must pick the property by number.
		_starImage1 = layoutGameObject.transform.Find("BowlerPanel/Stars/Star1/Star").GetComponent<Image>();
		_starImage2 = layoutGameObject.transform.Find("BowlerPanel/Stars/Star2/Star").GetComponent<Image>();
		_starImage3 = layoutGameObject.transform.Find("BowlerPanel/Stars/Star3/Star").GetComponent<Image>();
		_starImage4 = layoutGameObject.transform.Find("BowlerPanel/Stars/Star4/Star").GetComponent<Image>();
		_starImage5 = layoutGameObject.transform.Find("BowlerPanel/Stars/Star5/Star").GetComponent<Image>();
	}

	public GameObject _bowlerpanelGameobject { get; private set; }
	public Image _bowlergraphicImage { get; private set; }
	public Image _titleBackPanel { get; private set; }
	public TextMeshProUGUI _bowlernameTextmeshprougui { get; private set; }
	public TextMeshProUGUI _bowlerstyleTextmeshprougui { get; private set; }
	public Image _neonglowImage { get; private set; }
	public Image _starImage1 { get; private set; }
	public Image _starImage2 { get; private set; }
	public Image _starImage3 { get; private set; }
	public Image _starImage4 { get; private set; }
	public Image _starImage5 { get; private set; }


}
