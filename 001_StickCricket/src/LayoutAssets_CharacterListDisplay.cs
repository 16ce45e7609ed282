/*
 * Gives typed access to the parts of character display layouts. Each class takes a root GameObject
 * and resolves fixed child paths with Transform.Find, once, in its constructor. It stores the
 * found components in public properties with private setters, so they are never reassigned after
 * construction. Paths with a slash walk down the hierarchy from the root, so renaming or moving a
 * child in the prefab breaks that lookup. The classes share no state, and each instance reflects
 * only the root it was built from.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using StickCricket;


/// <summary>
/// Holds six numbered plinth and spawn point pairs plus a Canvas for an end-of-round character
/// display. The attribute makes coverage tools skip the class.
/// </summary>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class EndRoundCharacterDisplayLayout
{
    /// <summary>
    /// Each lookup is Find followed by GetComponent. Find returns null for a missing path, so the
    /// chained call throws and construction fails rather than producing an instance with a gap.
    /// </summary>
    public EndRoundCharacterDisplayLayout(GameObject layoutGameObject)
    {
        		Canvas = layoutGameObject.transform.Find("Canvas").GetComponent<UnityEngine.Canvas>();
		// Plinths and spawn points are read from 6 down to 1 here but from 1 up to 6 in
		// LobbyCharacterDisplayLayout. The lookups are independent, so the order has no effect.
		// The parentheses in "Plinth (6)" are part of the child's name and must match exactly.
		CharacterPlinth6 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (6)").GetComponent<UnityEngine.MeshRenderer>();
		// GetComponent<Transform> on a found transform returns that same transform, so this stores
		// the node at the path itself.
		CharacterSpawnPoint6 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint6").GetComponent<UnityEngine.Transform>();
		CharacterPlinth5 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (5)").GetComponent<UnityEngine.MeshRenderer>();
		CharacterSpawnPoint5 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint5").GetComponent<UnityEngine.Transform>();
		CharacterPlinth4 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (4)").GetComponent<UnityEngine.MeshRenderer>();
		CharacterSpawnPoint4 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint4").GetComponent<UnityEngine.Transform>();
		CharacterPlinth3 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (3)").GetComponent<UnityEngine.MeshRenderer>();
		CharacterSpawnPoint3 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint3").GetComponent<UnityEngine.Transform>();
		CharacterPlinth2 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (2)").GetComponent<UnityEngine.MeshRenderer>();
		CharacterSpawnPoint2 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint2").GetComponent<UnityEngine.Transform>();
		CharacterPlinth1 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (1)").GetComponent<UnityEngine.MeshRenderer>();
		CharacterSpawnPoint1 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint1").GetComponent<UnityEngine.Transform>();

    }

    public UnityEngine.Canvas Canvas { get; private set; }
    /// <summary>
    /// The properties come in numbered pairs: CharacterSpawnPointN and CharacterPlinthN are both
    /// children of CharacterSpawnPoints and share the same N.
    /// </summary>
    public UnityEngine.Transform CharacterSpawnPoint6 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth6 { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint5 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth5 { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint4 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth4 { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint3 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth3 { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint2 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth2 { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint1 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth1 { get; private set; }
}

/// <summary>
/// Has the same six plinth and spawn point pairs and Canvas as EndRoundCharacterDisplayLayout, plus
/// two UI images inside the Canvas.
/// </summary>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class LobbyCharacterDisplayLayout
{
    public LobbyCharacterDisplayLayout(GameObject layoutGameObject)
    {
        		Canvas = layoutGameObject.transform.Find("Canvas").GetComponent<UnityEngine.Canvas>();
		CharacterPlinth1 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (1)").GetComponent<UnityEngine.MeshRenderer>();
		CharacterSpawnPoint1 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint1").GetComponent<UnityEngine.Transform>();
		CharacterPlinth2 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (2)").GetComponent<UnityEngine.MeshRenderer>();
		CharacterSpawnPoint2 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint2").GetComponent<UnityEngine.Transform>();
		CharacterPlinth3 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (3)").GetComponent<UnityEngine.MeshRenderer>();
		CharacterSpawnPoint3 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint3").GetComponent<UnityEngine.Transform>();
		CharacterPlinth4 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (4)").GetComponent<UnityEngine.MeshRenderer>();
		CharacterSpawnPoint4 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint4").GetComponent<UnityEngine.Transform>();
		CharacterPlinth5 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (5)").GetComponent<UnityEngine.MeshRenderer>();
		CharacterSpawnPoint5 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint5").GetComponent<UnityEngine.Transform>();
		CharacterPlinth6 = layoutGameObject.transform.Find("CharacterSpawnPoints/Plinth (6)").GetComponent<UnityEngine.MeshRenderer>();
		CharacterSpawnPoint6 = layoutGameObject.transform.Find("CharacterSpawnPoints/CharacterSpawnPoint6").GetComponent<UnityEngine.Transform>();
		// TitleGraphic and StadiumGraphic sit four levels below Canvas and share the
		// LobbyCharacterBackground parent, so moving that node breaks both lookups at once.
		TitleGraphic = layoutGameObject.transform.Find("Canvas/GameObject/LobbyCharacterBackground/TitleGraphic (1)").GetComponent<UnityEngine.UI.Image>();
		StadiumGraphic = layoutGameObject.transform.Find("Canvas/GameObject/LobbyCharacterBackground/StadiumBackgroundGraphic").GetComponent<UnityEngine.UI.Image>();

    }

    public UnityEngine.Canvas Canvas { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint6 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth6 { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint5 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth5 { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint4 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth4 { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint3 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth3 { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint2 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth2 { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint1 { get; private set; }
    public UnityEngine.MeshRenderer CharacterPlinth1 { get; private set; }
    /// <summary>
    /// Both images are descendants of the object held in Canvas, so they belong to the same UI
    /// hierarchy.
    /// </summary>
    public UnityEngine.UI.Image TitleGraphic { get; private set; }
    public UnityEngine.UI.Image StadiumGraphic { get; private set; }
}

/// <summary>
/// Single spawn point variant: only a Canvas and one unnumbered CharacterSpawnPoint, both direct
/// children of the root.
/// </summary>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class MainMenuCharacterDisplayLayout
{
    public MainMenuCharacterDisplayLayout(GameObject layoutGameObject)
    {
        		Canvas = layoutGameObject.transform.Find("Canvas").GetComponent<UnityEngine.Canvas>();
		// Unlike in the multi-character layouts, this spawn point sits directly under the root,
		// not under a CharacterSpawnPoints group.
		CharacterSpawnPoint = layoutGameObject.transform.Find("CharacterSpawnPoint").GetComponent<UnityEngine.Transform>();

    }

    public UnityEngine.Canvas Canvas { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint { get; private set; }
}

/// <summary>
/// Uses the same two lookups and paths as MainMenuCharacterDisplayLayout; the two classes differ
/// only in name.
/// </summary>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class SingleCharacterDisplayLayout
{
    public SingleCharacterDisplayLayout(GameObject layoutGameObject)
    {
        		Canvas = layoutGameObject.transform.Find("Canvas").GetComponent<UnityEngine.Canvas>();
		CharacterSpawnPoint = layoutGameObject.transform.Find("CharacterSpawnPoint").GetComponent<UnityEngine.Transform>();

    }

    /// <summary>
    /// Both references are read once, so they still refer to the objects found at construction time
    /// even if the hierarchy changes later.
    /// </summary>
    public UnityEngine.Canvas Canvas { get; private set; }
    public UnityEngine.Transform CharacterSpawnPoint { get; private set; }
}
