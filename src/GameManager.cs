using UnityEngine;

/// <summary>
/// State shared by the scripts of the level-select and track scenes. Each scene's "GameManager"
/// object sets Instance in Awake, so a scene starts with fresh values.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;
	public bool arrowPos, showWaterBar, reFill, showLoading, fullWater, allCheckPoints;
	public int cameraCounter, parkCounter, countColliders, checkPointCounter;
	// decreaseWater is the fire truck's tank, 1 full and 0 empty. makeCementTexture takes 0.1 of
	// sandScale and adds 0.2 to cementScale a patch, and wins at 3. leveTime is a level's seconds.
	public float decreaseWater, cementScale = 0, sandScale = 1, leveTime = 120;
	public Vector3 carRespawnPos, carRespawnRot;

	void Awake ()
	{
		Instance = this;
	}
}
