/*
 * Handles a mid-level delivery stop for conditions 9 and 10 in "levelCondiotions". When the
 * player's "Colliders" object arrives, by physics or through callTrigger, the HUD slides away and
 * the vehicle is frozen. On the first arrival the delivery and parking markers are moved, the
 * screen fades and a scene is shown. showUnloadAnim then plays a timed cutscene, brings back the
 * HUD, timer and controls, and unfreezes the bus. Hurdle objects are borrowed from the levelHurdle
 * array of the collisionDetector found at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class deliveryPoint : MonoBehaviour
{
    public GameObject rcccam;
    public GameObject[] cams;
    private bool firsttime;
    public GameObject[] trains;
    public GameObject tireAnim;
    private bool once;
    private trackGameObjects tObj;


    public GameObject dumSemiTruck;

    collisionDetector winningScript;

    public GameObject buildingFire;
    public GameObject firstAccident;
    void Start()
    {
        tObj = GameObject.Find("Track").GetComponent<trackGameObjects>();
        winningScript = FindObjectOfType<collisionDetector>();
    }
    void Update()
    {
        
    }

    /// <summary>
    /// Runs the arrival logic without a physics contact, using tObj.col as the collider; nothing
    /// happens unless that collider's object is named "Colliders".
    /// </summary>
    public void callTrigger()
    {
        StartCoroutine(OnTriggerEnter(tObj.col));
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which is what allows the waits
    /// inside it.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Colliders")
        {
            iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 15f, "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 15f, "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
      other.transform.root.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
        other.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic = true;

            if (PlayerPrefs.GetInt("levelCondiotions") == 9)
            {
                // parkCounter must be exactly 1 here, and it is reset to 0 only after the 2 second
                // wait. A second entry during the wait makes it 2 and skips this block, and
                // collisionDetector also clears it on a win.
                GameManager.Instance.parkCounter++;
                if (GameManager.Instance.parkCounter == 1)
                {
                    moveParkingPoint("DeliveryPoint", new Vector3(498.41f, -50f, 818f), new Vector3(90, 170.02f, 0));
                    moveParkingPoint("PakingPoint", new Vector3(1392.27f, -2.08f, 775.62f), new Vector3(90, -18.19f, 0));
                    tObj.hideControls();
                    tObj.tranparancy = 0;
                    tObj.tranparancy1 = 1;
                    StartCoroutine(tObj.fadeOut());
                    yield return new WaitForSeconds(2);
                    buildingFire.SetActive(true);
                    tObj.rccCam.SetActive(false);
                    winningScript.levelHurdle[7].SetActive(true);
                    GameManager.Instance.parkCounter = 0;
                }
            }
            if (PlayerPrefs.GetInt("levelCondiotions") == 10)
            {
                GameManager.Instance.parkCounter++;
                if (GameManager.Instance.parkCounter == 1)
                {
                    moveParkingPoint("DeliveryPoint", new Vector3(498.41f, -50f, 818f), new Vector3(90, 170.02f, 0));
                    moveParkingPoint("PakingPoint", new Vector3(1652.98f, -2.08f, 872.94f), new Vector3(90, 90, 0));
                    tObj.hideControls();
                    tObj.tranparancy = 0;
                    tObj.tranparancy1 = 1;
                    StartCoroutine(tObj.fadeOut());
                    yield return new WaitForSeconds(2);
                    firstAccident.SetActive(true);
                    tObj.rccCam.SetActive(false);
                    winningScript.levelHurdle[0].SetActive(true);
                    winningScript.levelHurdle[9].SetActive(true);
                    GameManager.Instance.parkCounter = 0;
                }
            }
            // Started on every arrival; for conditions other than 9 and 10 it only sets the bus
            // Rigidbody back to non-kinematic.
            StartCoroutine(showUnloadAnim());
        }
    }
    IEnumerator showUnloadAnim()
    {
        if (PlayerPrefs.GetInt("levelCondiotions") == 9)
        {
            GameManager.Instance.arrowPos = false;
            moveParkingPoint(tObj.bus.name, new Vector3(1729.43f, 1.56f, 1026.88f), new Vector3(0, 180, 0));
            rcccam.SetActive(false);
            winningScript.levelHurdle[7].transform.GetChild(1).gameObject.SetActive(true);
            iTween.MoveTo(winningScript.levelHurdle[7].transform.GetChild(0).gameObject, iTween.Hash("z", 4.72f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(4f);
            rcccam.SetActive(true);
            tObj.bus.SetActive(true);            
            winningScript.levelHurdle[7].SetActive(false);
            // These local y values return the pause button and timer from the y 15 used on
            // arrival, and starttime lets the timer run again.
            iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 0.46f, "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 1.43f, "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
            GameObject.Find("Track").GetComponent<trackGameObjects>().starttime = true;
            GameObject.Find("Track").GetComponent<trackGameObjects>().ShowControls();
        }
        else if (PlayerPrefs.GetInt("levelCondiotions") == 10)
        {
            GameManager.Instance.arrowPos = false;
            rcccam.SetActive(false);
            tObj.bus.SetActive(false);
            winningScript.levelHurdle[9].SetActive(true);
            yield return new WaitForSeconds(8f);
            rcccam.SetActive(true);
            tObj.bus.SetActive(true);
            winningScript.levelHurdle[9].SetActive(false);
            winningScript.levelHurdle[0].SetActive(false);
            // Condition 10 leaves levelHurdle[11] active after its cutscene, so the shared array
            // needs at least 12 entries.
            winningScript.levelHurdle[11].SetActive(true);
            iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 0.46f, "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 1.43f, "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
            GameObject.Find("Track").GetComponent<trackGameObjects>().starttime = true;
            GameObject.Find("Track").GetComponent<trackGameObjects>().ShowControls();
        }
        // Runs after either branch, so the bus regains physics only once its cutscene, if any, has
        // ended.
        tObj.bus.GetComponent<Rigidbody>().isKinematic = false;
        print("shop cam off");
    }
    void handleControlls()
    {
        tObj.hideControls();
        tObj.ShowControls();
    }

    /// <summary>
    /// Same lookup as collisionDetector's helper: the name is found twice, and only active objects
    /// are found.
    /// </summary>
    void moveParkingPoint(string name,Vector3 pos, Vector3 rot)
    {
        GameObject.Find(name).transform.localPosition = pos;
        GameObject.Find(name).transform.localEulerAngles = rot;
    }
}
