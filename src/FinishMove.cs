using UnityEngine;

public class FinishMove : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        MoveLeft();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void MoveLeft()
    {

        iTween.MoveTo(gameObject, iTween.Hash("x", -3.5f, "time", 2f, "isLocal", true, "easetype", iTween.EaseType.linear));

        // Delay matches the 2-second tween, so each leg ends before the reverse starts; the string
        // must match the method name exactly.
        Invoke("MoveRight", 2);
    }

    void MoveRight()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", 3.5f, "time", 2f, "isLocal", true, "easetype", iTween.EaseType.linear));

        Invoke("MoveLeft", 2);
    }
}
