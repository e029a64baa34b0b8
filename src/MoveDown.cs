/*
 * Bobs the object forever between local y 0.5 and 0.96, each linear iTween move taking 0.6
 * seconds.
 */
using UnityEngine;

public class MoveDown : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        Down();

    }

    void Down()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", 0.5f, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));

        // The delay equals the tween time, so the moves chain without overlapping.
        Invoke("Up", 0.6f);
    }

    void Up()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", 0.96f, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));

        Invoke("Down", 0.6f);

    }
}
