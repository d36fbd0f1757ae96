/*
 * Handles a draggable board piece. A press counts a move, dragging shrinks the piece and makes it
 * follow the mouse, and release grows it back and snaps it onto the base it is over. Each release
 * during play also costs one second and spawns a Penalty. Releasing on the same base it was
 * pressed on starts a 90-degree turn spread over nine FixedUpdate steps. The static UnlockPiece
 * and DestroyPiece flags are one-shot modes shared by all pieces; the next release consumes them.
 */
using UnityEngine;

public class Piece : MonoBehaviour {
    
    public static BoardButtonAction boardButtonAction;
    public static CrumbCreator crumbleCreator;

    private static bool destroyPiece;
    private static bool unlockPiece;

    public static int totalOfStartPieces = 0;

    public GameObject penaltyObject;
    public SpriteRenderer sealer;
    public GameObject[] Connectors;
    public bool isSealed = false;
    public bool isSeated = false;
    public Transform onBasePiece = null;    
    private Vector3 reducedSize = new Vector3(0.6f, 0.6f, 1.0f);
    private Vector3 increasedSize = new Vector3(1.0f, 1.0f, 1.0f);    
    public bool reduceSize;
    public bool increaseSize;
    public bool isBeenDragged = false;
    private int contRotation = 99;
    private GameObject lastOnBasePiece;

    /// <summary>
    /// Setting either static flag needs boardButtonAction and BonusController.gameController
    /// assigned. True shows message 2 and button image 2; false restores image 0.
    /// </summary>
    public static bool DestroyPiece {
        get { return destroyPiece; }
        set {

            if (value) {
                BonusController.gameController.StartCoroutine (GameMessage.showMessage (ImageType.Information, 2, 4f, 1f, 5f));
                boardButtonAction.changeImage (2);
            } else {
                boardButtonAction.changeImage (0);
            }

            destroyPiece = value;
        }
    }

    public static bool UnlockPiece {
        get { return unlockPiece; }
        set {

            if (value) {
                BonusController.gameController.StartCoroutine (GameMessage.showMessage (ImageType.Information, 3, 4f, 1f, 5f));
                boardButtonAction.changeImage (1);
            } else {
                boardButtonAction.changeImage (0);
            }

            unlockPiece = value;
        }
    }

    /// <summary>
    /// Sealing shows the sealer sprite and tints the piece; unsealing restores white.
    /// </summary>
    public bool IsSealed {
        get { return isSealed; }
        set {
            if (value) {
                this.sealer.enabled = true;
                GetComponent<SpriteRenderer> ().color = new Color (0.9f, 0.9f, 0.7f);
            } else {
                this.sealer.enabled = false;
                GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
            }

            isSealed = value;
        }
    }

    /// <summary>
    /// Releasing over a base snaps the piece to the base's x and y at z 1, marks it seated, and
    /// registers it as that Base's sealer. With no base, it stays unseated where it was dropped.
    /// </summary>
    public bool IsBeenDragged {
        get { return isBeenDragged; }
        set {

            if (value) {
                this.reduceSize = true;
                this.increaseSize = false;
                this.isSeated = false;
            } else {
                this.reduceSize = false;
                this.increaseSize = true;

                if (this.onBasePiece == null) {
                    this.isSeated = false;
                } else {                
                    this.transform.position = new Vector3 (onBasePiece.position.x, onBasePiece.position.y, 1);            
                    this.isSeated = true;
                    this.onBasePiece.GetComponent<Base> ().sealer = this.gameObject;
                }
            }

            isBeenDragged = value;            
        }
    }

    // Update is called once per frame
    void Update() {

        // RotateTowards also moves the vector's length by up to deltaTime per frame, so the scale
        // eases toward the target. Growth snaps to 1 once x passes 0.99.
        if (this.reduceSize) {
            transform.localScale = Vector3.RotateTowards(transform.localScale,
                                                       reducedSize, Time.deltaTime, Time.deltaTime);
        }

        if (this.increaseSize) {
            transform.localScale = Vector3.RotateTowards(transform.localScale,
                                                       increasedSize, Time.deltaTime, Time.deltaTime);
            if (transform.localScale.x > 0.99f) {
                transform.localScale = increasedSize;
                this.increaseSize = false;
            }
        }

        // U and B keys set the one-shot modes directly.
        if (Input.GetKeyUp(KeyCode.U)) UnlockPiece = true;
        if (Input.GetKeyUp(KeyCode.B)) DestroyPiece = true;
    }

    void OnMouseDown() {

        GameReference.gameController.MovesCount += 1;

        GameController.lastPieceSelected = this.transform;

        if (this.onBasePiece != null)
            lastOnBasePiece = this.onBasePiece.gameObject;
    }

    void OnMouseDrag() {

        if (GameController.state == State.Playing) {
            // A piece that is both sealed and seated cannot move; either condition alone still
            // allows dragging.
            if (!this.IsSealed || !this.isSeated) {
                transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
                                                 Camera.main.ScreenToWorldPoint(Input.mousePosition).y,
                                                 0);
                this.IsBeenDragged = true;
            }
        }
    }
    
    void OnMouseUp() {

        this.IsBeenDragged = false;

        if (GameController.state == State.Playing) {
            // Every release while playing costs one second, and the Penalty object shows 1 flying
            // from pointA.
            GameController.actualTime--;
            Penalty.timePenalty = 1;
            Penalty.lostTime = true;
            Instantiate (this.penaltyObject);
        }

        // lastOnBasePiece is the base under the piece at press. Dropping back on a base with the
        // same name is treated as a tap and rotates.
        if (lastOnBasePiece != null && onBasePiece != null && lastOnBasePiece.name == onBasePiece.name) {
            this.rotate ();
        }

        // Unlock is consumed only by a sealed piece. Otherwise a pending destroy mode crumbles and
        // destroys whichever piece was released.
        if (UnlockPiece && this.IsSealed) {
            AudioController.playSoundEffect (11);
            this.IsSealed = false;
            UnlockPiece = false;

        } else if (DestroyPiece) {
            AudioController.playSoundEffect (8);
            crumbleCreator.crumble (this.transform);
            Destroy(this.gameObject);
            DestroyPiece = false;
        }
    }

    /// <summary>
    /// A turn starts only on an unsealed piece that is not already turning. Resetting the counter
    /// to 0 lets FixedUpdate run its nine steps. Returns whether a turn started.
    /// </summary>
    public bool rotate() {
        try {
            if (!this.isSealed && this.contRotation >= 9) {                
                this.contRotation = 0;
                return true;
            } else {
                return false;
            }
        }
        catch {
            print("MESSAGE: Nao ha peça selecionada para rotacionar.");
            return false;
        }
    }
    
    void FixedUpdate() {   
       
        try {
            // contRotation starts at 99, meaning idle. Nine steps of -10 degrees make one
            // 90-degree clockwise turn.
            if(this.contRotation < 9) {
                this.transform.RotateAround(this.transform.position, Vector3.forward, -10f);
                this.contRotation++;
            }
        }
        catch {
            print("Erro: <Nao identificado>");
        }
    }
}
