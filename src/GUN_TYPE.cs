/// <summary>
/// The shooter mode's guns, whose names also build the PlayerPrefs unlock keys in Constants.
/// </summary>
public enum GUN_TYPE {
	AK47,
	M9GUN,
	HKGUN,
	M4A1,
	SNIPER
}
