/*
 * Tracks the player's grade as an index into the graduateLevels thresholds, shows a grade drawing
 * for each grade up to it, and opens a popup with that grade's image and titles. Start sets the
 * grade from the saved level without a popup. updateGraduate only raises the grade and shows the
 * popup when a level crosses a higher threshold.
 */
using UnityEngine;

public class GraduateLevel : MonoBehaviour {
    public GameObject GUIGraduateLevel;
    public Sprite[] graduateImages;
	public TextMesh title01;
	public TextMesh title02;
	public TextMesh title03;
    public SpriteRenderer graduateImage;
    public GameObject[] gradeDraw;

    /// <summary>
    /// Filled in Awake with one colour per grade, 0 to 6; GUILNButtonChooseLevel reads it when its
    /// buttons are enabled.
    /// </summary>
    public static Color[] graduateColor;
    public static int[] graduateLevels = new int[] { 0, 20, 40, 60, 80, 100, 121 };
    public static int actualGraduate = 0;

    void Awake()
    {
        graduateColor = new Color[7];
        graduateColor[0] = new Color(0.75f, 0.75f, 0.75f);
        graduateColor[1] = new Color(0.6f, 0.73f, 0.35f);
        graduateColor[2] = new Color(0.75f, 0.31f, 0.3f);
        graduateColor[3] = new Color(0.5f, 0.39f, 0.63f);
        graduateColor[4] = new Color(0.58f, 0.54f, 0.33f);
        graduateColor[5] = new Color(0.06f, 0.06f, 0.06f);
		graduateColor[6] = new Color(1, 1, 1);
    }

    public void Start()
    {
        // Saved level 45 passes 0, 20 and 40, giving grade 2.
        for (int i = 0; i < graduateLevels.Length; i++)
            if (Level.levelSaved >= graduateLevels[i])
                actualGraduate = i;
        showDrawGrade();
    }

    public void updateGraduate(int level)
    {
        // Level 0 shows the popup for the current grade without changing it.
        if (level == 0)
        {
            showLevelGraduate();
        }
        else
        {
            // Finds the first threshold above level and steps back one: level 60 stops at 80
            // (index 4), giving 3; level 130 runs past all seven, giving 6.
            int i = 0;
            for (; i < graduateLevels.Length; i++)
                if (level < graduateLevels[i])
                    break;
            i--;

            if (i > actualGraduate)
            {
                actualGraduate = i;
                showLevelGraduate();
            }
        }
        showDrawGrade();
    }

    public void showDrawGrade()
    {
        foreach (GameObject _gd in gradeDraw)
            _gd.SetActive(false);

        // Turns on drawings 0 through actualGraduate; grade 2 shows the first three.
        for (int i = 0; i < gradeDraw.Length; i++)
            gradeDraw[i].SetActive(actualGraduate >= i);
    }

    public void showLevelGraduate()
    {
		this.GUIGraduateLevel.SetActive(true);
        graduateImage.sprite = graduateImages[actualGraduate];

        // Grade g uses gameText entries 13 + 3g to 15 + 3g; grade 2 uses 19, 20 and 21.
        if(actualGraduate == 0){
			title01.text = Language.gameText[13];
			title02.text = Language.gameText[14];
			title03.text = Language.gameText[15];
		}

		if(actualGraduate == 1){
			title01.text = Language.gameText[16];
			title02.text = Language.gameText[17];
			title03.text = Language.gameText[18];
		}

		if(actualGraduate == 2){
			title01.text = Language.gameText[19];
			title02.text = Language.gameText[20];
			title03.text = Language.gameText[21];
		}

		if(actualGraduate == 3){
			title01.text = Language.gameText[22];
			title02.text = Language.gameText[23];
			title03.text = Language.gameText[24];
		}

		if(actualGraduate == 4){
			title01.text = Language.gameText[25];
			title02.text = Language.gameText[26];
			title03.text = Language.gameText[27];
		}

		if(actualGraduate == 5){
			title01.text = Language.gameText[28];
			title02.text = Language.gameText[29];
			title03.text = Language.gameText[30];
		}
		
		if(actualGraduate == 6){
			title01.text = Language.gameText[31];
			title02.text = Language.gameText[32];
			title03.text = Language.gameText[33];
		}
    }
}
