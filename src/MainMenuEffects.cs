/*
 * Runs the main menu: it switches vsync off, caps the frame rate at 45, animates the Play and
 * RateUs buttons and a spinning logo into place, and handles an exit confirmation. Escape calls
 * back, which drops MainBox into view and shrinks the other controls. yesfunc quits, while nofunc
 * sends the box away and restores them. btnPress blocks play and rate actions while the exit box
 * is open.
 */
using UnityEngine;

public class MainMenuEffects : MonoBehaviour
{
	bool btnPress;
	// Use this for initialization
	void Start ()
	{
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 45;
		AudioListener.pause = false;
		AudioListener.volume = 1;
		btnPress = false;
		iTween.MoveTo(GameObject.Find("Play"),iTween.Hash("y",-1.35f,"x",2.26f,"time",2,"islocal",true,"delay",0.5f,"easetype",iTween.EaseType.easeOutBack)); 
		iTween.ScaleTo(GameObject.Find("logo"),iTween.Hash("x",1,"y",1,"z",1,"time",0.9f,"delay",0.4f,"easetype",iTween.EaseType.easeOutBack));
		// Rotating to 1080 degrees on z gives three full turns while the logo grows.
		iTween.RotateTo(GameObject.Find("logo"),iTween.Hash("z",1080,"time",0.9f,"delay",0.4f,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("RateUs"),iTween.Hash("y",-1.35f,"x",0,"time",2,"islocal",true,"delay",0.75f,"easetype",iTween.EaseType.easeOutBack)); 
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			back();
		}
	}
	void playGame(){
		if (!btnPress)
			Application.LoadLevel ("2Levels");
	}
	void back()
	{
		iTween.MoveTo(GameObject.Find("MainBox"),iTween.Hash("y",0,"islocal",true,"time",1,"delay",0.5f,"easetype",iTween.EaseType.easeOutBack));
		btnPress = true;
		// All four controls shrink after the same 0.5 second delay the box move uses, each taking
		// 0.1 seconds.
		iTween.ScaleTo(GameObject.Find("Play"),iTween.Hash("x",0,"y",0,"time",0.1f,"delay",0.5f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find("logo"),iTween.Hash("x",0,"y",0,"time",0.1f,"delay",0.5f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find("RateUs"),iTween.Hash("x",0,"y",0,"time",0.1f,"delay",0.5f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find("exit"),iTween.Hash("x",0,"y",0,"time",0.1f,"delay",0.5f,"easetype",iTween.EaseType.linear));
	}
	void yesfunc(){
		Application.Quit ();
	}
	void nofunc(){
		btnPress = false;
		iTween.MoveTo(GameObject.Find("MainBox"),iTween.Hash("y",15,"time",1,"delay",0.5f,"easetype",iTween.EaseType.linear));
		// Only Play's restore calls scalebtn, so its pulse starts once it is back at full size.
		iTween.ScaleTo(GameObject.Find("Play"),iTween.Hash("x",1,"y",1,"time",0.1f,"delay",1,"easetype",iTween.EaseType.linear,"oncomplete","scalebtn","oncompletetarget",gameObject));
		iTween.ScaleTo(GameObject.Find("logo"),iTween.Hash("x",1,"y",1,"time",0.1f,"delay",1,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find("RateUs"),iTween.Hash("x",1,"y",1,"time",0.1f,"delay",1,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find("exit"),iTween.Hash("x",1,"y",1,"time",0.1f,"delay",1,"easetype",iTween.EaseType.linear));
	}
	void scalebtn(){
		// pingPong makes Play pulse between full size and 1.1 over and over.
		iTween.ScaleTo(GameObject.Find("Play"),iTween.Hash("x",1.1f,"y",1.1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
	}
	void rateUs(){
		if (!btnPress)
		{
			TsAdsManager.RateUs();
		}
	}
}
