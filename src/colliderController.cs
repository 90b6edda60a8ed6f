using UnityEngine;

public class colliderController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
    void OnTriggerEnter(Collider other)
    {
        print("gsdfsdfsdf");
        if (other.gameObject.name == "Colliders")
        {
            print("hu ja");
            // When the player's "Colliders" object enters, slides STANDARD_WOLF3 along local x
            // over four seconds after half a second.
            iTween.MoveTo(GameObject.Find("STANDARD_WOLF3"), iTween.Hash("x", -484.8f, "time", 4f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
    }
	// Update is called once per frame
	void Update () {
		
	}
}
