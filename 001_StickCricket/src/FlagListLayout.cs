/*
 * Resolves the flag list's blocker close button, its scroll content object and a sample flag image
 * under the given root at construction, and throws if a path is missing.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class FlagListLayout
{    
    public FlagListLayout(GameObject layoutGameObject)
    {
        _blockerclosebuttonButton = layoutGameObject.transform.Find("BlockerCloseButton").GetComponent<Button>();
		_contentGameobject = layoutGameObject.transform.Find("FlagPanel/Viewport/Content").gameObject;
		// The sample image sits beside Content rather than inside it, and its node name includes a
		// space and brackets that must match exactly.
		_flagImageSample = layoutGameObject.transform.Find("FlagPanel/Viewport/Flag (1)").GetComponent<Image>();
    }

    public Button _blockerclosebuttonButton { get; private set; }
	public GameObject _contentGameobject { get; private set; }
	public Image _flagImageSample { get; private set; }
}
