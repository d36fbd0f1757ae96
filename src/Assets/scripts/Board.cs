/*
 * Holds the board's base slots; the constant gives their expected count, 25.
 */
using UnityEngine;

public class Board : MonoBehaviour {

    public const int TOTAL_PIECES_BASE = 25;
    public GameObject[] basePieces;
}
