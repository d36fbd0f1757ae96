/*
 * Shows a floating TextMesh number that flies across the screen and then destroys itself. Callers
 * set the static fields before instantiating the prefab, because Start reads them. A penalty
 * starts at pointA and moves to pointB at 3 units/s. A bonus starts at pointB, moves to pointA at
 * 1.5 units/s, and adds timeBonus to actualTime on arrival.
 */
using UnityEngine;

public class Penalty : MonoBehaviour {

	public static int	timePenalty = 0;
	public static int 	timeBonus = 0;
	public static bool 	lostTime = true;
	
	private bool 		a2b;
	private int			generateAtLevel;
	private bool		penaltyOnTime = false;

	// pontos de onde os valores aparecem
	public static Vector3 pointA = new Vector3(4.8f, 9.8f, -10f);
	public static Vector3 pointB = new Vector3(-1.5f, 9.9f, -10f);
	// caso o valor for Vector3.Zero, pontoA ou pontoB será escolhido, senão o valor apontado
	// será usado como inicio do penaly
	public static Vector3 alternativeInitialPoint = Vector3.zero;


	// Use this for initialization
	void Start () {

		// lostTime is captured once, so later changes to the static do not alter this object's
		// direction.
		a2b = Penalty.lostTime;

		// A non-zero alternativeInitialPoint replaces the start point and always shows
		// timePenalty, while the direction still follows lostTime.
		if (Penalty.alternativeInitialPoint == Vector3.zero) {
			if (a2b) {
				gameObject.transform.position = pointA;
				gameObject.GetComponent<TextMesh>().text = Penalty.timePenalty.ToString ();
			} else {
				gameObject.transform.position = pointB;
				gameObject.GetComponent<TextMesh>().text = Penalty.timeBonus.ToString ();
			}
		} else {
			gameObject.transform.position = Penalty.alternativeInitialPoint;
			gameObject.GetComponent<TextMesh>().text = Penalty.timePenalty.ToString ();
		}

		generateAtLevel = Level.currentIndexLevel;

	}
	
	// Update is called once per frame
	void Update () {
		int numLevelMoved = Mathf.Abs(Level.currentIndexLevel - generateAtLevel);

		if (numLevelMoved > 0) 
			penaltyOnTime = true;

		// Moving two or more levels since creation forces the shared static timeBonus to 1. That
		// also affects later bonuses until a caller sets it again.
		if (numLevelMoved > 1) {
			Penalty.timeBonus  = 1;
			gameObject.GetComponent<TextMesh>().text = Penalty.timeBonus.ToString ();
			gameObject.GetComponent<TextMesh>().color = Color.red;

		}
		
		gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, !a2b ? pointA : pointB, Time.deltaTime  * (!a2b ? 1.5f : 3) );
		
		if(gameObject.transform.position == (!a2b ? pointA : pointB)) {

			if (numLevelMoved > 0)
				GameReference.gameController.MovesCount += 1;

			if (!a2b) 
				GameController.actualTime += Penalty.timeBonus;

			Destroy(gameObject);
		}

	}

	/// <summary>
	/// The penalty reaches TimeCount only if the level changed while this object existed.
	/// </summary>
	void OnDisable() {
		if(penaltyOnTime)
		GameReference.gameController.TimeCount += Penalty.timePenalty;
	}

}
