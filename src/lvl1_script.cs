/*
 * Sets up the first level as a paused scene: every upgrade button, the energy and time displays,
 * the replay button and the ad objects are hidden, and the next button is shown. SetWin, called
 * from the reactor script when level 1 reaches its limit, saves level 2 as the next level and
 * raises the unlocked level to at least 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl1_script : MonoBehaviour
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
    public GameObject ReplayButton;
    public GameObject NextButton;
    public GameObject Transparent;
    public GameObject Ads;
    public GameObject Ads1;

    void Start()
    {
        // Stopping time also halts the reactor script's repeating callbacks until Time.timeScale
        // is set back.
        Time.timeScale = 0;
        //Обнуляю все доступные апгрейды в текущей игре 
        Valve.SetActive(false);
        Radiation.SetActive(false);
        Fire.SetActive(false);
        Rods.SetActive(false);
        Self.SetActive(false);
        Water.SetActive(false);
        Turbine.SetActive(false);
        Reactor.SetActive(false);
        ReFuel.SetActive(false);
        UpgradeButton.GetComponent<Button>().interactable = false;
        Energy.SetActive(false);
        TimeText.SetActive(false);
        ReplayButton.SetActive(false);
        NextButton.SetActive(true);
        BuyGenerPanel.SetActive(false);
        Transparent.SetActive(true);
        Ads.SetActive(false);
        Ads1.SetActive(false);
    }

    public void SetWin()//Открываем процедуру для следующего уровня
    {
        PlayerPrefs.SetInt("nextlevel", 2);
        // Only raises lvlunlocked, so replaying level 1 never lowers progress already saved.
        if (PlayerPrefs.GetInt("lvlunlocked") < 2)
        {
            PlayerPrefs.SetInt("lvlunlocked", 2);
        }
    }
}
