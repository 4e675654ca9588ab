namespace ChartboostSDK
{
	/// <summary>
	/// Numbering starts at 1, so 0 is not a named level.
	/// </summary>
	public enum CBLevelType
	{
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	}

	/// <summary>
	/// Option for handling the display of the iOS status bar when presenting ads.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect,
	}
}
