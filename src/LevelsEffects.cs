/*
 * Drives the level-select screen: it restores the last chosen level from PlayerPrefs, unlocks
 * buttons up to the highest level reached, pops the ten level buttons in with staggered elastic
 * scaling, and shows the chosen level's mission text through BookReadingScript. Choosing a level
 * highlights it. Confirming stores the level, shows an ad and the loading menu, hides the buttons
 * and loads scene 2 asynchronously, while Update fills the progress bar from the load progress.
 */
using UnityEngine;

public class LevelsEffects : MonoBehaviour
{
	private AsyncOperation load;
	public GameObject loadingMenu;
	BookReadingScript brc;
	int l;
	bool btnPress;
	bool ok;
	int levelnum;
	bool backScene;
	float[] x = new float[]{-2.36f,-0.68f,0.99f,2.62f,-2.52f,-0.85f,0.79f,2.42f}; 
	float[] y = new float[]{0f,-0.88f}; 
	float delay = 0.2f;
	// Use this for initialization
	void Start ()
	{
		brc = FindObjectOfType<BookReadingScript> ();
		backScene = false;
		// Falls back to the static levelCondiotions, 1, when no level has been saved.
		levelnum = PlayerPrefs.GetInt("levelCondiotions", levelCondiotions);
		brc.btnBook(levelnum);

		AudioListener.pause = false;
		AudioListener.volume = 1;
		
		ok = false;
		btnPress = false;
		Level = 1;
		// A missing key reads as 0, which marks a fresh start, so level 1 is unlocked.
		if(PlayerPrefs.GetInt ("Level") == 0)
		{
			PlayerPrefs.SetInt ("Level", 1);
		}
		print (PlayerPrefs.GetInt ("Level"));
		for(int i = 1; i <= PlayerPrefs.GetInt ("Level"); i++){
			GameObject.Find ("lock"+i).SetActive(false);
		}
		for(int i = 1 ; i <= 10; i++){
			// delay grows by 0.3 seconds per button, so level1 starts at 0.2 seconds and level10
			// at 2.9 seconds.
			iTween.ScaleTo(GameObject.Find("level"+i),iTween.Hash("x",0.9f,"y",0.9f,"z",0.9f,"time",0.4f,"delay",delay,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","addCollider","oncompletetarget",gameObject));
			l = i;
			if(i < 9)
			{
				GameObject.Find("level"+i).GetComponent<BoxCollider>().center = new Vector3(0,-0.005f,-0.02f);
				GameObject.Find("level"+i).GetComponent<BoxCollider>().size = new Vector3(0.72f,0.61f,0.1f);
			}
			delay+= 0.3f;
		}
	}
	void addCollider()
	{
		if (l == 10)
		{
			GameObject.Find("level8").GetComponent<BoxCollider>().center = new Vector3(0,-0.005f,-0.02f);
			GameObject.Find("level8").GetComponent<BoxCollider>().size = new Vector3(0.72f,0.61f,0.1f);
		}
	}

	/// <summary>
	/// Update is called once per frame
	/// </summary>
	void Update ()
	{
		if(ok){
			if(load.isDone) {
			} else {
				// The clip width follows progress, so the bar widens as loading advances.
				GameObject.Find("Bar").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,load.progress,1);
			}
		}
		// backScene stays false until a level is confirmed, so Escape returns to scene 0 only
		// before loading starts.
		if (Input.GetKey(KeyCode.Escape) && backScene == false)
		{
			back ();
		}
	}
	static int Level=1;
	static int levelCondiotions = 1;
	public void levelcheck(int num){
		for (int i = 1; i < 11; i++) 
		{
			if(num == i)
				GameObject.Find("level"+i).transform.localScale = new Vector3(1.1f,1.1f,1.1f);
			else
				GameObject.Find("level"+i).transform.localScale = new Vector3(0.9f,0.9f,0.9f);
		}
		brc.btnBook(num);
		levelnum = num;
	}
	void back(){
		Application.LoadLevel (0);
		btnPress = true;
	}
	public void btnLevel(){
		// A level starts only if it is no higher than the unlocked Level count and no button press
		// has been recorded.
		if(!btnPress && levelnum <= PlayerPrefs.GetInt ("Level")){
			PlayerPrefs.SetInt ("levelCondiotions" , levelnum);
			ok = true;
			TsAdsManager.ShowAdmobInterstitial ();
			GameManager.Instance.showLoading = true;
			loadingMenu.SetActive (true);
			GameObject.Find("okBtn").transform.localScale = Vector3.zero;
			GameObject.Find("backBtn").transform.localScale = Vector3.zero;
			backScene = true;
			for(int i= 1; i< 11;i++)
			{
				GameObject.Find("level"+i).transform.localScale = Vector3.zero;

			}
			load = Application.LoadLevelAsync(2);
		}
	}
}
