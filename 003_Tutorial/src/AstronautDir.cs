/// <summary>
/// Two enums with fixed integer values, where zero is each one's default.
/// </summary>
internal enum AstronautLookupMode {
	Undefined = 0,
	Up = 1,
	Down = 2
}

public enum AstronautDir {
	Simple = 0,
	TR = 1,
	TL = 2,
	T = 3
}
