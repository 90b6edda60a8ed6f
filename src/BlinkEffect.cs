/*
 * Makes the attached tk2d sprite flicker between full and half opacity without end, holding each
 * state for a random time between zero and one second.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour
{
	float time;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(blinkEffect());
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	IEnumerator blinkEffect()
	{
		gameObject.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		time = Random.Range (0f , 1f);
		yield return new WaitForSeconds(time);
		gameObject.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1,0.5f);
		time = Random.Range (0f , 1f);
		yield return new WaitForSeconds(time);
		// Starts a fresh coroutine to repeat the cycle.
		StartCoroutine(blinkEffect());
	}
}
