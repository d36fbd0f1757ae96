/*
 * Leaves a stain where a bug was destroyed and plays this object's particle system there. The
 * Vector3 overload spawns a loose spot that settles onto a base by itself; the GameObject overload
 * parents a spotDummy copy to a carried piece, 0.1 in front on z. Both choose a random sprite and
 * a rotation of 0 to 359 whole degrees.
 */
using UnityEngine;

public class SpotCreator : MonoBehaviour {

    public GameObject spot;
    public GameObject spotDummy;
    public Sprite[] sprite;

    public void fleck(Vector3 pos)
    {
        // The emitter is moved first so the particles and the rotation pivot sit at the target
        // point.
        transform.position = pos;
        GetComponent<ParticleSystem> ().Play ();

        GameObject newSpot = Instantiate (spot);

        newSpot.transform.position = pos;
        newSpot.GetComponent<Spot> ().spriteRenderer.sprite = sprite [Random.Range (0, sprite.Length)];
        newSpot.transform.RotateAround (transform.position, Vector3.forward, Random.Range (0, 360));
    }

    public void fleck(GameObject pickedPiece)
    {
        transform.position = pickedPiece.transform.position;
        GetComponent<ParticleSystem> ().Play ();

        GameObject newSpot = Instantiate (spotDummy);

        newSpot.transform.parent = pickedPiece.transform;

        newSpot.transform.position = new Vector3(pickedPiece.transform.position.x, 
                                                 pickedPiece.transform.position.y, 
                                                 pickedPiece.transform.position.z-0.1f);
        
        // The upper bound is exclusive, so only sprites 0 to 2 are used here, while the other
        // overload draws from the whole array; the array needs at least three sprites.
        newSpot.GetComponent<Spot> ().spriteRenderer.sprite = sprite [Random.Range (0, 3)];
        newSpot.transform.RotateAround (transform.position, Vector3.forward, Random.Range (0, 360));
    }

    void Update () {
	
	}
}
