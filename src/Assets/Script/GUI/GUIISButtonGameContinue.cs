/*
 * A click plays a sound effect and calls gameController.startGameContinue; the public changeSprite
 * swaps the button image by index into the sprite array.
 */
using UnityEngine;

public class GUIISButtonGameContinue : MonoBehaviour
{
    public Sprite[] sprite;

    public void changeSprite(int spriteIndex)
    {
        GetComponent<SpriteRenderer>().sprite = sprite[spriteIndex];
    }

    void OnMouseDown()
    {
        AudioController.playSoundEffect(1);
        GameReference.gameController.startGameContinue();
    }
}
