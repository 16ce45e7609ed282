/*
 * Caches the profile setup screen's nickname field, its flag image with an edit button, and its
 * social login widgets, each found under the given root when constructed.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class PlayerProfileSetupLayout
{    
    public PlayerProfileSetupLayout(GameObject layoutGameObject)
    {
        NicknameIF = layoutGameObject.transform.Find("FloatingPanelName/NicknameText").GetComponent<TMP_InputField>();
		FlagImage = layoutGameObject.transform.Find("FloatingPanelFlag/Flag").GetComponent<Image>();
		FlagEditButton = layoutGameObject.transform.Find("FloatingPanelFlag/FlagEditButton").GetComponent<Button>();
		// The profile picture is a RawImage, which shows a Texture directly, whereas the flag uses
		// an Image that shows a Sprite.
		ProfilePicImage = layoutGameObject.transform.Find("FloatingPanelSocial/ProfilePic").GetComponent<RawImage>();
		// The login and logout buttons are separate objects under the same social panel.
		SocialLoginButton = layoutGameObject.transform.Find("FloatingPanelSocial/SocialLoginButton").GetComponent<Button>();
		SocialLogoutButton = layoutGameObject.transform.Find("FloatingPanelSocial/SocialLogoutButton").GetComponent<Button>();
    }

    public TMP_InputField NicknameIF { get; private set; }
	public Image FlagImage { get; private set; }
	public Button FlagEditButton { get; private set; }
	public RawImage ProfilePicImage { get; private set; }
	public Button SocialLoginButton { get; private set; }
	public Button SocialLogoutButton { get; private set; }
}
