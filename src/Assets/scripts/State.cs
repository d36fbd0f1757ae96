/// <summary>
/// Game states with fixed integer values; Piece acts only in Playing, and UIDuringGameConfig checks
/// GameEnding.
/// </summary>
public enum State {
	Starting = 0,
	ConfiguringGame = 1,
	ConfiguringDuringPlay = 2,
	ConfiguringDuringTest = 3,
	Playing = 4,
	GameOverEnding = 5,
	GameEnding = 6,
	Tutoring = 7,
	Loading = 8,
	None = 9
}
