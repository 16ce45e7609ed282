/*
 * Resolves the settings screen's eleven buttons and three texts under the given root at
 * construction. The buttons cover store and social login, support and info pages, follow links and
 * the sound toggle; the texts are the device and version labels and the sound label. Any missing
 * path throws during construction. Only the constructor sets the properties.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class SettingsScreenLayout
{    
    public SettingsScreenLayout(GameObject layoutGameObject)
    {
        _playstoreloginbuttonButton = layoutGameObject.transform.Find("PlayStoreLoginButton").GetComponent<Button>();
		_playstorelogoutbuttonButton = layoutGameObject.transform.Find("PlayStoreLogoutButton").GetComponent<Button>();
		_socialloginbuttonButton = layoutGameObject.transform.Find("SocialLoginButton").GetComponent<Button>();
		// The LogOutButton property is filled from the node SocialLogOutButton, and the path must
		// keep that node's exact name for Find to match it.
		LogOutButton = layoutGameObject.transform.Find("SocialLogOutButton").GetComponent<Button>();
		_supportbuttonButton = layoutGameObject.transform.Find("SupportButton").GetComponent<Button>();
		_creditsbuttonButton = layoutGameObject.transform.Find("CreditsButton").GetComponent<Button>();
		_disclaimerbuttonButton = layoutGameObject.transform.Find("DisclaimerButton").GetComponent<Button>();
		// These follow-button node names contain a space, which must match the hierarchy exactly.
		_facebookbuttonButton = layoutGameObject.transform.Find("SocialFollowSection/Facebook Button").GetComponent<Button>();
		_twitterbuttonButton = layoutGameObject.transform.Find("SocialFollowSection/Twitter Button").GetComponent<Button>();
		_moregamesbuttonButton = layoutGameObject.transform.Find("MoreGamesButton").GetComponent<Button>();
		_deviceinformationtextTextmeshprougui = layoutGameObject.transform.Find("DeviceInformationText").GetComponent<TextMeshProUGUI>();
		_versiontextTextmeshprougui = layoutGameObject.transform.Find("VersionText").GetComponent<TextMeshProUGUI>();
		SoundOnOffButton = layoutGameObject.transform.Find("AudioPanel/SoundOnOffButton").GetComponent<Button>();
		// The sound label is found as the SoundOnOffButton's child Label, so it moves with that
		// button in the hierarchy.
		_soundText = layoutGameObject.transform.Find("AudioPanel/SoundOnOffButton/Label").GetComponent<TextMeshProUGUI>();
    }

    public Button _playstoreloginbuttonButton { get; private set; }
	public Button _playstorelogoutbuttonButton { get; private set; }
	public Button _socialloginbuttonButton { get; private set; }
	public Button _supportbuttonButton { get; private set; }
	public Button _creditsbuttonButton { get; private set; }
	public Button _disclaimerbuttonButton { get; private set; }
	public Button _facebookbuttonButton { get; private set; }
	public Button _twitterbuttonButton { get; private set; }
	public Button _moregamesbuttonButton { get; private set; }
	public TextMeshProUGUI _deviceinformationtextTextmeshprougui { get; private set; }
	public TextMeshProUGUI _versiontextTextmeshprougui { get; private set; }
	public Button SoundOnOffButton { get; private set; }
	public TextMeshProUGUI _soundText { get; private set; }
	public Button LogOutButton { get; private set; }
}
