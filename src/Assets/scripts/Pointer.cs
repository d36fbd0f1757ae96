/*
 * Plays a short scale animation as click feedback. It is blue, or red on error, and deactivates
 * itself when the animation ends. clickDown shrinks the sprite from 2.5 to 0.5, and clickUp grows
 * it from 0.5 to 2.5.
 */
using UnityEngine;

public class Pointer : MonoBehaviour {

	Vector3 smallScale = new Vector3(0.5f, 0.5f, 1);
	Vector3 largeScale = new Vector3(2.5f, 2.5f, 1);
	Vector3 finalScale; 
	bool clickedDown = false;
	
	// Update is called once per frame
	void Update () 
	{		
		// The scale moves at 5 units/s along the vector; 2.5 to 0.5 spans about 2.83, so one
		// animation takes roughly 0.57 s.
		this.transform.localScale = Vector3.MoveTowards(this.transform.localScale, finalScale, 5f * Time.deltaTime);
		
		if (clickedDown) 
		{		
			// The 0.01 tolerance on x ends the animation. Update stops once inactive, until
			// clickDown or clickUp reactivates the object.
			if(this.transform.localScale.x <= finalScale.x + 0.01f)
				this.gameObject.SetActive(false);
			
		} else {
			
			if(this.transform.localScale.x >= finalScale.x - 0.01f)
				this.gameObject.SetActive(false);
		}
	}

	public void clickDown(bool error) 
	{
		clickedDown = true;
		this.GetComponent<SpriteRenderer>().color = !error ? Color.blue : Color.red;
		this.transform.localScale = largeScale;
		this.finalScale = smallScale;
		this.gameObject.SetActive(true);
	}

	public void clickUp(bool error) 
	{
		clickedDown = false;
		this.GetComponent<SpriteRenderer>().color = !error ? Color.blue : Color.red;
		this.transform.localScale = smallScale;
		this.finalScale = largeScale;
		this.gameObject.SetActive(true);
	}
}
