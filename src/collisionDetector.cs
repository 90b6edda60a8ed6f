/*
 * Runs the level win when the player's "Colliders" object enters this trigger while the track is
 * not over. The vehicle is frozen, the controls and the pause and timer HUD slide away, and the
 * saved "Level" may advance. showAnim then fades the screen and plays a cutscene picked by the
 * "levelCondiotions" PlayerPrefs value, and each of its branches ends in LevelCompBox. That panel
 * tween's oncomplete calls hideLevelCompBox, which starts showStars to award a star from the track
 * timer. State is shared through GameManager.Instance and the trackGameObjects on "Track".
 * makeCementTexture also calls OnTriggerEnter directly, passing MainScript.col.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class collisionDetector : MonoBehaviour
{
    /// <summary>
    /// once is set true in Start and cleared on the first win, so the freeze, the cutscene and the
    /// level advance run a single time per scene.
    /// </summary>
    private bool once;
    private bool oneTime;
    private int nextlevel;
    public GameObject track, rcccam, PumpAnim;
    public bool gameWin;
    private Vector3 pPos, pRot;
    private trackGameObjects MainScript;
    public GameObject[] stars;
    public GameObject reporter;
    public GameObject[] levelHurdle;
    private GameObject bnda;

    void Start()
    {
        MainScript = GameObject.Find("Track").GetComponent<trackGameObjects>();
        pRot = pPos = Vector3.zero;
        once = true;
        gameWin = false;
        oneTime = false;
    }
    void Update()
    {

    }
    public void OnTriggerEnter(Collider other)
    {
        // The win is ignored once trackGameObjects.gameOver is set, so arriving after a crash does
        // not count.
        if (track.GetComponent<trackGameObjects>().gameOver == false)
        {
            print("hghgfg");
            if (other.gameObject.name == "Colliders")
            {
                // These steps repeat on every entry; only the block below is guarded by once.
                gameWin = true;
                AudioListener.pause = true;
                GameManager.Instance.parkCounter = 0;
                track.GetComponent<trackGameObjects>().starttime = false;
                track.GetComponent<trackGameObjects>().hideControls();
                iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));

                if (once)
                {
                    once = false;
                    GameManager.Instance.cameraCounter = 0;
                    other.transform.root.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                    other.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    StartCoroutine(showAnim());

                    // The level unlocks only when the condition being played equals the saved
                    // Level and that Level is at most 9. Playing condition 3 with Level 3 saves 4,
                    // while replaying condition 2 with Level 5 leaves 5, so the saved value tops
                    // out at 10.
                    if (PlayerPrefs.GetInt("levelCondiotions") == PlayerPrefs.GetInt("Level") && PlayerPrefs.GetInt("Level") <= 9)
                    {
                        PlayerPrefs.SetInt("Level", (PlayerPrefs.GetInt("Level") + 1));
                    }
                }
                print(PlayerPrefs.GetInt("Level"));
            }

            else
            {
                print("GAmeOver");
            }
        }
    }
    /// <summary>
    /// Coroutine run once per win; each branch waits for its shot, turns the player camera back on
    /// and calls LevelCompBox. Conditions 1 and 4 move the bus and play a 4 second shot; the others
    /// hide the bus and show levelHurdle[0] plus one extra hurdle for 8 seconds. A value outside 1
    /// to 10 matches no branch, so the completion panel is not shown.
    /// </summary>
    IEnumerator showAnim()
    {
        iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));
        // Sets tranparancy to 0 and tranparancy1 to 1 before fadeOut starts, and the 2 second wait
        // below lets the fade run before any cutscene object appears.
        moveParkingPoint("PakingPoint", new Vector3(525.90f, -70f, 829.2f), new Vector3(90, 170.02f, 0));
        MainScript.tranparancy = 0.0f;
        MainScript.tranparancy1 = 1.0f;
        StartCoroutine(MainScript.fadeOut());
        yield return new WaitForSeconds(2);
        if (PlayerPrefs.GetInt("levelCondiotions") == 1)
        {
            // Condition 1 places the bus at fixed coordinates, swaps the player camera for the
            // reporter, and slides the reporter's first child along local z during the 4 second
            // wait.
            moveParkingPoint(MainScript.bus.name, new Vector3(1729.43f, 1.56f, 1026.88f), new Vector3(0, 180, 0));
            rcccam.SetActive(false);
            reporter.SetActive(true);
            iTween.MoveTo(reporter.transform.GetChild(0).gameObject, iTween.Hash("z", 4.72f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(4f);
            rcccam.SetActive(true);
            reporter.SetActive(false);
            LevelCompBox();
        }

        else if (PlayerPrefs.GetInt("levelCondiotions") == 2)
        {
            // The extra hurdle index per condition is: 2 uses 1, 3 uses 2, 5 uses 3, 6 uses 4, 7
            // uses 5, 8 uses 6, 9 uses 8 and 10 uses 10. levelHurdle therefore needs at least 11
            // entries, and index 0 is shown alongside each of them.
            MainScript.bus.SetActive(false);
            levelHurdle[1].SetActive(true);
            rcccam.SetActive(false);
            levelHurdle[0].SetActive(true);
            yield return new WaitForSeconds(8f);
            rcccam.SetActive(true);
            MainScript.bus.SetActive(true);
            levelHurdle[0].SetActive(false);
            levelHurdle[1].SetActive(false);
            LevelCompBox();
        }

        else if (PlayerPrefs.GetInt("levelCondiotions") == 3)
        {
            MainScript.bus.SetActive(false);
            rcccam.SetActive(false);
            levelHurdle[0].SetActive(true);
            levelHurdle[2].SetActive(true);
            yield return new WaitForSeconds(8f);
            rcccam.SetActive(true);
            MainScript.bus.SetActive(true);
            levelHurdle[0].SetActive(false);
            levelHurdle[2].SetActive(false);
            LevelCompBox();

        }
        else if (PlayerPrefs.GetInt("levelCondiotions") == 4)
        {
            // Condition 4 shows PumpAnim instead of a hurdle; the bus is moved but not
            // deactivated, and is set active again afterwards.
            moveParkingPoint(MainScript.bus.name, new Vector3(1647.6f, 1.64f, 636.18f), new Vector3(0, 180, 0));
            rcccam.SetActive(false);
            PumpAnim.SetActive(true);
            yield return new WaitForSeconds(4f);
            rcccam.SetActive(true);
            PumpAnim.SetActive(false);
            MainScript.bus.SetActive(true);
            LevelCompBox();
        }

        else if (PlayerPrefs.GetInt("levelCondiotions") == 5)
        {
            MainScript.bus.SetActive(false);
            rcccam.SetActive(false);
            levelHurdle[0].SetActive(true);
            levelHurdle[3].SetActive(true);
            yield return new WaitForSeconds(8f);
            rcccam.SetActive(true);
            MainScript.bus.SetActive(true);
            levelHurdle[0].SetActive(false);
            levelHurdle[3].SetActive(false);
            LevelCompBox();
        }

        else if (PlayerPrefs.GetInt("levelCondiotions") == 6)
        {
            MainScript.bus.SetActive(false);
            rcccam.SetActive(false);
            levelHurdle[0].SetActive(true);
            levelHurdle[4].SetActive(true);
            yield return new WaitForSeconds(8f);
            rcccam.SetActive(true);
            MainScript.bus.SetActive(true);
            levelHurdle[0].SetActive(false);
            levelHurdle[4].SetActive(false);
            LevelCompBox();
        }

        else if (PlayerPrefs.GetInt("levelCondiotions") == 7)
        {
            MainScript.bus.SetActive(false);
            rcccam.SetActive(false);
            levelHurdle[0].SetActive(true);
            levelHurdle[5].SetActive(true);
            yield return new WaitForSeconds(8f);
            rcccam.SetActive(true);
            MainScript.bus.SetActive(true);
            levelHurdle[0].SetActive(false);
            levelHurdle[5].SetActive(false);
            LevelCompBox();
        }

        else if (PlayerPrefs.GetInt("levelCondiotions") == 8)
        {
            MainScript.bus.SetActive(false);
            rcccam.SetActive(false);
            levelHurdle[0].SetActive(true);
            levelHurdle[6].SetActive(true);
            yield return new WaitForSeconds(8f);
            rcccam.SetActive(true);
            MainScript.bus.SetActive(true);
            levelHurdle[0].SetActive(false);
            levelHurdle[6].SetActive(false);
            LevelCompBox();
        }

        else if (PlayerPrefs.GetInt("levelCondiotions") == 9)
        {
            MainScript.bus.SetActive(false);
            rcccam.SetActive(false);
            levelHurdle[0].SetActive(true);
            levelHurdle[8].SetActive(true);
            yield return new WaitForSeconds(8f);
            rcccam.SetActive(true);
            MainScript.bus.SetActive(true);
            levelHurdle[0].SetActive(false);
            levelHurdle[8].SetActive(false);
            LevelCompBox();
        }

        else if (PlayerPrefs.GetInt("levelCondiotions") == 10)
        {
            MainScript.bus.SetActive(false);
            rcccam.SetActive(false);
            levelHurdle[0].SetActive(true);
            levelHurdle[10].SetActive(true);
            yield return new WaitForSeconds(8f);
            rcccam.SetActive(true);
            MainScript.bus.SetActive(true);
            levelHurdle[0].SetActive(false);
            levelHurdle[10].SetActive(false);
            LevelCompBox();
        }

    }

    void levelDone()
    {
        bnda.GetComponent<Animation>().Stop();
        LevelCompBox();
    }

    /// <summary>
    /// Both branches slide LevelComplete to local y 0 in 1 second. Conditions outside 1 to 9, such
    /// as 10, first deactivate "nextbtn", which GameObject.Find can only locate while it is active.
    /// </summary>
    private void LevelCompBox()
    {        
        iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));
        // iTween sends oncomplete by method name to oncompletetarget, so renaming hideLevelCompBox
        // or moving it off this object breaks the chain to the stars.
        if (PlayerPrefs.GetInt("levelCondiotions") >= 1 && PlayerPrefs.GetInt("levelCondiotions") <= 9)
            iTween.MoveTo(GameObject.Find("LevelComplete"), iTween.Hash("y", 0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "hideLevelCompBox", "oncompletetarget", gameObject));
        else
        {
            GameObject.Find("nextbtn").SetActive(false);
            iTween.MoveTo(GameObject.Find("LevelComplete"), iTween.Hash("y", 0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "hideLevelCompBox", "oncompletetarget", gameObject));
        }

    }

    /// <summary>
    /// Runs once the panel has arrived: it hides the controls again, pauses audio, starts the star
    /// award and requests a Chartboost ad through TsAdsManager.
    /// </summary>
    private void hideLevelCompBox()
    {
        track.GetComponent<trackGameObjects>().hideControls();
        AudioListener.pause = true;
        StartCoroutine(showStars());
        TsAdsManager.ShowChartboost();
    }

    /// <summary>
    /// Awards one of three star objects by comparing Timer with thirds of leveTime. With leveTime
    /// 90: under 30 shows stars[0], from 30 to under 60 shows stars[1], 60 or over shows stars[2].
    /// </summary>
    IEnumerator showStars()
    {
        // Waits half a second after the panel arrives before a star object is activated.
        yield return new WaitForSeconds(0.5f);
        float timeModule = GameManager.Instance.leveTime / 3f;
        if (MainScript.Timer < timeModule)
        {
            stars[0].SetActive(true);
        }

        else if (MainScript.Timer >= timeModule && MainScript.Timer < timeModule * 2)
        {

            stars[1].SetActive(true);
        }

        else if (MainScript.Timer >= timeModule * 2)
        {
            stars[2].SetActive(true);
        }
    }

    /// <summary>
    /// Each call finds the object by name twice; GameObject.Find returns only active objects, so a
    /// hidden or renamed target makes the transform access throw.
    /// </summary>
    void moveParkingPoint(string name, Vector3 pos, Vector3 rot)
    {
        GameObject.Find(name).transform.localPosition = pos;
        GameObject.Find(name).transform.localEulerAngles = rot;
    }
}
