/*
 * A crumb fragment spawned by CrumbCreator. Each time it is enabled it waits half a second and
 * destroys the object held in crumbling. While its trigger overlaps a Base it attaches to that
 * base, sits 0.1 in front on z and removes its collider, so it settles only once.
 */
using UnityEngine;
using System.Collections;

public class Crumb : MonoBehaviour {

    private CircleCollider2D circleColl;
    private SpriteRenderer spriteRenderer;

    public GameObject crumbling;

    void Awake()
    {
        // Caching here lets CrumbCreator call changeSprite right after Instantiate, because Awake
        // runs during Instantiate.
        circleColl = GetComponent<CircleCollider2D> ();
        spriteRenderer = GetComponent<SpriteRenderer> ();
    }

    void OnEnable()
    {
        StartCoroutine(destroyCrumblingObject());
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.CompareTag ("Base")) {

            transform.parent = other.transform;

            transform.position = new Vector3(other.transform.position.x, 
                                             other.transform.position.y, 
                                             other.transform.position.z-0.1f);
            Destroy(circleColl);
        }
    }

    public void changeSprite(Sprite s)
    {
        spriteRenderer.sprite = s;
    }

    IEnumerator destroyCrumblingObject()
    {
        
        yield return new WaitForSeconds(0.5f);

        Destroy(crumbling);
    }
}
