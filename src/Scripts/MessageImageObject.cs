/*
 * Shows a sprite message that fades in, waits for input and then fades out, while it grows to a
 * target scale. Other code sets the static fields arraySprite, spriteIndex, scaleInitial,
 * scaleFinal and showEffectSemaphore before enabling the object. showEffectSemaphore works as a
 * state value: 1 to 3 fade in to 0.9 alpha, 99 waits, and 11 fades out to 0.1 alpha and then
 * deactivates the object.
 */
using UnityEngine;


public class MessageImageObject : MonoBehaviour
{
	public Sprite[] InformationSprite;
	public Sprite[] GameOverSprite;
	public Sprite[] EndingSprite;
	
	public static SpriteRenderer spriteRenderer;
	public static bool start2Appear = false;
	public static byte showEffectSemaphore = 0;
	public static ImageType arraySprite;
	public static int spriteIndex;
	public static float scaleInitial;
	public static float scaleFinal;

	void Awake()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Starts fully transparent at the initial scale and picks the sprite from the array named by
	/// arraySprite.
	/// </summary>
	void OnEnable()
	{
		spriteRenderer.color = new Color(1, 1, 1, 0);
		transform.localScale = new Vector3(scaleInitial, scaleInitial, 1);

		switch(arraySprite)
		{
			case ImageType.Information:
				spriteRenderer.sprite = InformationSprite[spriteIndex];
				break;
			case ImageType.GameOver:
				spriteRenderer.sprite = GameOverSprite[spriteIndex];
				break;
			case ImageType.Ending:
				spriteRenderer.sprite = EndingSprite[spriteIndex];
				break;
		}
	}

	void Update()
	{
		// At 2 alpha per second, fading in from 0 to 0.9 takes about 0.45 seconds.
		if (showEffectSemaphore > 0 && showEffectSemaphore < 4)
		{
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g,
				spriteRenderer.color.b, Mathf.MoveTowards(spriteRenderer.color.a, 0.9f, 2f * Time.deltaTime));

			if (spriteRenderer.color.a >= 0.9f)
				showEffectSemaphore = 99;
		}
		else if (showEffectSemaphore == 11)
		{
		spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g,
				spriteRenderer.color.b, Mathf.MoveTowards(spriteRenderer.color.a, 0f, 2f * Time.deltaTime));
			if (spriteRenderer.color.a <= 0.1f)
			{
				showEffectSemaphore = 99;
				gameObject.SetActive(false);
			}
		}

		// The scale only grows, at one unit per second, until it reaches scaleFinal.
		if (transform.localScale.x < scaleFinal)
		{
			transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(scaleFinal, scaleFinal, 1), 1f *Time.deltaTime);
		}

		// A key press or left click starts the fade out only while the message is waiting and the
		// loaded scene index is below 2.
		if (showEffectSemaphore == 99 && Application.loadedLevel < 2)
		{
			if(Input.anyKeyDown || Input.GetMouseButtonDown(0))
			{ showEffectSemaphore = 11; }
		}
	}
}
