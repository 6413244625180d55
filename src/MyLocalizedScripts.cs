/*
 * Each language button calls one of four handlers, which switch SmartLocalization to a culture
 * code, raise a static LanguageChanged flag and save a name under PrefsLang for the next launch.
 * The string fields hold localization key names, each defaulting to its own field name.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.SceneManagement;

public class MyLocalizedScripts : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared by all instances and across scenes; it is only ever set to true
	/// here.
	/// </summary>
	public static bool LanguageChanged=false;

	/// <summary>
	/// These fields hold key names, not display text; the translated values come from
	/// LanguageManager.
	/// </summary>
	public string ChooseLanguage="ChooseLanguage";
	public string Warning="Warning";
	public string WarningText="WarningText";
	public string VRHeadset="VRHeadset";
	public string SomebodyCode="SomebodyCode";
	public string EnterCode="EnterCode";
	public string Start="Start";
	public string Language="Language";
	public string Exit="Exit";

	public string gameProgress="gameProgress";
	public string AcroPhobia="AcroPhobia";
	public string Alice="Alice";
	public string ArachnoPhobia="ArachnoPhobia";
	public string BloodPhobia="BloodPhobia";
	public string ChoosePhobia="ChoosePhobia";
	public string ClaustroPhobia="ClaustroPhobia";
	public string DepthPhobia="DepthPhobia";

	public string WelcomePlane="WelcomePlane";
	public string YouCanWalk="YouCanWalk";
	public string PlaneFindCode="PlaneFindCode";
	public string WatchAds="WatchAds";
	public string Turbulence="Turbulence";
	public string OtherSide="OtherSide";
	public string NoEnergy="NoEnergy";
	public string Mission="Mission";
	public string LoveAds="LoveAds";
	public string Level="Level";
	public string Energy="Energy";
	public string CantFind="CantFind";
	public string ChooseLevel="ChooseLevel";
	public string DontBrokeTheGlass="DontBrokeTheGlass";
	public string Horrordepths="Horrordepths";
	public string LikeIt="LikeIt";
	public string Share="Share";

	public void PressEngButton() {
		LanguageManager.Instance.ChangeLanguage("en");
		LanguageChanged=true;
		// For example, this stores English; on the next launch the start script finds the object
		// named English and replays its click, so each saved name must match a scene object that
		// has a Button.
		PlayerPrefs.SetString("PrefsLang", "English");
		// Save writes the preference to disk now instead of waiting for the app to quit normally.
		PlayerPrefs.Save();
	}
	public void PressRusButton() {
		LanguageManager.Instance.ChangeLanguage("ru");
		LanguageChanged=true;
		PlayerPrefs.SetString("PrefsLang", "Russian");
		PlayerPrefs.Save();
	}
	public void PressGerButton() {
		LanguageManager.Instance.ChangeLanguage("de");
		LanguageChanged=true;
		PlayerPrefs.SetString("PrefsLang", "Germany");
		PlayerPrefs.Save();
	}
	public void PressFreButton() {
		LanguageManager.Instance.ChangeLanguage("fr");
		LanguageChanged=true;
		PlayerPrefs.SetString("PrefsLang", "France");
		PlayerPrefs.Save();
	}
}
