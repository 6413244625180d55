/*
 * Prepares the start menu: hides the start panel, starts the music, replays a saved language
 * choice so the language panel is skipped, and hides the warning panel once after a replay.
 */
using SmartLocalization;
using UnityEngine;

public class StartSqript : MonoBehaviour {

	public GameObject mycamera;
	public GameObject mainmenu;

	public GameObject closeme;
	public GameObject closemedaddy;

	public GameObject StartPanel;
	public GameObject LangPanel;

	public GameObject StartMusic;

	public GameObject Click;
	public GameObject WarnPanel;

	public string debug="false";

	public string PrefsLang;
	public GameObject Progress; //объект созданный из префаба.
	
	// Use this for initialization
	void Start () {
		StartPanel.SetActive(false); //выключаем панель с другими кнопками при указании на которую начинается игра.
		StartMusic.SetActive(true);

		if (PlayerPrefs.HasKey("PrefsLang")) {
			// The saved value names a scene object, such as English, written by the language
			// buttons; a clone of it is made and its Button click is replayed to rerun the
			// language handlers.
			GameObject savedLanguage = Instantiate (GameObject.Find (PlayerPrefs.GetString ("PrefsLang")));
			UnityEngine.UI.Button button = savedLanguage.GetComponent<UnityEngine.UI.Button> ();
			// Click's sound is held off for the replayed click and turned back on afterwards.
			Click.GetComponent<AudioSource> ().playOnAwake = false;
			button.onClick.Invoke ();
			Click.GetComponent<AudioSource> ().playOnAwake = true;
			LangPanel.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Replay") == "true") {
			PlayerPrefs.SetString ("Replay","false");
			WarnPanel.SetActive (false);
		}
	}
}
