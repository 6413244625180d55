/*
 * Shows which levels are open by hiding lock overlays according to the stored lvlunlocked count;
 * two helpers set that count to 12 or 0 and then refresh the locks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UnlockingScript : MonoBehaviour {

	public GameObject ImputField;

	/// <summary>
	/// Mirrors PlayerPrefs lvlunlocked after each SetUnlocked; it is 0 when the key has never been
	/// saved.
	/// </summary>
	public int lvlunlocked;

	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;
	public GameObject Lock6;
	public GameObject Lock7;
	public GameObject Lock8;
	public GameObject Lock9;
	public GameObject Lock10;
	public GameObject Lock11;
	public GameObject Lock12;
	public GameObject Lock13;

	void Start () 
    {
		SetUnlocked();
	}
	
	/// <summary>
	/// Only hides locks and never shows them: lock N is hidden when the count is at least N, so a
	/// stored 5 hides Lock2 to Lock5, and a lower value leaves locks hidden earlier still hidden.
	/// </summary>
	public void SetUnlocked() {
		lvlunlocked = PlayerPrefs.GetInt("lvlunlocked");
		if (lvlunlocked > 1)
			Lock2.SetActive(false);
		if (lvlunlocked > 2)
			Lock3.SetActive(false);
		if (lvlunlocked > 3)
			Lock4.SetActive(false);
		if (lvlunlocked > 4)
			Lock5.SetActive(false);
		if (lvlunlocked > 5)
			Lock6.SetActive(false);
		if (lvlunlocked > 6)
			Lock7.SetActive(false);
		if (lvlunlocked > 7)
			Lock8.SetActive(false);
		if (lvlunlocked > 8)
			Lock9.SetActive(false);
		if (lvlunlocked > 9)
			Lock10.SetActive(false);
		if (lvlunlocked > 10)
			Lock11.SetActive(false);
		if (lvlunlocked > 11)
			Lock12.SetActive(false);
		if (lvlunlocked > 12)
			Lock13.SetActive(false);
	}

	public void LoadLevel(int level) {
		PlayerPrefs.SetInt("nextlevel", level);
		SceneManager.LoadScene("Reactor");
	}

	public void GodMode() {
		// With 12, Lock2 through Lock12 are hidden but Lock13 stays, since it needs a count above
		// 12.
		PlayerPrefs.SetInt("lvlunlocked", 12);
		SetUnlocked();
	}

	public void DeathMode() {
		// The locks are shown again here because SetUnlocked cannot show them; with the stored 0
		// it then hides none.
		Lock2.SetActive(true);
		Lock3.SetActive(true);
		Lock4.SetActive(true);
		Lock5.SetActive(true);
		Lock6.SetActive(true);
		Lock7.SetActive(true);
		Lock8.SetActive(true);
		Lock9.SetActive(true);
		Lock10.SetActive(true);
		Lock11.SetActive(true);
		Lock12.SetActive(true);
		Lock13.SetActive(true);
		PlayerPrefs.SetInt("lvlunlocked", 0);
		SetUnlocked();
	}
}
