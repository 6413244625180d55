/*
 * Runs an early tutorial level. Start pauses the game and hides several reactor controls, the
 * energy and time displays and the generator-purchase panel. It disables the upgrade button, sets
 * NasosSlider to 0.5 with NasosSliderBlock shown, and schedules Find once a second. Find first
 * waits for the reactor temperature to pass 1000, then shows a slide. Only after that does it wait
 * for the temperature to drop below 50, then show the win panel and unlock level 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl1_script2 : MonoBehaviour
{
	public string NextLvl;
	public GameObject Valve;
	public GameObject Radiation;
	public GameObject Fire;
	public GameObject Rods;
	public GameObject Self;
	public GameObject Water;
	public GameObject Turbine;
	public GameObject Reactor;
	public GameObject ReFuel;
	public GameObject UpgradeButton;
	public GameObject Energy;
	public GameObject TimeText;
	public GameObject BuyGenerPanel;
	public GameObject ParametrsScript;
	public GameObject Slide6;
	public GameObject Transparent;
	public bool FindOnce1000 = true;
	public bool FindOnce50 = true;
	public GameObject NasosSlider;
	public GameObject NasosSliderBlock;
	public GameObject WinPanel;
	public GameObject Music;

	private void Start()
	{
		Time.timeScale = 0f;
		Valve.SetActive(false);
		Radiation.SetActive(false);
		Fire.SetActive(false);
		Rods.SetActive(false);
		Valve.SetActive(false);
		Valve.SetActive(false);
		Valve.SetActive(false);
		Valve.SetActive(false);
		Valve.SetActive(false);
		UpgradeButton.GetComponent<Button>().interactable = false;
		Energy.SetActive(false);
		TimeText.SetActive(false);
		Transparent.SetActive(true);
		BuyGenerPanel.SetActive(false);
		// Find runs on scaled time, so checks start only once timeScale is raised from 0.
		base.InvokeRepeating("Find", 1f, 1f);
		NasosSlider.GetComponent<Slider>().value = 0.5f;
		NasosSliderBlock.SetActive(true);
	}

	public void Find()
	{
		if (ParametrsScript.GetComponent<ReactorParametrsSqript>().TempReactor > 1000f && FindOnce1000)
		{
			FindOnce1000 = false;
			Time.timeScale = 0f;
			Slide6.SetActive(true);
			Transparent.SetActive(true);
		}
		// Requiring !FindOnce1000 enforces the order: a reactor that sits below 50 before it has
		// ever passed 1000 does not win.
		if (ParametrsScript.GetComponent<ReactorParametrsSqript>().TempReactor < 50f && !FindOnce1000 && FindOnce50)
		{
			FindOnce50 = false;
			Time.timeScale = 0f;
			WinPanel.SetActive(true);
			Music.SetActive(false);
			// The next level is always recorded, but lvlunlocked is only raised when it is below
			// 3, so progress is never lowered.
			PlayerPrefs.SetInt("nextlevel", 3);
			if (PlayerPrefs.GetInt("lvlunlocked") < 3)
			{
				PlayerPrefs.SetInt("lvlunlocked", 3);
			}
		}
	}
}
