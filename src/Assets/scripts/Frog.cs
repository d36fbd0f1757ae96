using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// A frog bug that, when its action runs, stops briefly and smudges the piece sealed to the base it
/// reached. Its collider is opened for 0.5 to 1 second; then, if that base holds an unsealed piece
/// not named PecaNula(Clone) and without a Smudged(Clone) child, a copy of smudge is attached to
/// the piece and the frog heads for gonePos, where Update destroys it. Otherwise it moves on
/// through the Bug base class.
/// </summary>
public class Frog : Bug {

    public Sprite[] smudgedImage;
    public GameObject smudge;
    private InteractionReader interactionReader;
    Vector3 gonePos = new Vector3 (3.2f, 12, -3);
    private bool getout;

    protected override void action ()
    {
        StartCoroutine(smudgePiece());
    }

    void Start()
    {
        start ();
        // One random factor from 1.5 to 2.1 is used on x and y, so the frog keeps its proportions.
        float escala = Random.Range(1.5f, 2.1f);
        transform.localScale = new Vector3(escala,escala,1);
        interactionReader = GetComponentInChildren<InteractionReader> ();

        // The sprite is set on the smudge template once per frog, so every copy this frog
        // instantiates shares it.
        smudge.GetComponent<SpriteRenderer> ().sprite = smudgedImage [Random.Range (0, smudgedImage.Length)];
    }

    // Update is called once per frame
    void Update ()
    {
        update ();
        //Se sapinho acabou de sujar, sai de cena
        if (getout && transform.position == gonePos) 
        {  
            Destroy (gameObject);
        }
    }

    IEnumerator smudgePiece()
    {
        boxCollider.enabled = true;
        animator.SetFloat ("Speed", 0.0f);

        // A random 5 to 10 divided by 10, so the pause lasts 0.5 to 1 second.
        yield return new WaitForSeconds(Random.Range(5.0f,10.0f)/10);

        boxCollider.enabled = false;

        if (basePiece != null) 
        {
            try{

                // Throws when the base has no sealer or the sealer has no Piece; the catch then
                // only drops the base reference.
                Piece piece = basePiece.GetComponent<Base> ().sealer.GetComponent<Piece> ();

                //Nao suja peca selada
                if (! piece.IsSealed && piece.name != "PecaNula(Clone)") 
                {
                    bool has_smudged_image = false;
                      
                    //Verifica peça ainda não está suja
                    var childrenSprites = piece.GetComponentsInChildren<Transform>();
                    foreach (Transform childrenSprite in childrenSprites)
                    {
                        // A smudge copy is named Smudged(Clone), so a match means this piece
                        // already carries a smudge.
                        if (childrenSprite.gameObject.name == "Smudged(Clone)")
                        {
                            has_smudged_image = true;
                            break; 
                        }  
                    }

                    if(!has_smudged_image)
                    {
                        print ("GetComponent<SpriteRenderer>().sprite: " + GetComponent<SpriteRenderer>().sprite);
                        print ("smudgedImage[0]: " + smudgedImage[0]);
                        GameObject newSmudge = Instantiate (smudge);
                        newSmudge.transform.parent = piece.transform;
                        newSmudge.transform.position = new Vector3 (piece.transform.position.x, piece.transform.position.y, piece.transform.position.z - 0.1f);
                        getout = true;
                    }
                }
            }catch{
                basePiece = null;
            }finally{
                // The finally clears basePiece on every path, so a later action needs a base to be
                // set again.
                basePiece = null;
            }
        }

        // A frog that smudged heads for gonePos; one that did not takes the base class's bool
        // overload.
        if (getout) 
        {
            goNextPosition (gonePos);
        }
        else
        {
            base.goNextPosition(false);
        }
    }

    /// <summary>
    /// Overload taking a target point: speed 3 with the animator speed matched, the shared Bug
    /// fields newPos and canMove set, and the frog turned to face the target.
    /// </summary>
    protected void goNextPosition(Vector3 pos)
    {
        speed = 3.0f;
        animator.SetFloat ("Speed", speed);
        newPos = pos;
        canMove = true;
        lookAt (newPos);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Bumping into another frog or beetle clone calls the same bool overload as the path where
        // no smudge was left.
        if (coll.gameObject.name == "Frog(Clone)" || coll.gameObject.name == "Beetle(Clone)")
        {
            goNextPosition(false);
        }
    }

    void OnMouseDown()
    {
        interactionReader.OnMouseDown();

        // The click is first forwarded to the child InteractionReader; during in-game
        // configuration with SaveController.easterEgg set it also calls EasterEgg.nextLevel.
        if (SaveController.easterEgg && GameController.state == State.ConfiguringDuringPlay) {
            EasterEgg.nextLevel();
        }
    }

    void OnMouseUp()
    {
        interactionReader.OnMouseUp();
    }
}
