/*
 * Types a level's mission line into the AutoTyping text mesh one character at a time, after a
 * one-second pause. Calling btnBook stops any typing in progress and clears the text, so only the
 * latest level's line appears.
 */
using UnityEngine;
using System.Collections;

public class BookReadingScript : MonoBehaviour
{
	int levelNum;
	int Counter;
	int Count;

	string[] lineTxt = new string[]{"Steer Mini Truck to Pick up News Reporter",
				"Drive News Van to a Car Accident Incident",
				"A Bank has been Robbed! Drive Van and Report there.",
				"Steer Mini Truck to Fuel Station.",
				"A Plane has Crashed! Speed up News Van to Transport Reporters",
				"An Accident of Oil Tanker has occurred on Highway! Take Van to the Spot",
				"A Person has been Murdered! Report Van to that Home",
				"An Official is Reported Dead! Steer News Van to Hospital",
				"Steer News Van to Pick some Reporters & Steer to Report Factory Malfunction",
				"Drive Van to Report an Accident & then Take Mini Truck to Building caught by Fire"};

	// Use this for initialization
	void Start ()
	{
		levelNum = 0;
		Count = 0;
		Counter = 1;
	}
	public void btnBook(int num)
	{
		// num is one-based, so num 3 selects index 2, the bank robbery line.
		levelNum = num - 1;
		StopAllCoroutines ();
		GameObject.Find ("AutoTyping").GetComponent<tk2dTextMesh> ().text = string.Empty;
		StartCoroutine (AutoTypeLion ());
	}

	IEnumerator AutoTypeLion()
	{
		yield return new WaitForSeconds (1);
		// Counter is 1 from Start, which allows the typing to run.
		if (Counter == 1) {
			foreach (char letter in lineTxt[levelNum]) {
				Count++;
				GameObject.Find("AutoTyping").GetComponent<tk2dTextMesh>().text += letter;
				// Each character appears 0.05 seconds after the previous one, and Count tallies
				// the characters typed.
				yield return new WaitForSeconds(0.05f);
			}
		}
	}


}
