/*
 * Runs a fire hose's water spray and the game's water-level rules. startWater and stopWater play
 * or stop the truck's water particles and their first three children, set the target power and
 * turn consumeWater on or off. While the shared GameManager hides the water bar and water is being
 * used, Update reads the shared water level to show a refill prompt, end the game at zero, or hide
 * the prompt. While water remains, it eases m_Power toward the target and passes it to each hose
 * system.
 */
using UnityEngine;

public class Hose : MonoBehaviour
{
	public ParticleSystem[] hoseWaterSystems;
	public Renderer systemRenderer;

    private trackGameObjects mainScript;
	private float power;
    private float decreaseWater;

    private waterFilling wf;
    public bool consumeWater;
    fireTruckData ftd;

    void Start()
	{
        ftd = FindObjectOfType<fireTruckData>();
        wf = FindObjectOfType<waterFilling>();
        // Sets the shared level to 1. Update compares it against 0.25 and 0.
        GameManager.Instance.decreaseWater = 1;

        mainScript = FindObjectOfType<trackGameObjects>();
        consumeWater = false;
    }

    public void startWater()
    {
        // Sets only the target. Update eases m_Power toward it over later frames.
        power = maxPower;

        ftd.waterParticles.GetComponent<ParticleSystem>().Play();

        // Needs the water object to have at least three children, because GetChild is called with
        // indices 0 to 2.
        for (int i = 0; i < 3; i++)
        {
            ftd.waterParticles.transform.GetChild(i).GetComponent<ParticleSystem>().Play();
        }

        consumeWater = true;
    }

    public void stopWater()
    {
        ftd.waterParticles.GetComponent<ParticleSystem>().Stop();

        for (int i = 0; i < 3; i++)
        {
            ftd.waterParticles.transform.GetChild(i).GetComponent<ParticleSystem>().Stop();
        }

        power = minPower;

        consumeWater = false;
    }

	void Update()
	{
        if (!GameManager.Instance.showWaterBar)
        {
            if (consumeWater)
            {
                if (GameManager.Instance.decreaseWater >= 0.0f)
                {
                    wf.stopIncreasingWaterBar = false;
                    print("DecreaseWater" + GameManager.Instance.decreaseWater);

                    // A level of 0.2, or exactly 0.25, lands here: the refill text is scaled up
                    // and reFill is set.
                    if ((GameManager.Instance.decreaseWater <= 0.25f) && (GameManager.Instance.decreaseWater > 0.0f))
                    {
                        GameObject.Find("waterRefillTxt").transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
                        GameManager.Instance.reFill = true;

                        print("refillWater");
                    }
                    else if (GameManager.Instance.decreaseWater <= 0.0f)
                    {
                        // Once crashed is set, this check fails, so vibration and GameOver happen
                        // only once even though Update keeps running at zero.
                        if ((!GameObject.Find("Track").GetComponent<trackGameObjects>().crashed) && (!GameObject.Find("Track").GetComponent<trackGameObjects>().timeOver))
                        {
                            print("GameOver");
                            GameObject.Find("Track").GetComponent<trackGameObjects>().crashed = true;
                            Handheld.Vibrate();
                            GameObject.Find("Track").GetComponent<trackGameObjects>().GameOver();
                        }
                    }
                    else if (GameManager.Instance.decreaseWater >= 0.25f)
                    {
                        // Reached only above 0.25. The prompt is hidden both by shrinking it to
                        // zero scale and by making it fully transparent.
                        GameManager.Instance.reFill = false;
                        print("StopRefillWater");
                        GameObject.Find("waterRefillTxt").transform.localScale = Vector3.zero;
                        GameObject.Find("waterRefillTxt").GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                    }
                }

                if ((GameManager.Instance.decreaseWater > 0.0f) && consumeWater)
                {
                    // Smoothly transitions the power of the hose systems.
                    m_Power = Mathf.Lerp(m_Power, power, Time.deltaTime * changeSpeed);

                    // Toggle the renderer of the system.
                    if (Input.GetKeyDown(KeyCode.U))
                    {
                        systemRenderer.enabled = !systemRenderer.enabled;
                    }

                    // For each particle system in the hose.
                    foreach (ParticleSystem particleSystem in hoseWaterSystems)
                    {

                        // Set the start speed of the system based on the power adjusted.
                        particleSystem.startSpeed = m_Power;
                    
                        // Enable the emission of the system only if it's larger than a specific threshold - looks cooler.
                        particleSystem.enableEmission = (m_Power > (minPower * 1.1f));
                    
                    }
                }
            }
        }
        else
        {
            print("ni hu");
        }

        
    }

	/// <summary>
	/// Starts at 0. Each frame it closes deltaTime * changeSpeed of the gap to power; at 60 fps
	/// with changeSpeed 5, that is about 8% per frame.
	/// </summary>
	private float m_Power;

	public float maxPower = 20f;

	/// <summary>
	/// Also sets the emission cutoff: with 5, particles are emitted only while m_Power is above
	/// 5.5.
	/// </summary>
	public float minPower = 5f;

	public float changeSpeed = 5f;
}
