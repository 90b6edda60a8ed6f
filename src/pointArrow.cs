using UnityEngine;

public class pointArrow : MonoBehaviour
{
    public string name;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves the named object back and forth to local y -15, each leg taking 0.8 seconds.
        iTween.MoveTo(GameObject.Find(name), iTween.Hash("y", -15f, "time", 0.8f, "islocal", true, "loopType", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
    }
}
