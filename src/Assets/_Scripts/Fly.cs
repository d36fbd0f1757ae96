/*
 * Makes a bug that moves pieces between bases. On arrival in pickup mode it briefly enables its
 * collider to learn which base it is on, then lifts that base's sealer piece unless the piece
 * reports IsSealed. Update then drags the carried piece along with it. On its next arrival it
 * drops the piece on the base named in the piece's onBasePiece, but only if that base's sealer is
 * empty. Otherwise it heads for a random base with an empty sealer and tries again there.
 */
using UnityEngine;
using System.Collections;

public class Fly : Bug {
	
	public GameObject pickedup;

	private bool pickup = true;

	void Start () {
		start ();

		float size = Random.Range (1f, 1.5f);
		transform.localScale = new Vector3(size, size, 1);
	}
	protected override void action() {
		if (pickup) {	//Acao enquanto em repouso
			StartCoroutine(pickupPiece());
		} else { //Acao enquanto em Move.
			if(pickedup != null){
				// The drop target is the base recorded on the piece, not the base under the fly at
				// that moment.
				Base base_ = pickedup.GetComponent<Piece>().onBasePiece.GetComponent<Base>();
				
				print ("BASE PIECE: " + pickedup.GetComponent<Piece>().onBasePiece.name);
				if(base_.sealer == null) {
					base_.sealer = pickedup;
					pickedup.transform.position = new Vector3(base_.transform.position.x, base_.transform.position.y, 1);
					pickedup = null;
					if (Level.currentIndexLevel < 122)
					{
						goNextPosition(false);
					}
					else
					{
						go2CornerPosition();
					}
					pickup = true;
                }
                else
                {
                    if (Level.currentIndexLevel < 122)
                    {
                        goNextPosition(true);
                    }
                    else
                    {
                        go2CornerPosition();
                    }
                }
			}
			
		}
	}

	void Update() {
		update ();
		if (pickedup != null) {
			// The piece follows the fly in x and y but keeps its own z, which was set when it was
			// lifted.
			pickedup.transform.position = new Vector3 (transform.position.x, transform.position.y, pickedup.transform.position.z);
		}
	}

	IEnumerator pickupPiece() { // Tenta pegar piece de base com sealer
		// Clearing the reference first means only a base touched by the trigger during the 0.25 s
		// window counts. If none is touched, the lookups below throw, and the catch leaves nothing
		// picked up.
		basePiece = null;

		boxCollider.enabled = true;
		yield return new WaitForSeconds (.25f);
		boxCollider.enabled = false;
		try {
            if (basePiece.GetComponent<Base>().sealer.GetComponent<Piece>().IsSealed)
            {
                pickedup = null;
            }
            else
            {
                pickedup = basePiece.GetComponent<Base>().sealer;
                // Lifting the piece to the fly's z plus 0.5 changes its depth while it is carried.
                pickedup.transform.position = new Vector3(pickedup.transform.position.x, pickedup.transform.position.y, transform.position.z + 0.5f);
                pickedup.GetComponent<Piece>().isSeated = false;
            }
        }
		catch {
			pickedup = null;
		}
		
		try{
			if(pickedup == null){
				if (Level.currentIndexLevel < 122)
				{
					goNextPosition(false);
				}
				else
				{
					go2CornerPosition();
				}
			}
			else{		
				pickup = false;
				// Only the piece's own sealer field is cleared here, and only after a successful
				// pickup, because pickedup is non-null in this branch.
				basePiece.GetComponent<Base>().sealer.GetComponent<Piece> ().sealer = null;
				if (Level.currentIndexLevel < 122)
				{
					goNextPosition(true);
				}
				else
				{
					go2CornerPosition();
				}
			}
		}
		catch {
			pickedup = null;
		}
	}
}
