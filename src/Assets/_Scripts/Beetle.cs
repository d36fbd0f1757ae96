using UnityEngine;
using System.Collections;

public class Beetle : Bug {

	private InteractionReader interactionReader;
	/// <summary>
	/// Starts at 99 so FixedUpdate does not rotate until a rotation succeeds. Resetting it to 0
	/// gives 9 steps of -10°, a 90° clockwise turn.
	/// </summary>
	private int contRotation = 99;

	protected override void action() {
		StartCoroutine(rotatePiece());
	}

	void Start () {
		start ();

		float size = Random.Range (1f, 1.3f);
		transform.localScale = new Vector3(size, size, 1);
		interactionReader = GetComponentInChildren<InteractionReader> ();
	}

	void Update() {
		update ();
	}

	//*****Acao enquanto em repouso
	IEnumerator rotatePiece() {
        // The collider is on only during the idle wait, so OnTriggerStay2D can record the base
        // under the beetle.
        boxCollider.enabled = true;

        animator.SetFloat("Speed", 0); //Atualiza para o estado idle (frame com cabeça)
        // The integer range 0..24 divided by 10 gives a wait of 0 to 2.4 s.
        yield return new WaitForSeconds (Random.Range (0, 25) / 10f);
		boxCollider.enabled = false;

		//Verifica se há alguma piece com um sealer em cima para ser rotacionada
        if (basePiece != null)
        {
            var base_ = basePiece.GetComponent<Base>();
            
			try { 
				if (base_.sealer.GetComponent<Piece> ().rotate ()) { // rotate retorna se ouve ou nao rotacao
					contRotation = 0;
				}
			} catch (System.Exception) {
				basePiece = null;
			}

        }
        // Waits 1.0 to 2.4 s before moving on.
        yield return new WaitForSeconds(Random.Range(10, 25) / 10f);

        if (Level.currentIndexLevel < 122)
        {
            goNextPosition(false);
        }
        else
        {
            go2CornerPosition();
        }
    }

	void FixedUpdate(){
		try{
            if (contRotation < 9)
            {
                transform.RotateAround(transform.position, Vector3.forward, -10f);
                contRotation++;
            }
        }
		catch { print ("Erro: <Nao identificado>"); }
	}

	//Verifica colisao com outros beetle e se estiver com outro beetle chama o metodo. Separado para evitar deadlock entre os beetle.
	void OnCollisionEnter2D(Collision2D coll){
		// Compares clone names, so only spawned Frog and Beetle copies make it move away.
		if (coll.gameObject.name == "Frog(Clone)" || coll.gameObject.name == "Beetle(Clone)") {
			if (Level.currentIndexLevel < 122)
			{
				goNextPosition(false);
			}
			else
			{
				go2CornerPosition();
			}
		}
	}	

	void OnMouseDown(){
		interactionReader.OnMouseDown ();
	}
	
	void OnMouseUp(){
		interactionReader.OnMouseUp ();
	}
}
