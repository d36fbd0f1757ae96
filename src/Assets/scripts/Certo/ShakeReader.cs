/*
 * Turns device shakes into game actions. Update records when the accelerometer's x axis swings
 * past +0.4 and past -0.4, and counts a shake when both swings fall within 0.5 s. The ShakeCount
 * setter then fires action once enough quick shakes build up. action spawns an adversity creature
 * and records a bug, or shows a Penalty bonus. A static four-second cooldown flag is shared by
 * every instance.
 */
using UnityEngine;
using System.Collections;

public class ShakeReader : MonoBehaviour {

	public const float PEAK = 0.4f;
	public const float TIME = 0.5f;

    public int goal = 0;   

	private float peakXp;
	private float peakXn;
	private float lastShake;
	private int  shakeCount = 0;
	public AdversityController adv;
	public GameObject penalty;
	
	/// <summary>
	/// Static, so one instance's cooldown also blocks action on every other ShakeReader.
	/// </summary>
	private static bool ready2Action = true;
	
    public int ShakeCount {
        get { return shakeCount; }
		set { 
			
			// A set more than 0.5 s after the previous one stores 0 instead of value. With goal 3,
			// four quick shakes are needed: the counts go 0, 1, 2, then 3 fires.
			if (Time.time - lastShake < TIME)
			{			
				shakeCount = value;
				
				if (shakeCount >= goal)  
				{        
					shakeCount = 0;     
					GameReference.gameController.MovesCount += 1;
					
					if(ready2Action)
							this.action();
					else
						AudioController.playSoundEffect(11);
				}
			}
			else 
			{
				shakeCount = 0;
			}
			
			lastShake  = Time.time;
        }
    }

	void Update () 
	{	
		if( Input.acceleration.x > ShakeReader.PEAK )
		{
			peakXp = Time.time;
		}		
		
		if( Input.acceleration.x < -ShakeReader.PEAK )
		{
			peakXn = Time.time;
		}
			
		// Both timestamps are cleared after counting, so each shake needs a fresh pair of opposite
		// swings.
		if( peakXp > 0 && peakXn > 0 && Mathf.Abs(peakXp - peakXn) < TIME)
		{
			ShakeCount += 1;
			peakXp = 0;
			peakXn = 0;
		}
		
		if (Input.GetKeyDown(KeyCode.Home))
		{
			ShakeCount += 1;
		}		
	}
	
	public void action() 
	{
		this.StartCoroutine(wait2NextAction());
		
		AudioController.playSoundEffect(0);
		
		// Creatures spawn only while fewer than 3 "Adversity"-tagged objects exist (level index
		// 121 and up) or fewer than 6 (below 121). Level 127 and up spawns nothing, but a bug is
		// still recorded.
		if(UnityEngine.GameObject.FindGameObjectsWithTag("Adversity").Length < (Level.CurrentIndexLevel >= 121 ? 3 : 6)) 
		{
			
	        if(Level.CurrentIndexLevel < 127)
			{
       			if(Level.CurrentIndexLevel < 120)
       			{

					// The integer Random.Range excludes its upper bound, so the cases run 1 to 3.
					switch( UnityEngine.Random.Range(1,4))
					{
					case 1:
						 Instantiate(this.adv.beetle);
						break;
					case 2:
						 Instantiate(this.adv.fly);
						break;
					case 3:
						Instantiate(this.adv.frog);
						break;
					}

				}else{

					Instantiate(this.adv.fly);
				}

			}
	        // adiciona 1 no numero de bugs contabilizados
			bool acessErro = false;
			try 
			{
				StartCoroutine( UnityEngine.GameObject.Find("GameData").GetComponent<GameData>().addBug() );
			} 
			catch 
			{
				acessErro = true;
			}
			
			// Any exception while reaching GameData leads here. The bonus is 10 below level 114,
			// 15 for levels 114 to 120, and 0 from 121. lostTime false makes the Penalty start at
			// pointB showing timeBonus.
			if(acessErro) // caso a tela não se o 'GameData'
			{
				if(Level.CurrentIndexLevel < 114 )
				{
					Penalty.timeBonus = 10;		
				}
				
				if (Level.CurrentIndexLevel >= 114 && Level.CurrentIndexLevel < 121 )
				{
					Penalty.timeBonus = 15;		
				}
				
				if (Level.CurrentIndexLevel >= 121) //Advanced and Hard Levels
				{
					Penalty.timeBonus = 0;		
				}
				
				Penalty.lostTime = false;
				Instantiate(this.penalty);
			}
        }        
       
	}	
	
	IEnumerator wait2NextAction() 
	{
		ShakeReader.ready2Action = false;
		yield return new WaitForSeconds(4f);
		ShakeReader.ready2Action = true;
	}

	void OnDisable()
	{
		// Restores the shared flag, so a cooldown that does not reach its end here cannot leave
		// every instance blocked.
		ShakeReader.ready2Action = true;
	}
}
