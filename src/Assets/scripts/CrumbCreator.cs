/*
 * Spawns a crumb at a piece's position when Piece calls crumble through the static reference set
 * in Awake. The crumb takes the piece's sprite color and a random rotation of 0 to 359 whole
 * degrees about that position.
 */
using UnityEngine;

public class CrumbCreator : MonoBehaviour {

    public GameObject crumb;
    public Sprite[] sprite;

    void Awake()
    {
        Piece.crumbleCreator = this;
    }

    public void crumble(Transform piece)
    {
        // Weighted pick from 0 to 99: under 45 gives sprite 0, under 90 sprite 1, else sprite 2;
        // 72 picks sprite 1.
        int pick = Random.Range (0, 100);

        if (pick < 45) {
            pick = 0;
        } else if (pick < 90) {
            pick = 1;
        } else if (pick < 100) {
            pick = 2;
        }

        transform.position = piece.position;

        GameObject newCrumb = Instantiate (crumb);

        newCrumb.transform.position = piece.position;
        newCrumb.GetComponent<Crumb> ().changeSprite(sprite [pick]);
        newCrumb.GetComponent<SpriteRenderer> ().color = piece.GetComponent<SpriteRenderer> ().color;

        newCrumb.transform.RotateAround (transform.position, Vector3.forward, Random.Range (0, 360));
    }

    void Update () {
	
	}
}
