using UnityEngine;
using System.Collections;

/// <summary>
/// The track's clock and game state, on the "Track" object: the other track scripts read its
/// flags, hide and show the driving controls through it and run its fade.
/// </summary>
public class trackGameObjects : MonoBehaviour
{
	public bool crashed, timeOver, pause, gameOver, starttime;
	public float Timer, tranparancy, tranparancy1;
	public Collider col;
	public GameObject rccCam, bus, controls;
	public tk2dSprite fade;

	void Start ()
	{
		Timer = 0;
		starttime = true;
		// Levels 9 and 10 go to the DeliveryPoint first; deliveryPoint clears arrowPos after it.
		GameManager.Instance.arrowPos = PlayerPrefs.GetInt ("levelCondiotions") >= 9;
	}

	void Update ()
	{
		if (starttime && !pause)
		{
			Timer += Time.deltaTime;
			if (Timer >= GameManager.Instance.leveTime && !crashed)
			{
				timeOver = true;
				GameOver ();
			}
		}
	}

	/// <summary>
	/// Stops the clock, hides the controls and slides the "GameOver" panel into view; collisionDetector
	/// ignores the parking spot from now on.
	/// </summary>
	public void GameOver ()
	{
		gameOver = true;
		starttime = false;
		hideControls ();
		iTween.MoveTo (GameObject.Find ("GameOver"), iTween.Hash ("y", 0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
	}

	public void hideControls ()
	{
		controls.SetActive (false);
	}

	public void ShowControls ()
	{
		controls.SetActive (true);
	}

	/// <summary>
	/// Fades the screen to black over a second from tranparancy, then back over a second from
	/// tranparancy1; callers set them to 0 and 1 first.
	/// </summary>
	public IEnumerator fadeOut ()
	{
		while (tranparancy < 1)
		{
			tranparancy += Time.deltaTime;
			fade.color = new Color (0, 0, 0, tranparancy);
			yield return null;
		}
		while (tranparancy1 > 0)
		{
			tranparancy1 -= Time.deltaTime;
			fade.color = new Color (0, 0, 0, tranparancy1 > 0 ? tranparancy1 : 0);
			yield return null;
		}
	}
}
