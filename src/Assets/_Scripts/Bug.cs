/*
 * Base class for the moving bugs, with shared movement and targeting. Awake caches components,
 * looks up objects named "GameController" and "Board", and places the bug at a random start point.
 * The subclass calls start() and update(): start() picks a first target, and update() moves toward
 * it and calls the abstract action() on arrival. Subclasses then choose the next target from
 * action(). Below level index 122 a target is a random board base; from 122 up it is one of four
 * fixed bases.
 */
using UnityEngine;
using System.Collections;

public abstract class Bug : MonoBehaviour {

	public enum Type{
		Beetle, 
		Fly, 
		Frog
	};

	public GameObject basePiece;
	public Type type;
	public bool hasAlternationAnimationSpeed;

	protected Animator animator;
	protected GameController gameController;
	protected Board board;
	protected BoxCollider2D boxCollider;
	protected Vector3 newPos;
	protected bool canMove;
	protected float speed;

	protected abstract void action();

	protected void Awake(){
		animator = GetComponent<Animator> ();
		gameController = GameObject.Find ("GameController").GetComponent<GameController> ();
		board = GameObject.Find("Board").GetComponent<Board> ();
		boxCollider = GetComponent<BoxCollider2D> ();

		// Index 0 of each array is overwritten with a random pick from indexes 1 to 3 (the int
		// Range excludes 4). The loop rejects only the pair (3, 4), taken from index 2 of both
		// arrays. For example, if x becomes 3, y is redrawn until it is -3 or 12.
		int[] posX = new int[]{ 0,-3,3,9 };
		int[] posY = new int[]{ 0,-3,4,12 };
		posX [0] = posX [Random.Range (1, 4)];
		do {
			posY[0] = posY [Random.Range(1, 4)];
		}while(posX [0] == posX [2] && posY[0] == posY[2]);

		transform.position = new Vector3 (posX [0], posY [0], transform.position.z);
	}

	protected void start() {
        if (Level.currentIndexLevel < 122)
        {
            goNextPosition(false);
        }
        else
        {
            go2CornerPosition();
        }
    }

	protected void update() {
		// Releasing the O key sends the bug to a new random base at once, even in the middle of a
		// move.
		if (Input.GetKeyUp (KeyCode.O)) {
				goNextPosition(false);
			}

		if (canMove) {
			transform.position = Vector3.MoveTowards(transform.position, newPos, Time.deltaTime * speed);
			
			// MoveTowards returns the target exactly once it is within one step, so this equality
			// test does fire on arrival.
			if(transform.position == newPos) {
				canMove = false;
				action();
			}
		}
	}

	public void goNextPosition (bool findEmpty) {
        // The int Range yields 1 to 4, so the speed is 0.5, 1, 1.5 or 2.
        speed = (Random.Range(1, 5) * 0.5f); 	//Velocidade alterada
		
		animator.SetFloat ("Speed", speed);
		if (hasAlternationAnimationSpeed) {
			animator.speed = speed;
		}
        int posBase;
        // The Exists check stops the loop below from running forever when every base already has a
        // sealer; in that case any base may be picked.
        if (findEmpty && System.Array.Exists(board.basePieces, b => b.GetComponent<Base>().sealer == null))
        {
            do
            {
                posBase = Random.Range(0, Board.TOTAL_PIECES_BASE);
            } while (board.basePieces[posBase].GetComponent<Base>().sealer != null);
        }
        else
        {
            posBase = Random.Range(0, Board.TOTAL_PIECES_BASE);
        }

        newPos = new Vector3 (board.basePieces[posBase].transform.position.x, board.basePieces[posBase].transform.position.y, transform.position.z);
		canMove = true;
		lookAt (newPos);
	}

	public void go2CornerPosition () {
		if (this.gameObject.name.Equals ("Fly(Clone)"))
			speed = Random.Range (2, 4); 	//Velocidade alterada
		else
			speed = (Random.Range (1, 5) * 0.5f); 	//Velocidade alterada
		
		animator.SetFloat ("Speed", speed);
		if (hasAlternationAnimationSpeed) {
			animator.speed = speed;
		}
		// The draw of 0 to 3 is mapped to base indexes 0, 4, 20 and 24, so board.basePieces must
		// have at least 25 entries.
		int posBase = Random.Range(0, 4);        // gera o novo intervalo de 0-3
		if(posBase == 1)
			posBase = 4;
		if(posBase == 2)
			posBase = 20;
		if(posBase == 3)
			posBase = 24;

		newPos = new Vector3 (board.basePieces[posBase].transform.position.x, board.basePieces[posBase].transform.position.y, transform.position.z);
		canMove = true;
		lookAt (newPos);
	}

	protected void lookAt(Vector3 position){
		Vector3 relativePos = position - transform.position;
		// The angle is measured from the +x axis, so the bug's local x axis ends up pointing at
		// the target.
		float angle = Mathf.Atan2 (relativePos.y, relativePos.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
	}

	/// <summary>
	/// This is a coroutine, so it must be started with StartCoroutine. If the bug is moving, it
	/// stops, waits a tenth of a random integer between min (inclusive) and max (exclusive)
	/// seconds, then retargets. If the bug is not moving, it only waits.
	/// </summary>
	public IEnumerator pauseMove (int waitRangeMin, int waitRangeMax) {
		if (canMove) {
			animator.SetFloat ("Speed", 0);
			if (hasAlternationAnimationSpeed) {
				animator.speed = Random.Range (0.1f, 0.5f);
			}
			canMove = false;
			yield return new WaitForSeconds (Random.Range (waitRangeMin, waitRangeMax) / 10f);
			canMove = true;
			if (Level.currentIndexLevel < 122)
			{
				goNextPosition(false);
			}
			else
			{
				go2CornerPosition();
			}
		}
		else {
			yield return new WaitForSeconds (Random.Range (waitRangeMin, waitRangeMax) / 10f);
		}
	}

	void OnTriggerStay2D(Collider2D other) {  // pega referencia da casa abaixo da base
		if(other.gameObject.CompareTag("Base")) {
			basePiece = other.gameObject;
		} 
	}

}
