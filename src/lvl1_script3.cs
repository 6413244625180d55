/*
 * Runs a level checked once a second by Find. First it waits for the reactor to be below 800 while
 * the generator is above 350, then shows a slide. After that slide it waits for both temperatures
 * to be below 100, then shows the win panel, stops the music and unlocks level 4. Start pauses the
 * game, hides several controls and the energy and time displays, and disables the upgrade button.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl1_script3 : MonoBehaviour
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
	public GameObject ParametrsScript;
	public GameObject Slide6;
	public GameObject Transparent;
	public GameObject Music;
	public GameObject WinPanel;
	public bool FindOnce1000 = true;
	public bool FindOnce50 = true;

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
		base.InvokeRepeating("Find", 1f, 1f);
	}

	public void Find()
	{
		// For example, TempReactor 700 with TempGenerat 400 shows the slide, while 700 with 300 or
		// 900 with 400 does not.
		if (ParametrsScript.GetComponent<ReactorParametrsSqript>().TempReactor < 800f && FindOnce1000 && ParametrsScript.GetComponent<ReactorParametrsSqript>().TempGenerat > 350f)
		{
			FindOnce1000 = false;
			Time.timeScale = 0f;
			Slide6.SetActive(true);
			Transparent.SetActive(true);
		}
		// The !FindOnce1000 term means cooling both below 100 counts only after the slide has been
		// shown once.
		if (ParametrsScript.GetComponent<ReactorParametrsSqript>().TempReactor < 100f && ParametrsScript.GetComponent<ReactorParametrsSqript>().TempGenerat < 100f && !FindOnce1000 && FindOnce50)
		{
			FindOnce50 = false;
			Time.timeScale = 0f;
			WinPanel.SetActive(true);
			Music.SetActive(false);
			// lvlunlocked only ever rises, so replaying this level cannot lower it.
			PlayerPrefs.SetInt("nextlevel", 4);
			if (PlayerPrefs.GetInt("lvlunlocked") < 4)
			{
				PlayerPrefs.SetInt("lvlunlocked", 4);
			}
		}
	}
}
