/*
 * Uses 2D trigger callbacks to keep otherConnector pointing at a connector tagged "Connector" that
 * overlaps this one. Setting Connected tints the parent Piece's sprite bluish for true and reddish
 * for false.
 */
using UnityEngine;

public class Connector : MonoBehaviour
{
    public Connector otherSide;
    public Connector otherConnector;
    SpriteRenderer parentRenderer;
    public bool connected;

    private void Awake()
    {
        // Requires a Piece with a SpriteRenderer above this object; changeColor tints that whole
        // sprite.
        parentRenderer = GetComponentInParent<Piece>().gameObject.GetComponent<SpriteRenderer>();
    }

    public bool Connected
    {
        get
        {
            return connected;
        }

        set
        {
            if(value)
            {
                changeColor(new Color(0.6f, 0.6f, 1, 1));
            }
            else
                changeColor(new Color(1, 0.6f, 0.6f, 1));
            connected = value;
        }
    }

	private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Connector"))
        {
            otherConnector = other.GetComponent<Connector>();
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Connector"))
        {
            // Any connector leaving clears the reference, even while another still overlaps;
            // OnTriggerStay2D sets it again on the next physics step.
            otherConnector = null;
        }
    }

    public void changeColor(Color color)
    {
        parentRenderer.color = color;
    }
}
