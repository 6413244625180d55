/*
 * Runs a level that banks energy against a time limit. Start pauses the game, sets the targets,
 * enables fire and earth on the shared reactor parameters with Money 300, hides the water, turbine
 * and reactor objects, and schedules Find once a second. Each Find tick adds one second and the
 * current Power, scales the two bars, and shows the win or out-of-time panel once each.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl1_script7 : MonoBehaviour
{
	public string NextLvl;
	public float Energy;
	public float TimeLeft;

	public GameObject EnergyPanel;
	public GameObject TimePanel;
	public float MaxEnergy = 2500f;
	public float MaxTime = 300f;
	public GameObject ParametrsScript;
	public GameObject Music;
	public GameObject Water;
	public GameObject Turbine;
	public GameObject Reactor;
	public GameObject Transparent;
	public GameObject WinPanel;
	public GameObject NoTimePanel;
	public bool FindOnce1000 = true;
	public bool FindOnce50 = true;
	public bool GoodOnce = true;
	public bool NoTimeOnce = true;

	private void Start()
	{
		Time.timeScale = 0f;
		// This overrides the initializer values: 3400 energy in 420 seconds needs an average Power
		// above about 8.10 per tick.
		MaxEnergy = 3400f;
		MaxTime = 420f;
		ParametrsScript.GetComponent<ReactorParametrsSqript>().EnableFire = true;
		ParametrsScript.GetComponent<ReactorParametrsSqript>().EnableEarth = true;
		ParametrsScript.GetComponent<ReactorParametrsSqript>().Money = 300f;
		Water.SetActive(false);
		Turbine.SetActive(false);
		Reactor.SetActive(false);
		Transparent.SetActive(true);
		base.InvokeRepeating("Find", 1f, 1f);
	}

	public void Find()
	{
		TimeLeft += 1f;
		Energy += ParametrsScript.GetComponent<ReactorParametrsSqript>().Power;
		// Example: Energy 1700 of 3400 gives an x scale of 0.5. The scale is not clamped.
		EnergyPanel.GetComponent<RectTransform>().localScale = new Vector3(Energy / MaxEnergy, 1f, 1f);
		TimePanel.GetComponent<RectTransform>().localScale = new Vector3(TimeLeft / MaxTime, 1f, 1f);
		if (Energy > MaxEnergy && GoodOnce)
		{
			GoodOnce = false;
			Time.timeScale = 0f;
			WinPanel.SetActive(true);
			Music.SetActive(false);
			// The next level is always recorded, while lvlunlocked is only raised, never lowered.
			PlayerPrefs.SetInt("nextlevel", 8);
			if (PlayerPrefs.GetInt("lvlunlocked") < 8)
			{
				PlayerPrefs.SetInt("lvlunlocked", 8);
			}
		}
		// Both checks run each tick, so crossing both limits on one tick shows both panels.
		if (TimeLeft > MaxTime && NoTimeOnce)
		{
			NoTimeOnce = false;
			Time.timeScale = 0f;
			NoTimePanel.SetActive(true);
		}
	}
}
