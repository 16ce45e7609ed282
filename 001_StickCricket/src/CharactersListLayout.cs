/*
 * Finds the content object inside the scroll view under the given root once, at construction, and
 * exposes it read-only; a missing path throws.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

[ExcludeFromCodeCoverage]
public class CharactersListLayout
{    
    public CharactersListLayout(GameObject layoutGameObject)
    {
        _contentGameobject = layoutGameObject.transform.Find("ScrollView/Viewport/Content").gameObject;
    }

    public GameObject _contentGameobject { get; private set; }    
}
