/// <summary>
/// Two kinds of upgrade, named like two of the TimerType values.
/// </summary>
public enum UpgradeType {
    Production,
	Lifetime
}
