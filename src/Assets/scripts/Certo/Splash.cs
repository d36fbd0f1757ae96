/*
 * Fades a black overlay from nearly opaque to clear and holds it until five seconds have passed.
 * It then fades back to opaque and loads the Game scene.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	
	public SpriteRenderer splashScreen;
	float alpha;
	bool appear;
	bool disappear;
	
	void Start () {
		alpha = 0.99f;
		StartCoroutine(showSplah());
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(appear)
			alpha = Mathf.MoveTowards(alpha, 0f, Time.deltaTime * 0.5f);
				
		if(disappear)
			alpha = Mathf.MoveTowards(alpha, 1f, Time.deltaTime * 0.5f);
		
		splashScreen.color = new Color(0f,0f,0f,alpha);
		
		// MoveTowards lands exactly on 1, so this test holds. The clear-to-opaque fade takes 2 s,
		// so the load comes about 7 s after Start.
		if (alpha == 1)
			Application.LoadLevel("Game");		
	}
	
	IEnumerator showSplah()
	{						
		appear = true;
		yield return new WaitForSeconds(5f);
		
		appear = false;
		disappear = true;		
	}
}
