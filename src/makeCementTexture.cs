/*
 * Each trigger piece counts one pass of the object whose root is named "RoadRoller". A pass grows
 * GameManager's cementScale by 0.2 while it is below 3 and shrinks sandScale by 0.1 while it is
 * above 0. Every third counted pass reveals three more siblings, one per second. Once cementScale
 * reaches 3, Update hands the win to the collisionDetector on "PakingPoint".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class makeCementTexture : MonoBehaviour {
    private bool once, once1;
    private int count;
    private trackGameObjects MainScript;
	void Start ()
    {
        count = 0;
        MainScript = GameObject.Find("Track").GetComponent<trackGameObjects>();
        once = false;
	}

    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Colliders" && other.transform.root.gameObject.name == "RoadRoller")
        {
            if (!once)
            {
                once = true;
                GameManager.Instance.countColliders++;
                if (GameManager.Instance.cementScale < 3)
                {
                    GameManager.Instance.cementScale += 0.2f;
                }
                if (GameManager.Instance.sandScale > 0)
                {
                    GameManager.Instance.sandScale -= 0.1f;
                }
                // On the third pass div is 1, so children 3, 4 and 5 are activated; the parent
                // needs at least div*3+3 children.
                int div = GameManager.Instance.countColliders / 3;
                if (GameManager.Instance.countColliders % 3 == 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        transform.parent.GetChild((div * 3) + i).gameObject.SetActive(true);
                        yield return new WaitForSeconds(1);
                    }
                }
            }
        }
    }
	// Update is called once per frame
	void Update ()
    {
        // once1 is per instance, so each active instance makes this call once; collisionDetector's
        // own once flag keeps its cutscene from repeating.
        if (GameManager.Instance.cementScale >= 3 && !once1)
        {
            once1 = true;
            GameManager.Instance.countColliders = 0;
            GameObject.Find("PakingPoint").GetComponent<collisionDetector>().OnTriggerEnter(MainScript.col);
        }
    }
}
