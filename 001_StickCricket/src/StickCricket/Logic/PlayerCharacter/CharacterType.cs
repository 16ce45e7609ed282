namespace StickCricket.Logic.PlayerCharacter
{
	/// <summary>
	/// Values start at 1, so no member is zero. MAX is 5, one past Character4.
	/// </summary>
	public enum CharacterType : ushort
	{
		Character1 = 1,
		Character2,
		Character3,
		Character4,
		MAX,
	}
}
