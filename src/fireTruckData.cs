/*
 * Resets GameManager's camera and water flags when the scene starts, and offers changeCamPos to
 * toggle the camera.
 */
using UnityEngine;

public class fireTruckData : MonoBehaviour {
    public GameObject[] levelFires;
    public GameObject waterParticles;
    trackGameObjects mainScript;

    // Use this for initialization
    void Start ()
    {
        mainScript = FindObjectOfType<trackGameObjects>();
        GameManager.Instance.cameraCounter = 0;
        GameManager.Instance.fullWater = false;
        GameManager.Instance.reFill = false;
    }

    /// <summary>
    /// cameraCounter flips between 0 and 2, with any nonzero value going to 0, and ChangeCamera on
    /// rccCam's RCCCamManager is called after each change.
    /// </summary>
    public void changeCamPos()
    {
        if (GameManager.Instance.cameraCounter == 0)
        {
            GameManager.Instance.cameraCounter = 2;
            mainScript.rccCam.GetComponent<RCCCamManager>().ChangeCamera();
        }
        else
        {
            GameManager.Instance.cameraCounter = 0;
            mainScript.rccCam.GetComponent<RCCCamManager>().ChangeCamera();
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
