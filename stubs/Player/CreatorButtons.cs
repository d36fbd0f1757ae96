// Stand-in for the level creator scene's buttons, which the Unity editor wired to public methods of the game's scripts.
using UnityEngine;

public class CreatorButtonSeal : MonoBehaviour
{
    public GameController gameController;

    void OnMouseDown()
    {
        gameController.toSeal();
    }
}

public class CreatorButtonDelete : MonoBehaviour
{
    public GameController gameController;

    void OnMouseDown()
    {
        gameController.delete();
    }
}

public class CreatorButtonReadLevel : MonoBehaviour
{
    public Level level;
    public TextMesh levelString;

    void OnMouseDown()
    {
        levelString.text = level.readLevel();
        print(levelString.text);
    }
}
