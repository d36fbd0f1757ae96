/// <summary>
/// Image categories with fixed integer values; Piece passes Information to GameMessage.showMessage.
/// </summary>
public enum ImageType {
	Information = 0,
	GameOver = 1,
	Ending = 2
}
