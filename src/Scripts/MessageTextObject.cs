/*
 * Fades a tinted message backdrop in and out, and shows or hides its child TextMesh lines. The
 * value of showEffectSemaphore when the object is enabled picks the tint: 1 error, 2 information,
 * 3 warning. FixedUpdate fades the backdrop to 0.9 alpha and then shows the lines. State 11 fades
 * it out, clears and hides the lines, and deactivates the object.
 */
using UnityEngine;

public class MessageTextObject : MonoBehaviour
{
	public static SpriteRenderer spriteRenderer;
	public static bool start2Appear = false;
	public static byte showEffectSemaphore = 0;
	public static TextMesh[] line;

	static Color colorError = new Color(1f, 0.8f, 0.8f, 0.9f);
	static Color colorInformation = new Color(0.9f, 0.9f, 1f, 0.9f);
	static Color colorWarning = new Color(1f, 1f, 0.8f, 0.9f);

	void Awake()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		// Collects every child TextMesh once and blanks its text.
		line = GetComponentsInChildren<TextMesh>();
		foreach(TextMesh oneLine in line)
		{ oneLine.text = string.Empty; }
	}

	void OnEnable()
	{
		switch(showEffectSemaphore)
		{
			case 1:
				spriteRenderer.color = new Color(colorError.r, colorError.g, colorError.b, 0f);
				break;
			case 2:
				spriteRenderer.color = new Color(colorInformation.r, colorInformation.g, colorInformation.b, 0f);
				break;
			case 3:
				spriteRenderer.color = new Color(colorWarning.r, colorWarning.g, colorWarning.b, 0f);
				break;
		}
	}

	/// <summary>
	/// Runs at the fixed timestep, where Time.deltaTime gives the fixed step length, so the fade
	/// takes about 0.45 seconds.
	/// </summary>
	void FixedUpdate()
	{
		if (showEffectSemaphore > 0 && showEffectSemaphore < 4)
		{
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g,
				spriteRenderer.color.b, Mathf.MoveTowards(spriteRenderer.color.a, 0.9f, 2f * Time.deltaTime));

			if (spriteRenderer.color.a >= 0.9f)
			{
				foreach (TextMesh oneLine in line)
				{ oneLine.gameObject.SetActive(true); }
				showEffectSemaphore = 99;
			}
		}
		else if (showEffectSemaphore == 11)
		{
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g,
				spriteRenderer.color.b, Mathf.MoveTowards(spriteRenderer.color.a, 0f, 2f * Time.deltaTime));

			if (spriteRenderer.color.a <= 0.1f)
			{
				foreach (TextMesh oneLine in line)
				{ oneLine.text = string.Empty; oneLine.gameObject.SetActive(false); }
				showEffectSemaphore = 99;
				gameObject.SetActive(false);
			}
		}
	}
}
