/*
 * Runs a level in scripted phases on a one-second Find tick. Energy and time fill their bars as in
 * the other levels, but energy does not decide the win here. At half of MaxTime a slide pauses the
 * game. Ten seconds later a second slide pauses it again and sets Fusushima to 1 on the shared
 * reactor parameters. After that the level is won once the reactor and generator temperatures are
 * both below 100. The flags FindOnce1000, FindOnce50 and GoodOnce make each phase fire once and in
 * that order, and running out of time shows a separate panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl1_script11 : MonoBehaviour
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
	public GameObject Slide2;
	public GameObject Slide3;
	public GameObject Transparent;
	public GameObject WinPanel;
	public GameObject NoTimePanel;
	public bool FindOnce1000 = true;
	public bool FindOnce50 = true;
	public bool GoodOnce;
	public bool NoTimeOnce = true;
	public float DestroyTime;

	private void Start()
	{
		Time.timeScale = 0f;
		MaxEnergy = 11200f;
		MaxTime = 600f;
		// Start resets every phase flag, so serialized values have no effect. Only the half-time
		// check is armed at first.
		FindOnce1000 = true;
		FindOnce50 = false;
		GoodOnce = false;
		NoTimeOnce = true;
		DestroyTime = 0f;
		ParametrsScript.GetComponent<ReactorParametrsSqript>().EnableFire = true;
		ParametrsScript.GetComponent<ReactorParametrsSqript>().EnableEarth = true;
		ParametrsScript.GetComponent<ReactorParametrsSqript>().Money = 1000f;
		Transparent.SetActive(true);
		base.InvokeRepeating("Find", 1f, 1f);
	}

	public void Find()
	{
		TimeLeft += 1f;
		Energy += ParametrsScript.GetComponent<ReactorParametrsSqript>().Power;
		EnergyPanel.GetComponent<RectTransform>().localScale = new Vector3(Energy / MaxEnergy, 1f, 1f);
		TimePanel.GetComponent<RectTransform>().localScale = new Vector3(TimeLeft / MaxTime, 1f, 1f);
		// With MaxTime 600 this fires on the tick where TimeLeft reaches 301. DestroyTime becomes
		// 311, and the next phase fires when TimeLeft reaches 312.
		if (TimeLeft > MaxTime * 0.5f && FindOnce1000)
		{
			DestroyTime = TimeLeft + 10f;
			FindOnce1000 = false;
			FindOnce50 = true;
			Time.timeScale = 0f;
			Slide2.SetActive(true);
			Transparent.SetActive(true);
		}
		// DestroyTime starts at 0, so without FindOnce50 starting false this block would fire on
		// the very first tick. The half-time phase is what arms it.
		if (DestroyTime < TimeLeft && FindOnce50)
		{
			FindOnce50 = false;
			Time.timeScale = 0f;
			Slide3.SetActive(true);
			Transparent.SetActive(true);
			ParametrsScript.GetComponent<ReactorParametrsSqript>().Fusushima = 1f;
			GoodOnce = true;
		}
		// GoodOnce is set only by the phase above, so it serves as both the arming switch and the
		// fire-once latch for the win.
		if (ParametrsScript.GetComponent<ReactorParametrsSqript>().TempReactor < 100f && ParametrsScript.GetComponent<ReactorParametrsSqript>().TempGenerat < 100f && GoodOnce)
		{
			GoodOnce = false;
			Time.timeScale = 0f;
			WinPanel.SetActive(true);
			Music.SetActive(false);
			PlayerPrefs.SetInt("nextlevel", 12);
			if (PlayerPrefs.GetInt("lvlunlocked") < 12)
			{
				PlayerPrefs.SetInt("lvlunlocked", 12);
			}
		}
		if (TimeLeft > MaxTime && NoTimeOnce)
		{
			NoTimeOnce = false;
			Time.timeScale = 0f;
			NoTimePanel.SetActive(true);
		}
	}
}
