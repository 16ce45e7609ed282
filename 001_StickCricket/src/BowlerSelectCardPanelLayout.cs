/*
 * Holds one bowler choice in a selection panel: selected and unavailable state objects, a select
 * button, a card view parent and a name text. It also holds objects with texts for the AverageRR
 * and last over values.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BowlerSelectCardPanelLayout : MonoBehaviour
{
    public GameObject _SelectedStateObj;
    public Button _BowlerSelectButton;
    public GameObject BowlerUnavailableObj;

    [Space]
    public GameObject _CardViewParent;
    public TextMeshProUGUI _BowlerNameText;

    [Space]
    public GameObject _AverageRRObj;
    public TextMeshProUGUI _AverageRRTextTextmeshprougui;
    public GameObject _LastOverObj;
    public TextMeshProUGUI _LastOverTextTextmeshprougui;
}
