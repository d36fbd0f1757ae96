/*
 * Shows short text and image messages through two scene objects found once in Awake. Each
 * showMessage coroutine fills static fields on MessageTextObject or MessageImageObject, toggles
 * the object off and on to restart it, waits, then sets showEffectSemaphore to 11.
 */
using UnityEngine;
using System.Collections;

public class GameMessage : MonoBehaviour
{
	public static GameObject messageTextObject;
	public static MessageImageObject messageImageObject;

	void Awake()
	{
		messageTextObject = GameObject.Find("MessageText");
		messageImageObject = GameObject.Find("MessageImage").GetComponent<MessageImageObject>();
	}

	public enum TextType
	{
		Information,
		Warning,
		Error
    }

	/// <summary>
	/// Text is split on '/' into lines, e.g. "A/B" fills line[0] and line[1]; empty text keeps the
	/// lines already shown. Time is raised to at least 0.5 s and the wait is time minus 0.5 s.
	/// Error, Information and Warning set semaphore 1, 2 and 3.
	/// </summary>
	public static IEnumerator showMessage(TextType type,string text, float time)
	{
		if(!string.IsNullOrEmpty(text))
		{
			if(time<0.5f){ time=0.5f;}
			string[] lines = text.Split('/');
			for(int c = 0; c < lines.Length; c++)
			{
				MessageTextObject.line[c].text = lines[c];
			}

		}
		switch(type){
			case TextType.Error: MessageTextObject.showEffectSemaphore = 1;break;
			case TextType.Information: MessageTextObject.showEffectSemaphore = 2;break;
			case TextType.Warning: MessageTextObject.showEffectSemaphore = 3;break;
		}
		messageTextObject.SetActive(false);
		messageTextObject.SetActive(true);
		yield return new WaitForSeconds(time-0.5f);

		MessageTextObject.showEffectSemaphore = 11;
    }
	public static IEnumerator showMessage(ImageType type,int indexImage,float time,float scaleInitial,float scaleFinal)
	{
		if(time<0.5f){ time=0.5f;}
		MessageImageObject.showEffectSemaphore = 1;
		MessageImageObject.arraySprite=type;
		// With index -1, a random sprite is picked from the array for the type; Random.Range with
		// ints excludes the upper bound.
		if(indexImage==-1)
		{
			int lenght=0;
			if(type==ImageType.Information) lenght=messageImageObject.InformationSprite.Length;
			if(type==ImageType.GameOver) lenght=messageImageObject.GameOverSprite.Length;
			if(type==ImageType.Ending) lenght=messageImageObject.EndingSprite.Length;
			indexImage=Random.Range(0,lenght);
		}
		MessageImageObject.spriteIndex=indexImage;
		MessageImageObject.scaleInitial =scaleInitial;
		MessageImageObject.scaleFinal=scaleFinal;
		messageImageObject.gameObject.SetActive(false);
		messageImageObject.gameObject.SetActive(true);
		yield return new WaitForSeconds(time-0.5f);

		MessageImageObject.showEffectSemaphore = 11;
	}

   
}
