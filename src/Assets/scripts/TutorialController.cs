/*
 * Plays a scripted tutorial. showTutorial runs a timed sequence of sounds, cursor moves and taps,
 * and piece turns, then loads the Game scene after about 20.5 s. The sequence drives the motion by
 * setting moveCursor.moveTo, which Update follows at moveTime units/s; the piece is carried along
 * while movePiece is true. Setting contRotation to 0 makes FixedUpdate turn the piece 90 degrees.
 * Escape skips straight to the game.
 */
using UnityEngine;
using System.Collections;

public class TutorialController : MonoBehaviour 
{
	public AudioController audioController;	
	public TextMesh tutText;
	public GameObject cursor;
	public GameObject piece;
	public GameObject oneSec;
	
	/// <summary>
	/// moveTo equal to noMove means the cursor is idle; moveTime is its speed in units per second.
	/// </summary>
	public struct Movement
	{
		public bool movePiece;
		public Vector2 moveTo;
		public Vector2 noMove;
		public int moveTime; 
	}

	Movement moveCursor = new Movement();

	int contRotation = 99;
	
	void Awake() 
	{
		// Uses the saved camera size when present, otherwise 6.6.
		if( PlayerPrefs.HasKey("DZPOGraphicSize") )
			Camera.main.orthographicSize = PlayerPrefs.GetFloat("DZPOGraphicSize");
		else 
			Camera.main.orthographicSize = 6.6f;	
	}

	// Use this for initialization
	void Start () 
	{
		tutText.text = "-  T U T O R I A L  -";

		// (999, 999) marks no target, so Update does nothing until showTutorial sets one.
		moveCursor.noMove = new Vector2(999, 999);
		moveCursor.moveTo = moveCursor.noMove;
		moveCursor.moveTime = 2;
		moveCursor.movePiece = true;

		this.cursor.GetComponent<SpriteRenderer>().color = Color.cyan;
		cursor.transform.position = new Vector3(-1.55f, -0.55f, cursor.transform.position.z);
		StartCoroutine(showCursor(0f));
		StartCoroutine(showTutorial());
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Game");
		}
	
		if(moveCursor.moveTo != moveCursor.noMove) 
		{			
			cursor.SetActive(true);
			// Both points become Vector3 with z 0, so a moving cursor is placed at z 0.
			cursor.transform.position = Vector3.MoveTowards((Vector2)cursor.transform.position, moveCursor.moveTo, Time.deltaTime  * moveCursor.moveTime );
			
			// MoveTowards reaches the target exactly, so zero distance ends the move. The cursor
			// then stays visible for 1 s and the target is cleared.
			if(Vector2.Distance(cursor.transform.position, moveCursor.moveTo) == 0) 
			{
				StartCoroutine(showCursor(1));
				moveCursor.moveTo = moveCursor.noMove;
			}

			if(moveCursor.movePiece) 
			{
				// The carried piece keeps z 1, matching where Piece places seated pieces.
				piece.transform.position = new Vector3(cursor.transform.position.x,
                                                       cursor.transform.position.y, 
				                                       1);
			}
		}
	}
	
     /// <summary>
     /// Shows the cursor for time seconds; 0 hides it again after one frame.
     /// </summary>
     IEnumerator showCursor(float time) 
     {
     	cursor.SetActive(true);
		yield return new WaitForSeconds(time);
	 	cursor.SetActive(false);
		
		
     }

	void FixedUpdate()
	{
		if(this.contRotation < 9) 
		{
			this.piece.transform.RotateAround(this.piece.transform.position, Vector3.forward, -10f);
			this.contRotation++;
		}
	}
	
	IEnumerator showTutorial()
	{
		AudioController.playShortTrack(0);
		yield return new WaitForSeconds(2f);

		StartCoroutine(showCursor(1));
		yield return new WaitForSeconds(1f);

		AudioController.playSoundEffect(0);
		// A drag from (-1.55, -0.55) to (1.6, 1.15) spans about 3.58 units at 2 units/s, so it
		// takes about 1.8 s of the 4 s wait.
		moveCursor.moveTo = new Vector2(1.6f, 1.15f);		
		yield return new WaitForSeconds(4f);
		
		cursor.transform.position = new Vector3(0f, 3, cursor.transform.position.z);
		StartCoroutine(showCursor(1f));
		yield return new WaitForSeconds(1f);

		this.contRotation = 0;
		AudioController.playSoundEffect(4);
		yield return new WaitForSeconds(1f);

		cursor.transform.position = new Vector3(1.65f, 1f, cursor.transform.position.z);
		StartCoroutine(showCursor(1f));
		yield return new WaitForSeconds(1f);

		this.contRotation = 0;
		AudioController.playSoundEffect(4);
		yield return new WaitForSeconds(1f);

		// Red cursor and a detached piece: the next three moves animate the cursor only, each
		// finishing well within its 1.5 s.
		this.cursor.GetComponent<SpriteRenderer>().color = Color.red;        
        this.moveCursor.movePiece = false;
		yield return new WaitForSeconds(1f);

		AudioController.playSoundEffect(1);
		cursor.transform.position = new Vector3(0f, 1f, cursor.transform.position.z);
		this.moveCursor.moveTo = new Vector2(-0.8f, 1.5f);
        yield return new WaitForSeconds(1.5f);

		 AudioController.playSoundEffect(1);
        cursor.transform.position = new Vector3(0f, -2f, cursor.transform.position.z);
        this.moveCursor.moveTo = new Vector2(0.8f, -2.8f);
        yield return new WaitForSeconds(1.5f);

		AudioController.playSoundEffect(1);
        cursor.transform.position = new Vector3(1.6f, -2f, cursor.transform.position.z);
        this.moveCursor.moveTo = new Vector2(1.65f, -3f);
        yield return new WaitForSeconds(1.5f);

		this.cursor.GetComponent<SpriteRenderer>().color = Color.cyan;

		yield return new WaitForSeconds(2f);

		AudioController.playSoundEffect(3);
		cursor.transform.position = new Vector3(-1.55f, 2.85f, cursor.transform.position.z);
		StartCoroutine(showCursor(1f));
		yield return new WaitForSeconds(2f);
		
		Application.LoadLevel("Game");
	}
}
