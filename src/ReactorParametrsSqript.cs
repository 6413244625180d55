/*
 * Runs a reactor-control game scene. Start launches timed callbacks that advance the simulation,
 * refresh the display, raise alarms and roll random earthquakes and fires, while Update only
 * animates rods, pump and needles from the current values. ParametrsShow is the core step every
 * 0.1 s: slider positions become KSterj and KPump, these heat or cool TempFuel, TempReactor
 * follows TempFuel, and pressure, generator temperature and power are derived from it. Timer adds
 * fire heat and worker damage, and EndSearcher ends the game once temperature or pressure passes
 * its maximum. Upgrades bought through SetUpgradeID and then Purchase change flags and limits that
 * each tick checks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ReactorParametrsSqript : MonoBehaviour
{
  public string currentlevel;
    /// <summary>
    /// Fuel temperature, the value that rods heat and the pump cools directly. TempReactor only
    /// follows it, closing 1% of the gap each 0.1 s tick, so a change here reaches the reactor
    /// gauge with a lag.
    /// </summary>
    public float TempFuel = 1;
    public float TempReactor = 1;
    public float TempGenerat = 1;
    public float Pressure;
    public float Radiation;
    public float Power;
    public float Money;

    /// <summary>
    /// Power is TempGenerat * KGenerator * KTurbine; at 300 degrees with the base turbine that
    /// gives 300 * 0.03 * 1 = 9.
    /// </summary>
    public float KGenerator = 0.03f;
    /// <summary>
    /// Fixed loss taken from TempGenerat every tick, so with no pump flow the generator cools by
    /// 0.9 per 0.1 s until it reaches the floor of 1.
    /// </summary>
    public float KCoolgenerat = 0.9f;
    /// <summary>
    /// Both are overwritten each tick from slider normalizedValue, so they stay in 0..1, apart from
    /// KPump being forced to 0 during a quake or when Fusushima is 1.
    /// </summary>
    public float KPump;
    public float KSterj;

    public float MaxReactorTemp = 1500;
    public float MaxGeneratorTemp = 400;
    public float MaxPressure = 100;
    /// <summary>
    /// Percent of fuel left; it scales rod heating and decay heat. From level 5 on it drops 0.037
    /// per tick, about 0.37 per second, so a full load lasts roughly 270 seconds.
    /// </summary>
    public float FuelAmount = 100;
    /// <summary>
    /// Once below 0, ParametrsShow calls KillWorker on every tick until RestoreWorker resets it to
    /// 100.
    /// </summary>
    public float HPWorker = 100;
    public float EarthTimer = 100;
    /// <summary>
    /// Earthquake countdown in seconds, lowered by 1 on each Timer call whether or not a quake is
    /// running; the quake ends once it drops below 1.
    /// </summary>
    public float End;

    /// <summary>
    /// Fusushima equal to 1 forces KPump to 0, cancels the cooling term through (1 - Fusushima) and
    /// locks both sliders; Chern equal to 1 only locks the sliders. Nothing in this class assigns
    /// either.
    /// </summary>
    public float Fusushima;
    public float Chern;
    /// <summary>
    /// Emergency water reserve of 0 to 100. Using it costs 1.1 per tick while refill adds 0.2, so
    /// use drains a net 0.9 per tick, and when idle it refills at 2 per second.
    /// </summary>
    public float AvarWater = 100;

    public float FireTimer;

    /// <summary>
    /// Upgrade and state flags; the simulation checks them every tick, so a change takes effect on
    /// the next ParametrsShow or Timer call.
    /// </summary>
    public bool WorkerLogic = true;
    public bool GeneratLogic = true;
    public bool Radiationlogic;
    public bool SelfLogic;
    public bool RodsLogic;
    public bool Earthquakelogic;
    public bool Firelogic;
    public bool FireFightlogic;
    public bool RodsSafelogic;
    public bool ReactorNewlogic;

    /// <summary>
    /// Gates for the random fire and earthquake rolls; no fire or quake can start unless the
    /// matching flag is true.
    /// </summary>
    public bool EnableFire;
    public bool EnableEarth;

    public GameObject StrelkaTempReactor;
    public GameObject StrelkaTempGenerat;
    public GameObject StrelkaPressure;
    public GameObject StrelkaRadiation;

    public GameObject SterjniControl;
    public GameObject PumpControl;
    public GameObject ReactorTemp;
    public GameObject Sterjni;
    public GameObject Nasos;
    public GameObject ShkalaTopliva;
    public GameObject WorkerHP;
    public GameObject WorkerHPValue;
    public GameObject Worker;
    public GameObject ButtonWorker;
    public Material GeneratMaterial;
    public GameObject GeneratorButton;
    public GameObject GeneratorExplosion;
    public GameObject ReFuelObj;
    public GameObject ReFuelObj2;
    public GameObject ReFuelGraph;
    public GameObject RadiationGraph;
    public GameObject FireGraph;
    public GameObject RodsGraph;
    public GameObject SelfGraph;
    public GameObject WaterGraph;
    public GameObject TurbineGraph;
    public GameObject ReactorGraph;
    public GameObject RadiationObj;
    public GameObject RadiationMove;
    public GameObject SelfObj;
    public GameObject EarthTimerText;
    public GameObject EarthAlert;
    public GameObject EarthAnimaton;
    public GameObject EarthTablo;
    public GameObject EarthAlertText;
    public GameObject FireAlert;
    public GameObject FireObj;
    public GameObject FireFightButton;
    public GameObject FireFightObj;
    public GameObject FireFightWater;
    public GameObject WaterSlider;
    public GameObject WaterPanel;
    public GameObject WaterObj;
    public GameObject WaterGraphObj;
    public GameObject ReactorTextMaxTemp;
    public GameObject ReactorTextMaxPressure;
    public GameObject TurbineTextMaxPressure;
    public GameObject MusicLow;
    public GameObject MusicHigh;
    public Material ReactorMat;

    public GameObject MoneyText;
    public GameObject PowerText;
    public GameObject GeneratorTempText;
    public GameObject PressureText;
    public GameObject RadiationText;

    public GameObject VoiceOnceSterjni;
    public GameObject ParKlapan;

    public GameObject SignalReactor;
    /// <summary>
    /// Blink state for each indicator; Signals flips it on every call while its condition holds.
    /// </summary>
    bool SignalReactorActive = false;
    public GameObject SignalGenerator;
    bool SignalGeneratorActive = false;
    public GameObject SignalPressure;
    bool SignalPressureActive = false;
    public GameObject SignalRadiation;
    bool SignalRadiationActive = false;

    public GameObject VoiceHighReactor1Temp;
    public GameObject VoiceHighGeneratorTemp;
    public GameObject VoiceHighPressureTemp;
    public GameObject VoiceHighRadiationTemp;
    public GameObject VoiceHighReactor2Temp;

    public GameObject StateOn;
    public GameObject StateOff;
    public GameObject Siren;

    public GameObject BadEnd;
    public GameObject MiddleEnd;
    public GameObject GoodEnd;
    public GameObject VoiceBadPressure;
    public GameObject VoiceBadOverHeated;
    public GameObject SteamAway;
    public GameObject ExplosionObject;
    public GameObject Yes;
    public GameObject Klapan;

    public GameObject lvl1;
    public GameObject Scriptlvl1;
    public GameObject Scriptlvl2;
    public GameObject Scriptlvl3;
    public GameObject Scriptlvl4;
    public GameObject Scriptlvl5;
    public GameObject Scriptlvl6;
    public GameObject Scriptlvl7;
    public GameObject Scriptlvl8;
    public GameObject Scriptlvl9;
    public GameObject Scriptlvl10;
    public GameObject Scriptlvl11;
    public GameObject Scriptlvl12;

    public float KTurbine = 1;
    /// <summary>
    /// Delay in seconds before the first fire roll; Start sets it to 130 on level 10 and 40
    /// otherwise.
    /// </summary>
    public float FireStart;

    float Kcolor;
    /// <summary>
    /// Counts EndSearcher calls, 0.5 s apart, since a limit was first passed; above 4 the explosion
    /// shows, above 6 the game ends.
    /// </summary>
    int ReactorDeath;
    bool ReactorAlreadyDeath;

    public string UpgradeID;
    public bool KlapanLogic;
    public GameObject KlapanImage;

    /// <summary>
    /// Starting value of End for the current quake, kept so Timer can find the tick three seconds
    /// in.
    /// </summary>
    public float EarthMax;

        /// <summary>
        /// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved level no level script
        /// is activated and fires start at 40 seconds.
        /// </summary>
        private void Start()//Вызываем функции многократно при запуске сцены
        {
      if (PlayerPrefs.GetInt("nextlevel")==10)
      {
        FireStart = 130f;
      }else
      {
        FireStart = 40f;
      }
        // Time.timeScale is global and survives scene loads, so it is reset to 1 here after an
        // earlier pause or ending.
        ReactorDeath = 0;
        ReactorAlreadyDeath = false;
        Time.timeScale = 1;
            GeneratMaterial.color = new Color(255f / 255f, 121f / 255f, 0f / 255f, 255f / 255f);
            // Rates differ: simulation and explosion every 0.1 s, display and end check every 0.5
            // s, money, alarms and Timer every second, voice every 8 s. Earthquake rolls begin
            // after 30 s and repeat every 15 s; fire rolls begin at FireStart and repeat every 20
            // s.
            InvokeRepeating("TextShow", 0f, 0.5f);
            InvokeRepeating("MoneyShow", 0f, 1f);
            InvokeRepeating("ParametrsShow", 0f, 0.1f);
            InvokeRepeating("Alert", 0f, 1f);
            InvokeRepeating("Signals", 0f, 1f);
            InvokeRepeating("MusicChange", 0f, 0.5f);
            InvokeRepeating("VoiceAlert", 0f, 8f);
            InvokeRepeating("EndSearcher", 0f, 0.5f);
            InvokeRepeating("Explosion", 0f, 0.1f);
            InvokeRepeating("EarthquakeChance", 30f, 15f);
            InvokeRepeating("FireChance", FireStart, 20f);
            InvokeRepeating("Timer", 1f, 1f);
    // Only the script object matching the level number is activated; values outside 1 to 12
    // activate none.
    if(PlayerPrefs.GetInt("nextlevel")==1)
    {
      Scriptlvl1.SetActive(true);
    }

    if(PlayerPrefs.GetInt("nextlevel")==2)
    {
      Scriptlvl2.SetActive(true);
    }

    if(PlayerPrefs.GetInt("nextlevel")==3)
    {
      Scriptlvl3.SetActive(true);
    }

    if(PlayerPrefs.GetInt("nextlevel")==4)
    {
      Scriptlvl4.SetActive(true);
    }

    if(PlayerPrefs.GetInt("nextlevel")==5)
    {
      Scriptlvl5.SetActive(true);
    }

    if(PlayerPrefs.GetInt("nextlevel")==6)
    {
      Scriptlvl6.SetActive(true);
    }

    if(PlayerPrefs.GetInt("nextlevel")==7)
    {
      Scriptlvl7.SetActive(true);
    }

    if(PlayerPrefs.GetInt("nextlevel")==8)
    {
      Scriptlvl8.SetActive(true);
    }

    if(PlayerPrefs.GetInt("nextlevel")==9)
    {
      Scriptlvl9.SetActive(true);
    }

    if(PlayerPrefs.GetInt("nextlevel")==10)
    {
      Scriptlvl10.SetActive(true);
    }

    if(PlayerPrefs.GetInt("nextlevel")==11)
    {
      Scriptlvl11.SetActive(true);
    }

    if(PlayerPrefs.GetInt("nextlevel")==12)
    {
      Scriptlvl12.SetActive(true);
    }

        }

        /// <summary>
        /// Plays at most one warning per call, in priority order: reactor above 70% of its maximum
        /// (one of two clips at random), then pressure above 70% when no valve is fitted, then
        /// generator above 80%, then radiation above 7. Turning the object off and on re-enables it
        /// even when it was already active.
        /// </summary>
        void VoiceAlert()//Проигрывание голосовых предупреждений
        {
            if (TempReactor > 0.7f*MaxReactorTemp)
            {
            if (Random.value>0.5)
            {
                VoiceHighReactor1Temp.SetActive(false);
                VoiceHighReactor1Temp.SetActive(true);
            }
            else
            {
                VoiceHighReactor2Temp.SetActive(false);
                VoiceHighReactor2Temp.SetActive(true);
            }
                
            }
            else
            {
                if (Pressure > 0.7f * MaxPressure && !KlapanLogic)
                {
                    VoiceHighPressureTemp.SetActive(false);
                    VoiceHighPressureTemp.SetActive(true);
                }
                else
                {
                    if (TempGenerat > 0.8f * MaxGeneratorTemp)
                    {
                        VoiceHighGeneratorTemp.SetActive(false);
                        VoiceHighGeneratorTemp.SetActive(true);
                    }
                    else
                    {
                        if (Radiation > 7)
                        {
                            VoiceHighRadiationTemp.SetActive(false);
                            VoiceHighRadiationTemp.SetActive(true);
                        }
                    }
                }
               
            }

        }

        /// <summary>
        /// Uses the same thresholds as VoiceAlert, but the pressure indicator ignores the valve.
        /// While a condition holds, its indicator flips on every 1 s call, blinking with a 2 second
        /// period. Once the condition clears, the indicator is switched off and its state reset, so
        /// the next blink starts with on.
        /// </summary>
        void Signals()//Включение/выключение сигналов(аннотации)
        {

            if (TempReactor > 0.7f * MaxReactorTemp)
            {
            if (SignalReactorActive == false)
            {
                SignalReactor.SetActive(true);
                SignalReactorActive = true;
            }
            else
            {
                SignalReactor.SetActive(false);
                SignalReactorActive = false;
            }
                
            }
            else
            {
                SignalReactor.SetActive(false);
                SignalReactorActive = false;
            }

            if (TempGenerat > 0.8f * MaxGeneratorTemp)
            {
            if (SignalGeneratorActive == false)
            {
                SignalGenerator.SetActive(true);
                SignalGeneratorActive = true;
            }
            else
            {
                SignalGenerator.SetActive(false);
                SignalGeneratorActive = false;
            }
                
            }
            else
            {
                SignalGenerator.SetActive(false);
                SignalGeneratorActive = false;
            }

            if (Pressure > 0.7f * MaxPressure)
            {
            if (SignalPressureActive == false)
            {
                SignalPressure.SetActive(true);
                SignalPressureActive = true;
            }
            else
            {
                SignalPressure.SetActive(false);
                SignalPressureActive = false;
            }
                
            }
            else
            {
                SignalPressure.SetActive(false);
                SignalPressureActive = false;
            }

            if (Radiation > 7)
            {
            if (SignalRadiationActive == false)
            {
                SignalRadiation.SetActive(true);
                SignalRadiationActive = true;
            }
            else
            {
                SignalRadiation.SetActive(false);
                SignalRadiationActive = false;
            }
                
            }
            else
            {
                SignalRadiation.SetActive(false);
                SignalRadiationActive = false;
            }

        }

        /// <summary>
        /// Casting to int truncates, so 1049.9 shows as 1049.
        /// </summary>
        void TextShow()//change параметров на текстовых объектах 
        {
            ReactorTemp.GetComponent<Text>().text = ((int)TempReactor).ToString();
            PowerText.GetComponent<Text>().text = ((int)Power).ToString();
            MoneyText.GetComponent<Text>().text = ((int)Money).ToString();
            GeneratorTempText.GetComponent<Text>().text = ((int)TempGenerat).ToString();
            PressureText.GetComponent<Text>().text = ((int)Pressure).ToString();
            RadiationText.GetComponent<Text>().text = ((int)Radiation).ToString();
        }
        void MoneyShow()// Начисление очков 
        {
            // Adds half the power, truncated, once per second: Power 9 gives 4, and any Power
            // below 2 earns nothing.
            Money = Money + (int)(Power/2);
        }

        /// <summary>
        /// Order matters here. The clamps run first, so a value pushed out of range later in this
        /// step is corrected only on the next call. The sliders are read before the earthquake and
        /// Fusushima overrides, so those overrides win for this step.
        /// </summary>
        void ParametrsShow()//Изменение всех существенный параметров 
        {

            if (TempFuel < 0)
            {
                TempFuel = 0f;
            }
            if (TempGenerat < 1)
            {
                TempGenerat = 1f;
            }

            if (Radiation < 0)
            {
                Radiation = 0f;
            }
            if (Radiation > 10)
            {
                Radiation = 10f;
            }

            // KSterj is read before the quake rod drop below, so the lowered slider value reaches
            // KSterj on the next tick.
            KSterj = SterjniControl.GetComponent<Slider>().normalizedValue;
            // During a quake with the rods upgrade but without the Self upgrade, the rod slider
            // falls by 0.01 per tick, so fully raised rods drop to zero in 10 seconds.
            if (Earthquakelogic == true & RodsSafelogic == true & SelfLogic == false)
            {
                SterjniControl.GetComponent<Slider>().normalizedValue = SterjniControl.GetComponent<Slider>().normalizedValue - 0.01f;
            }

            KPump = PumpControl.GetComponent<Slider>().normalizedValue;
            if (Earthquakelogic == true & SelfLogic == false)
            {
                KPump = 0f;
            }
            if (Fusushima == 1f)
            {
                KPump = 0f;
            }
            // Emergency water works only with the slider at its full position and more than 5
            // left; each tick it takes 30 off TempFuel.
            if (WaterSlider.GetComponent<Slider>().normalizedValue == 1 & AvarWater > 5)
            {
                TempFuel = TempFuel - 30;
                AvarWater = AvarWater - 1.1f;
            }
            if (AvarWater < 100)
            {
                AvarWater = AvarWater + 0.2f;
            }
            // With the generator working, cooling is KPump * 10 * (TempReactor - TempGenerat + 1)
            // / (TempReactor + 1), so it weakens as the generator nears reactor temperature.
            // Example: rods and pump at 1, full fuel, TempReactor 1000 and TempGenerat 300 give 13
            // + 0.45 - 10 * 701 / 1001, about +6.45 per tick.
            if (GeneratLogic == true)
            {
                //                         Генератор тепла от стержней    теплоэффект распада                охлаждение насосом                                                                    авария
                TempFuel = TempFuel + KSterj * 13 * (FuelAmount / 100) + 0.45f * (FuelAmount / 100) - KPump * 10 * (TempReactor - TempGenerat + 1) / (TempReactor + 1) * (1f - Fusushima);
            }
            else
            {
                // With the generator broken there is no pump cooling term at all, so TempFuel only
                // rises.
                TempFuel = TempFuel + KSterj * 13 * (FuelAmount / 100) + 0.45f * (FuelAmount / 100);
            }

            // TempReactor closes 1% of its gap to TempFuel each tick; from 1000 toward 1500 it
            // gains 5 on this tick.
            TempReactor = TempReactor + 0.01f * (TempFuel - TempReactor);

            if (GeneratLogic == false)
            {
                TempGenerat = 0f;
            }
            else
            {
                // The generator gains the same flow ratio scaled by 3 and loses KCoolgenerat; in
                // the example above that is -0.9 + 3 * 0.7003, about +1.2 per tick.
                TempGenerat = TempGenerat - KCoolgenerat + KPump * 3 * (TempReactor - TempGenerat + 1) / (TempReactor + 1);
            }

            // Pressure depends only on reactor temperature and reaches MaxPressure at 75% of
            // MaxReactorTemp: 1125 / 1500 * 4 / 3 * 100 = 100. Without the valve, the EndSearcher
            // limit of MaxPressure + 3 is reached near 1159 degrees, well before the temperature
            // limit of 1507.
            Pressure = TempReactor / MaxReactorTemp * 4 / 3 * MaxPressure;

            Power = TempGenerat * KGenerator*KTurbine;

            if(PlayerPrefs.GetInt("nextlevel")>4)
            {
              FuelAmount = FuelAmount - 0.037f;
            }
            

            // Radiation decays 0.01 per tick; the valve adds 0.014 while venting, a net rise of
            // 0.004 per tick.
            Radiation = Radiation - 0.01f;
            if (FuelAmount < 0)
            {
                FuelAmount = 0f;
            }

            // The worker loses Radiation / 50 per tick; at radiation 5 that is 1 HP per second,
            // 100 seconds from full health.
            if (Radiation > 0 & Radiationlogic == false)
            {
                HPWorker = HPWorker - Radiation / 50;
            }

            WorkerHPValue.GetComponent<RectTransform>().localScale = new Vector3(HPWorker / 100, 1, 1);

            // The tint starts above 40% of MaxReactorTemp. At 1200 of 1500, Kcolor is 0.8 - 0.4 =
            // 0.4, leaving green and blue at 0.6, so the reactor reddens; the upgraded reactor
            // keeps red at 0.75.
            if (TempReactor > MaxReactorTemp * 0.4f)
            {
                Kcolor = TempReactor / MaxReactorTemp - 0.4f;
            }
            else
            {
                Kcolor = 0f;
            }

            if (ReactorNewlogic == false)
            {
                ReactorMat.color = new Color(255f / 255f, 255f / 255f - Kcolor, 255f / 255f - Kcolor, 255f / 255f);
            }
            else
            {
                ReactorMat.color = new Color(0.75f, 255f / 255f - Kcolor, 255f / 255f - Kcolor, 255f / 255f);
            }

            WaterPanel.GetComponent<RectTransform>().localScale = new Vector3(AvarWater / 100, 1, 1);
            ShkalaTopliva.GetComponent<RectTransform>().localScale = new Vector3(FuelAmount / 100, 1, 1);

            // With the valve, pressure is held at 95% of MaxPressure and the steam object is
            // shown. Pressure is recomputed from temperature on every tick, so the clamp is
            // applied afresh each time. At exactly 95%, neither branch runs and the steam object
            // keeps its state.
            if (KlapanLogic == true && Pressure > 0.95f * MaxPressure)
            {
                Pressure = 0.95f * MaxPressure;
                Radiation = Radiation + 0.014f;
                ParKlapan.SetActive(true);
            }
            else
            {
                if (KlapanLogic == true && Pressure < 0.95f * MaxPressure)
                {
                    ParKlapan.SetActive(false);
                }
            }

            if (HPWorker < 0)
            {
                KillWorker();
            }
            // The sliders are locked while the worker is dead, during a quake without the Self
            // upgrade, or when Fusushima or Chern is 1.
            if (WorkerLogic == false || (Earthquakelogic == true & SelfLogic == false) || Fusushima == 1 || Chern == 1)
            {
                SterjniControl.GetComponent<Slider>().interactable = false;
                PumpControl.GetComponent<Slider>().interactable = false;
            }
            else
            {
                SterjniControl.GetComponent<Slider>().interactable = true;
                PumpControl.GetComponent<Slider>().interactable = true;
            }

            // The generator fails once it passes its maximum by more than 1, which at the base
            // limit means above 401.
            if (TempGenerat > MaxGeneratorTemp + 1)
            {
                KillGenerat();
            }

        }


        /// <summary>
        /// Runs every frame, even while paused, and only eases visuals toward the latest simulated
        /// values. The rods move 4% of the way to KSterj * 1.32 in y each frame. The pump spins 10
        /// * KPump degrees per frame, with pitch 0.4 to 0.9 and volume 0 to 0.5. Each needle maps 0
        /// to its maximum onto 114 down to -110 degrees.
        /// </summary>
        void Update()
        {
            Vector3 pos = new Vector3(Sterjni.transform.position.x, Sterjni.transform.position.y + 0.04f * (KSterj * 1.32f - Sterjni.transform.position.y), Sterjni.transform.position.z);
            Sterjni.transform.position = pos;
            Nasos.transform.Rotate(0, 0, 10 * KPump);
            Nasos.GetComponent<AudioSource>().pitch = 0.4f + KPump / 2;
            Nasos.GetComponent<AudioSource>().volume = KPump * 0.5f;
            StrelkaTempReactor.transform.localEulerAngles = new Vector3(StrelkaTempReactor.transform.localRotation.x, StrelkaTempReactor.transform.localRotation.y, 114 - TempReactor / MaxReactorTemp * 224);
            StrelkaTempGenerat.transform.localEulerAngles = new Vector3(StrelkaTempGenerat.transform.localRotation.x, StrelkaTempGenerat.transform.localRotation.y, 114 - TempGenerat / MaxGeneratorTemp * 224);
            StrelkaPressure.transform.localEulerAngles = new Vector3(StrelkaPressure.transform.localRotation.x, StrelkaPressure.transform.localRotation.y, 114 - Pressure / MaxPressure * 224);
            StrelkaRadiation.transform.localEulerAngles = new Vector3(StrelkaRadiation.transform.localRotation.x, StrelkaRadiation.transform.localRotation.y, 114 - Radiation / 10 * 224);
        }

        /// <summary>
        /// The siren turns on above 85% of temperature, above 85% of pressure (ignored with the
        /// valve), or during a fire. It turns off only when temperature is below 80%, pressure is
        /// below 80% or the valve is fitted, and no fire burns. Between 80% and 85% it keeps its
        /// last state.
        /// </summary>
        void Alert()//Алерты
        {
            if (TempReactor > 0.85f * MaxReactorTemp || (Pressure > 0.85f * MaxPressure & KlapanLogic == false) || Firelogic == true)
            {
                StateOn.SetActive(true);
                StateOff.SetActive(false);
                Siren.SetActive(true);
            
            }
            if (TempReactor < 0.8f * MaxReactorTemp)
            {
                if (Pressure < 0.8f * MaxPressure || KlapanLogic == true)
                {
                    if (Firelogic == false)
                    {
                        StateOn.SetActive(false);
                        StateOff.SetActive(true);
                        Siren.SetActive(false);
                    }
                }

            }
        }

        /// <summary>
        /// High music starts above 65% of MaxReactorTemp and low music below 45%; in between
        /// nothing changes. At 1500 these are 975 and 675.
        /// </summary>
        void MusicChange()
        {
            if (TempReactor > 0.65f * MaxReactorTemp)
            {
                MusicHigh.SetActive(true);
                MusicLow.SetActive(false);
            }
            if (TempReactor < 0.45f * MaxReactorTemp)
            {
                MusicHigh.SetActive(false);
                MusicLow.SetActive(true);
            }
        }

        public void StartSterjni()
        {
            VoiceOnceSterjni.SetActive(true);
        }
        /// <summary>
        /// Time.timeScale 0 also halts every InvokeRepeating callback in this class, freezing the
        /// simulation until SetUnPause.
        /// </summary>
        public void SetPause()
        {
            Time.timeScale = 0;
        }
        public void SetUnPause()
        {
            Time.timeScale = 1;
        }

        public void Replay()
        {
            PlayerPrefs.SetString("Replay", "true");
            SceneManager.LoadScene("Menu");
        }

        /// <summary>
        /// The limits are MaxReactorTemp + 7 and MaxPressure + 3. Once either is passed,
        /// ReactorAlreadyDeath stays true and ReactorDeath rises by 1 on every 0.5 s call, the
        /// first included. At 5, two seconds later, the explosion appears; at 7, three seconds
        /// after the breach, the bad ending shows and time stops.
        /// </summary>
        public void EndSearcher()//Поиск конца игры 
        {
            if (TempReactor > MaxReactorTemp + 7 || Pressure > MaxPressure + 3)
            {
                ReactorAlreadyDeath = true;
                SteamAway.SetActive(true);
                // On level 1, passing the limit counts as completion: SetWin stores level 2 as
                // next and unlocks it, on every call while the limit stays passed.
                if (PlayerPrefs.GetInt("nextlevel")==1)
                {
                lvl1.GetComponent<lvl1_script>().SetWin();
                }
                
            }
            if (ReactorAlreadyDeath == true)
            {
                ReactorDeath = ReactorDeath + 1;
            }
            if (ReactorDeath > 4)
            {
                ExplosionObject.SetActive(true);
            }
            if (ReactorDeath > 6)
            {
                Siren.SetActive(false);
                BadEnd.SetActive(true);
                SteamAway.SetActive(false);
                Time.timeScale = 0;
                // The closing voice picks overheating only when temperature exceeds its maximum by
                // more than 15, a wider margin than the +7 trigger; otherwise pressure is blamed.
                if (TempReactor > MaxReactorTemp + 15)
                {
                    VoiceBadOverHeated.SetActive(true);
                }
                else
                {
                    VoiceBadPressure.SetActive(true);
                }
            }
        }


        /// <summary>
        /// Grows the light's range and intensity by 1 each 0.1 s once ReactorDeath passes 4, until
        /// the ending sets timeScale to 0.
        /// </summary>
        public void Explosion()//Взрыв
        {
            if (ReactorDeath > 4)
            {
                ExplosionObject.GetComponent<Light>().range = ExplosionObject.GetComponent<Light>().range + 1;
                ExplosionObject.GetComponent<Light>().intensity = ExplosionObject.GetComponent<Light>().intensity + 1;
            }
        }

        /// <summary>
        /// Remembers which upgrade Purchase will apply and hides Yes when Money is below its price:
        /// Klapan 300, Radiation 450, Fire 400, Rods 250, Self 650, Water 400, Turbine 1500,
        /// Reactor 700, ReFuel 150. An exact balance is enough. An unknown ID leaves Yes as it is,
        /// and nothing in this class shows it again.
        /// </summary>
        public void SetUpgradeID(string ID)//Проверка хватает ли денег 
        {
            UpgradeID = ID;
            if (UpgradeID == "Klapan" & Money<300)
            {
                Yes.SetActive(false);
            }

            if (UpgradeID == "Radiation" & Money < 450)
            {
                Yes.SetActive(false);
            }

            if (UpgradeID == "Fire" & Money < 400)
            {
                Yes.SetActive(false);
            }

            if (UpgradeID == "Rods" & Money < 250)
            {
                Yes.SetActive(false);
            }

            if (UpgradeID == "Self" & Money < 650)
            {
                Yes.SetActive(false);
            }

            if (UpgradeID == "Water" & Money < 400)
            {
                Yes.SetActive(false);
            }

            if (UpgradeID == "Turbine" & Money < 1500)
            {
                Yes.SetActive(false);
            }

            if (UpgradeID == "Reactor" & Money < 700)
            {
                Yes.SetActive(false);
            }

            if (UpgradeID == "ReFuel" & Money < 150)
            {
                Yes.SetActive(false);
            }
            
        }

        /// <summary>
        /// Applies the upgrade named by the last SetUpgradeID call and subtracts its price without
        /// a balance check of its own. The effects start on the next simulation tick; the money
        /// label is refreshed at once rather than waiting for TextShow.
        /// </summary>
        public void Purchase()//Покупка апгрейда 
        {
            if (UpgradeID == "Klapan")
            {
                Money = Money - 300;
                KlapanLogic = true;
                Klapan.SetActive(true);
                KlapanImage.SetActive(false);
            }

            if (UpgradeID == "Radiation")
            {
                Money = Money - 450;
                RadiationObj.SetActive(true);
                Radiationlogic = true;
                RadiationMove.transform.localPosition = new Vector3(-150, 0, 0);
                WorkerHP.SetActive(false);
                RadiationGraph.SetActive(false);
            }

            if (UpgradeID == "Fire")
            {
                Money = Money - 400;
                FireGraph.SetActive(false);
                FireFightObj.SetActive(true);
                FireFightButton.SetActive(true);
            }

            if (UpgradeID == "Rods")
            {
                Money = Money - 250;
                RodsLogic = true;
                RodsGraph.SetActive(false);
                RodsSafelogic = true;

            }

            if (UpgradeID == "Self")
            {
                Money = Money - 650;
                SelfObj.SetActive(true);
                SelfLogic = true;
                SelfGraph.SetActive(false);

            }

            if (UpgradeID == "Water")
            {
                Money = Money - 400;
                WaterGraph.SetActive(false);
                WaterObj.SetActive(true);
                WaterGraphObj.SetActive(true);

            }

            if (UpgradeID == "Turbine")
            {
                Money = Money - 1500;
                TurbineGraph.SetActive(false);
                // Power rises 2.5 times, so TempGenerat 300 now gives 22.5, and the generator
                // limit rises to 700. KTurbine also tells RestoreGener which colour to restore.
                KTurbine = 2.5f;
                GeneratMaterial.color = new Color(0f / 255f, 121f / 255f, 255f / 255f, 255f / 255f);
                MaxGeneratorTemp = 700;
                TurbineTextMaxPressure.GetComponent<Text>().text = "700";

            }

            if (UpgradeID == "Reactor")
            {
                Money = Money - 700;
                ReactorGraph.SetActive(false);
                ReactorNewlogic = true;
                // Pressure scales with both limits, so it still reaches its maximum at 75% of the
                // new temperature, which is 1875.
                MaxReactorTemp = 2500;
                MaxPressure = 150;
                ReactorTextMaxTemp.GetComponent<Text>().text = "2500";
                ReactorTextMaxPressure.GetComponent<Text>().text = "150";

            }

            if (UpgradeID == "ReFuel")
            {
                Money = Money - 150;
                ReFuelObj.SetActive(true);
                ReFuelObj2.SetActive(true);
                ReFuelGraph.SetActive(false);

            }
            MoneyText.GetComponent<Text>().text = ((int)Money).ToString();
        }

        /// <summary>
        /// WorkerLogic false makes ParametrsShow lock both sliders. HPWorker stays below 0, so this
        /// runs again each tick until RestoreWorker.
        /// </summary>
        void KillWorker()
        {
            WorkerLogic = false;
            WorkerHP.SetActive(false);
            ButtonWorker.SetActive(true);
            Worker.transform.localEulerAngles = new Vector3(0, 0, 87.1f);
            Worker.transform.localPosition = new Vector3(-38.62f, 144.2f, 22);
        }
        public void RestoreWorker()
        {
            // Needs more than 300, so an exact 300 is not enough, unlike the upgrade checks.
            if (Money > 300)
            {
                WorkerLogic = true;
                WorkerHP.SetActive(true);
                Money = Money - 300;
                HPWorker = 100;
                Worker.transform.localEulerAngles = new Vector3(0, 0, 0);
                Worker.transform.localPosition = new Vector3(-66, 128.8f, 22);
                ButtonWorker.SetActive(false);
            }
        }

        /// <summary>
        /// With GeneratLogic false, ParametrsShow holds TempGenerat at 0, so Power and income fall
        /// to 0, and it drops pump cooling from TempFuel. The explosion object is turned off first
        /// so that it is enabled afresh even if already active.
        /// </summary>
        void KillGenerat()
        {
            GeneratMaterial.color = new Color(0.01f, 0.01f, 0.01f, 255f / 255f);
            GeneratLogic = false;
            GeneratorButton.SetActive(true);
            GeneratorExplosion.SetActive(false);
            GeneratorExplosion.SetActive(true);
        }
        public void RestoreGener()
        {
            // Needs more than 250 and costs 250. The colour follows the turbine upgrade: orange
            // when KTurbine is 1, blue otherwise.
            if (Money > 250)
            {
                GeneratLogic = true;
                Money = Money - 250;
                if (KTurbine == 1f)
                {
                    GeneratMaterial.color = new Color(255f / 255f, 121f / 255f, 0f / 255f, 255f / 255f);
                }
                else
                {
                    GeneratMaterial.color = new Color(0f / 255f, 121f / 255f, 255f / 255f, 255f / 255f);
                }

                GeneratorButton.SetActive(false);
            }
        }

        void EarthquakeChance()
        {
            // A 17% roll starts a quake only when none is running and EnableEarth is set. Its
            // length End is 6 to 28 seconds, and EarthMax keeps that starting value.
            if (Random.value < 0.17f && Earthquakelogic == false && EnableEarth == true)
            {
                End = 6 + Random.value * 22;
                EarthMax = End;
                Earthquakelogic = true;
                EarthTimer = 0f;
                EarthAnimaton.GetComponent<Animator>().SetTrigger("Earthquake");
            }
        }

        void FireChance()
        {
            // A 25% roll; a fire pauses the game at once, so its alert appears with time stopped.
            if (Random.value < 0.25f & Firelogic == false && EnableFire == true)
            {
                Firelogic = true;
                FireAlert.SetActive(true);
                FireObj.SetActive(true);
                SetPause();
            }

        }

        /// <summary>
        /// Timer counts FireTimer up from 0, puts the fire out once it exceeds 5, the sixth second,
        /// and hides the water once it exceeds 7.
        /// </summary>
        public void FireFight()
        {
            FireTimer = 0f;
            FireFightlogic = true;
            FireFightWater.SetActive(true);
        }

        void Timer()
        {
            End = End - 1;
            EarthTimerText.GetComponent<Text>().text = ((int)End).ToString();
            // Matches the tick where End sits 3 below its starting value EarthMax; it pauses the
            // game and shows the quake alert.
            if (End == EarthMax - 3 & Earthquakelogic)
            {
                EarthAlertText.GetComponent<Text>().text = ((int)End).ToString();
                EarthTablo.SetActive(true);
                SetPause();
                EarthAlert.SetActive(true);
            }
            // Ends the quake when less than 1 second remains, which lifts the pump and slider
            // locks in ParametrsShow.
            if (End < 1 & Earthquakelogic)
            {
                Earthquakelogic = false;
                EarthTablo.SetActive(false);
                EarthAlert.SetActive(false);
            }

            // An active fire adds 42 to TempFuel each second on top of rod heating, and costs the
            // worker 3 HP unless the radiation upgrade was bought.
            if (Firelogic == true)
            {
                TempFuel = TempFuel + 42f;
                if (Radiationlogic == false)
                {
                    HPWorker = HPWorker - 3;
                }
            }
            if (FireFightlogic)
            {
                FireTimer = FireTimer + 1;
            }
            if (FireFightlogic && FireTimer > 5)
            {
                Firelogic = false;
                FireObj.SetActive(false);
            }
            if (FireFightlogic && FireTimer > 7)
            {
                FireFightWater.SetActive(false);
                FireFightlogic = false;
            }
        }
    
}
