using UnityEngine;

/// <summary>
/// Base.
/// 
/// </summary>
public class Base : MonoBehaviour 
{

	//Numero da posicao na base do tabuleiro (0..24)
	public int position;
	
	/// <summary>
	/// Peça que esta aderida a base.
	/// </summary>
	public GameObject sealer;
		
	/// <summary>
	/// An empty base tells an overlapping piece it is over this base; a base that already holds a
	/// sealer ignores new pieces.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if (sealer == null && other.CompareTag ("Piece")) // Se esta base esta vazia e colide com uma peça.
		{
            other.GetComponent<Piece>().onBasePiece = transform;
        }
	}

	void OnTriggerExit2D (Collider2D other) 
	{
		// The base is freed only when its own sealer leaves, not when any other collider exits.
		if(sealer != null && sealer.GetInstanceID() == other.gameObject.GetInstanceID())
		{
			sealer = null;
		}
	}

}
