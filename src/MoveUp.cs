/*
 * Bobs the object forever between local y 0.25 and -0.16, each linear iTween move taking 0.6
 * seconds.
 */
using UnityEngine;

public class MoveUp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        Up();

    }


    void Up()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", 0.25f, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));

        Invoke("Down", 0.6f);
    }

    void Down()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", -0.16f, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));

        // Up and Down schedule each other, so the loop never stops on its own.
        Invoke("Up", 0.6f);

    }
}
