using UnityEngine;

/// <summary>
/// The fire truck's water refill point, a trigger. The tank is GameManager.Instance.decreaseWater,
/// 1 full and 0 empty: it fills here while the water bar shows and empties while the Hose sprays.
/// </summary>
public class waterFilling : MonoBehaviour
{
	public bool stopIncreasingWaterBar;
	Hose hose;

	void Start ()
	{
		hose = FindObjectOfType<Hose> ();
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "Colliders")
		{
			GameManager.Instance.showWaterBar = true;
		}
	}

	void Update ()
	{
		if (GameManager.Instance.showWaterBar)
		{
			if (!stopIncreasingWaterBar)
			{
				GameManager.Instance.decreaseWater += Time.deltaTime / 4;
			}
			// A tank still full from the last fill closes the bar at once.
			if (GameManager.Instance.decreaseWater >= 1)
			{
				GameManager.Instance.decreaseWater = 1;
				stopIncreasingWaterBar = true;
				GameManager.Instance.fullWater = true;
				GameManager.Instance.reFill = false;
				GameManager.Instance.showWaterBar = false;
			}
		}
		else if (hose.consumeWater)
		{
			// Stops at exactly 0, where the Hose ends the game.
			GameManager.Instance.decreaseWater -= Time.deltaTime * 0.05f;
			if (GameManager.Instance.decreaseWater < 0)
			{
				GameManager.Instance.decreaseWater = 0;
			}
		}
	}
}
