/*
 * A stain that settles onto the first Base its trigger stays on. It first tries the piece sealed
 * to that base: older spots on the piece are destroyed and this one becomes its child, 0.1 in
 * front on z. If that throws, as when the base has no sealer, the catch does the same on the base
 * itself. The collider is then removed so the spot settles only once.
 */
using UnityEngine;

public class Spot : MonoBehaviour 
{
    public CircleCollider2D circleColl;
    public SpriteRenderer spriteRenderer;

    void Awake()
    {
        circleColl = GetComponent<CircleCollider2D> ();
        spriteRenderer = GetComponent<SpriteRenderer> ();
    }

    void OnEnable()
    {
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.CompareTag ("Base")) 
        {
            try
            {
                GameObject basePiece = other.GetComponent<Base>().sealer;

                // This spot is not yet a child of the piece, so the loop removes only older spots.
                foreach (Spot spot in basePiece.GetComponentsInChildren<Spot>()) {
                    Destroy (spot.gameObject);
                }

                transform.parent = basePiece.transform;

                transform.position = new Vector3(basePiece.transform.position.x,
                                                 basePiece.transform.position.y,
                                                 basePiece.transform.position.z-0.1f);
            }catch{
                foreach(Spot spot in other.GetComponentsInChildren<Spot> ()){
                    Destroy(spot.gameObject);
                }
                transform.parent = other.transform;

                transform.position = new Vector3 (other.transform.position.x, 
                                                  other.transform.position.y, 
                                                  other.transform.position.z-0.1f);
            }
            // Without the collider OnTriggerStay2D stops firing, so the spot is not moved again.
            Destroy(circleColl);
        }
    }
}
