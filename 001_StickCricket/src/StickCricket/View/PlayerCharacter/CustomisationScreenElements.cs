/*
 * Customisation screen parts, with None at zero before Main, Character and Uniform.
 */
namespace StickCricket.View.PlayerCharacter
{
	public enum CustomisationScreenElements
	{
		None,
		Main,
		Character,
		Uniform,
	}
}
