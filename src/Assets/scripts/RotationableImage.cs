/*
 * Spins and scales the object from device tilt: x acceleration drives spin speed and z
 * acceleration sets size.
 */
using UnityEngine;

public class RotationableImage : MonoBehaviour 
{

	public float rotationSpeed = 0;
	public float maxRotationSpeed = 0;
	public float scaleSpeed = 0;
	public float scaleSize = 0;
	
	void _Update () {

		// Tilt is accumulated, so speed builds up over calls, clamped to ±maxRotationSpeed degrees
		// per call.
		rotationSpeed += - Input.acceleration.x;
		
		if (rotationSpeed >= maxRotationSpeed)
		{	
			rotationSpeed = maxRotationSpeed;		
			
		}
		
		if (rotationSpeed <= -maxRotationSpeed)
		{
			rotationSpeed = - maxRotationSpeed;
		}
		
		transform.RotateAround(transform.position, Vector3.forward, rotationSpeed);		
		
		// Truncates -z to hundredths, then scales by 0.1. For example z = -0.57 gives 57 and a
		// size of 5.7, clamped to 1 through 10.
		scaleSize =  (int)(-Input.acceleration.z * 100) * 0.1f;
		
		if (scaleSize < 1)
			scaleSize = 1;
		
		if (scaleSize > 10)
			scaleSize = 10;

		
			transform.localScale = Vector3.MoveTowards(transform.localScale,
			                                           new Vector3(scaleSize, scaleSize,1), 
			                                           scaleSpeed * Time.deltaTime);
	}
}
