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
		// Names the code uses for the same characters: the default player character and the bots'
		// characters in trophy order.
		Male = Character1,
		IronSteel = Character1,
		Old = Character1,
		Geek = Character2,
		Yooda = Character3,
		Cenon = Character4,
	}
}
