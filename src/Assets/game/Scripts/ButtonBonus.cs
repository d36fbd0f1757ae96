/*
 * Spends the bonus stored for slot bonusIndex once, hiding buttonImage so later clicks do nothing.
 */
using UnityEngine;

public class ButtonBonus : MonoBehaviour 
{

    public GameObject buttonImage;
    public int bonusIndex;

    void OnMouseUp()
    {
        if (buttonImage.activeSelf) 
        {
            buttonImage.SetActive(false);
            BonusController.EnjoyBonus(BonusController.bonus4ButtonBonus[bonusIndex]);
        }
    }
}
