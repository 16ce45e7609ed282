using UnityEngine;

/// <summary>
/// Asset holding the skin and hair colours a character can be given, indexed by the customisation
/// indices.
/// </summary>
public class CharacterColoursCustomisationObject : ScriptableObject
{
    public Color[] SkinColours = new Color[0];
    public Color[] HairColours = new Color[0];

    public Color[] GetSkinData()
    {
        return SkinColours;
    }

    public Color[] GetHairData()
    {
        return HairColours;
    }
}
