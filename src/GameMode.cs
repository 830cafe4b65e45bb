/// <summary>
/// The game's modes, of which CareerMode is the only value.
/// </summary>
public enum GameMode {
	CareerMode
}
