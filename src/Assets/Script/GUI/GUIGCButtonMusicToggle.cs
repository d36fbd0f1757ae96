/*
 * A click flips the global AudioController.MayPlay flag and shows sprite 0 while playing is
 * allowed and sprite 1 while it is not. OnEnable applies the same mapping, so the icon matches the
 * flag whenever the button reappears, including after something else has changed the flag.
 */
using UnityEngine;

public class GUIGCButtonMusicToggle : MonoBehaviour 
{
    public Sprite[] sprite;

    void OnMouseDown()
    {
        AudioController.MayPlay = !AudioController.MayPlay;

        int valueIndex = 0;

        if (AudioController.MayPlay)
            valueIndex = 0;
        else
            valueIndex = 1;

        changeSprite(valueIndex);
    }

    void OnEnable()
    {
        int valueIndex = 0;

        if (AudioController.MayPlay)
            valueIndex = 0;
        else
            valueIndex = 1;

        changeSprite(valueIndex);
    }

    public void changeSprite(int spriteIndex)
    {
        GetComponent<SpriteRenderer>().sprite = sprite[spriteIndex];
    }
}
