using UnityEngine;

public class moveParking : MonoBehaviour
{
    public float yPos, time2Complete;
    // Use this for initialization
    void Start()
    {
        // Moves the object back and forth between its start and local y yPos, each leg taking
        // time2Complete seconds.
        iTween.MoveTo(gameObject, iTween.Hash("y", yPos, "islocal", true, "time", time2Complete, "easetype", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
    }
    // Update is called once per frame
    void Update()
    {

    }
}
