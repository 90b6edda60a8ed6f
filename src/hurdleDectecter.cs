/*
 * Ends the game once when the vehicle hits an object tagged "hurdle" or "TrafficCar", using
 * trackGameObjects.crashed on "Track" as the one-shot flag. When not paused, it vibrates and calls
 * GameOver at once. When paused, it sets crashed and calls harrja 1.3 seconds later.
 */
using UnityEngine;

public class hurdleDectecter : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "hurdle" || other.gameObject.tag == "TrafficCar")
        {
            if (GameObject.Find("Track").GetComponent<trackGameObjects>().crashed == false && GameObject.Find("Track").GetComponent<trackGameObjects>().pause == false)
            {
                print("GameOver");
                GameObject.Find("Track").GetComponent<trackGameObjects>().crashed = true;
                Handheld.Vibrate();
                GameObject.Find("Track").GetComponent<trackGameObjects>().GameOver();
            }
        }

        // This block differs from the one above only by requiring pause to be true, so at most one
        // of the two acts on a collision.
        if (other.gameObject.tag == "hurdle" || other.gameObject.tag == "TrafficCar")
        {
            if (GameObject.Find("Track").GetComponent<trackGameObjects>().crashed == false && GameObject.Find("Track").GetComponent<trackGameObjects>().pause == true)
            {
                print("GameOver");
                GameObject.Find("Track").GetComponent<trackGameObjects>().crashed = true;
                // Invoke looks up harrja by name, so renaming it silently stops the delayed game
                // over.
                Invoke("harrja", 1.3f);
            }
        }
    }
    void harrja()
    {
        GameObject.Find("Track").GetComponent<trackGameObjects>().crashed = true;
        Handheld.Vibrate();
        GameObject.Find("Track").GetComponent<trackGameObjects>().GameOver();
    }
}
