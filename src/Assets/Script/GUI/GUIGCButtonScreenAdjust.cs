using UnityEngine;

public class GUIGCButtonScreenAdjust : MonoBehaviour
{
    public static float t;
    public GameObject screenAdjustment;

    void OnDisable()
    {
        screenAdjustment.SetActive(false);
        //Save...
        PlayerPrefs.SetFloat("DZPOGraphicSize", Camera.main.orthographicSize);
    }

    void OnMouseDown()
    {
        screenAdjustment.SetActive(true);
        t = Time.time;
    }

    void Update()
    {
        if (Time.time > (t + 2f))
        {
            OnDisable();
        }
    }
}
