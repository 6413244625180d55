/*
 * Runs a level with no energy or time goal. Start pauses the game, hides the energy and time bars,
 * sets Money to 2500 and schedules Find once a second. Once the reactor temperature is above 2300
 * while KSterj equals 1, Find shows a slide and arms a step. Five seconds later that step sets
 * Chern to 1 on the shared parameters and hides the cooling and generator-purchase objects. From
 * then on the level is won once the reactor temperature falls below 300, which unlocks level 13.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl1_script12 : MonoBehaviour
{
	public string NextLvl;
	public float Energy;
	public float TimeLeft;

	public GameObject EnergyPanel;
	public GameObject TimePanel;
	public GameObject Music;
	public GameObject ParametrsScript;
	public GameObject Slide3;
	public GameObject Transparent;
	public GameObject WinPanel;
	public GameObject NoTimePanel;
	public float MaxEnergy = 2500f;
	public float MaxTime = 300f;
	public bool GoodOnce;
	public bool FindOnce1000 = true;
	public bool FindOnce50 = true;
	public bool NoTimeOnce = true;
	public float DestroyTime;
	public GameObject BuyGener;
	public GameObject Cooling;

	private void Start()
	{
		Time.timeScale = 0f;
		MaxEnergy = 7000f;
		MaxTime = 600f;
		FindOnce1000 = true;
		FindOnce50 = false;
		GoodOnce = false;
		NoTimeOnce = true;
		DestroyTime = 0f;
		ParametrsScript.GetComponent<ReactorParametrsSqript>().EnableFire = true;
		ParametrsScript.GetComponent<ReactorParametrsSqript>().EnableEarth = true;
		ParametrsScript.GetComponent<ReactorParametrsSqript>().Money = 2500f;
		Transparent.SetActive(true);
		base.InvokeRepeating("Find", 1f, 1f);
		// The bars stay hidden, and Find here never adds Power to Energy or rescales them.
		EnergyPanel.SetActive(false);
		TimePanel.SetActive(false);
	}

	public void Find()
	{
		TimeLeft += 1f;
		// KSterj must equal exactly 1. If this fires when TimeLeft is 40, DestroyTime becomes 45,
		// and the next block runs when TimeLeft reaches 46.
		if (ParametrsScript.GetComponent<ReactorParametrsSqript>().TempReactor > 2300f && FindOnce1000 && ParametrsScript.GetComponent<ReactorParametrsSqript>().KSterj == 1f)
		{
			DestroyTime = TimeLeft + 5f;
			FindOnce1000 = false;
			FindOnce50 = true;
			Time.timeScale = 0f;
			Slide3.SetActive(true);
			Transparent.SetActive(true);
		}
		// Unlike the first phase, this step neither pauses the game nor shows a slide. It only
		// changes the reactor parameters and hides controls, then arms the win check.
		if (DestroyTime < TimeLeft && FindOnce50)
		{
			FindOnce50 = false;
			ParametrsScript.GetComponent<ReactorParametrsSqript>().Chern = 1f;
			Cooling.SetActive(false);
			BuyGener.SetActive(false);
			GoodOnce = true;
		}
		// The check is armed only after Chern has been set, so a reactor that is already cool
		// earlier does not end the level.
		if (ParametrsScript.GetComponent<ReactorParametrsSqript>().TempReactor < 300f && GoodOnce)
		{
			GoodOnce = false;
			Time.timeScale = 0f;
			WinPanel.SetActive(true);
			Music.SetActive(false);
			PlayerPrefs.SetInt("nextlevel", 13);
			if (PlayerPrefs.GetInt("lvlunlocked") < 13)
			{
				PlayerPrefs.SetInt("lvlunlocked", 13);
			}
		}
	}
}
