/*
 * Section IDs: None at zero, then FrontEnd and Game.
 */
namespace StickCricket.Logic.Sections
{
	public enum SectionType
	{
		None,
		FrontEnd,
		Game
	}
}
