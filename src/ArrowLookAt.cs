using UnityEngine;

public class ArrowLookAt : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The arrow points at the pickup until arrowPos turns true.
        if (!GameManager.Instance.arrowPos) {
            // Looked up by name every frame; a missing object throws.
            transform.LookAt(GameObject.Find("PakingPoint").transform);
        } else {
            transform.LookAt(GameObject.Find("DeliveryPoint").transform);
        }
    }
}
