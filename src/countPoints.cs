/*
 * Checkpoints are sibling children of one parent, revealed one at a time, with
 * GameManager.Instance.checkPointCounter as the shared index. Each trigger counts once, records
 * the respawn pose, hides the current child and shows the next.
 */
using UnityEngine;

public class countPoints : MonoBehaviour
{
    private bool once;
    void Start()
    {
        once = false;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Colliders")
        {
            if (!once)
            {
                if (GameManager.Instance.checkPointCounter < transform.parent.childCount)
                {
                    GameObject.Find("collectSound").GetComponent<AudioSource>().Play();
                    GameManager.Instance.checkPointCounter++;
                    GameManager.Instance.carRespawnPos = transform.position;
                    GameManager.Instance.carRespawnRot = transform.eulerAngles;
                    // With three children, the first pickup makes the counter 1, hides child 0 and
                    // shows child 1. The third pickup makes it 3, hides child 2, shows nothing and
                    // sets allCheckPoints.
                    transform.parent.GetChild(GameManager.Instance.checkPointCounter - 1).gameObject.SetActive(false);
                    if (GameManager.Instance.checkPointCounter + 1 <= transform.parent.childCount)
                    {
                        transform.parent.GetChild(GameManager.Instance.checkPointCounter).gameObject.SetActive(true);
                    }
                    if (GameManager.Instance.checkPointCounter == transform.parent.childCount)
                    {
                        GameManager.Instance.allCheckPoints = true;
                        print("full" + GameManager.Instance.checkPointCounter);
                    }
                    once = true;
                }
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
