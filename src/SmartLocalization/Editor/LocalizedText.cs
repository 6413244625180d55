/*
 * Keeps a UI Text showing the translation of localizedKey: it subscribes to LanguageManager's
 * language changes on Start, applies the current language right away, and unsubscribes when
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
    [RequireComponent(typeof(Text))]
    public class LocalizedText : MonoBehaviour
    {
        /*
         * This script simply listens to language change events and updates the text object 
         * appropriately. Rather than fumbling around with "coding magic" like trying to modify 
         * the text in the scene once it's loaded, this script allows it to work differently. 
         * The text object created will merely serve as a default value until the LanguageManager 
         * has been initialized. Once you choose to change languages during the game, it will 
         * trigger this script to change the text's value to that of whatever language was chosen 
         * matching the provided key, which is modifiable at runtime! Clever ;)
         */

        private Text textObject;
        /// <summary>
        /// Read on every language change, so a new key shows only after the next change.
        /// </summary>
        public string localizedKey = "INSERT_KEY_HERE";

        private void Start()
        {
            textObject = GetComponent<Text>();

            LanguageManager languageManager = LanguageManager.Instance;
            languageManager.OnChangeLanguage += OnChangeLanguage;
            // Called once by hand so the text is translated before any language change happens.
            OnChangeLanguage(languageManager);
        }

        void OnDestroy()
        {
            // Unsubscribes only when a manager exists, so no manager is reached through Instance
            // when there is none.
            if (LanguageManager.HasInstance)
            {
                LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
            }
        }

        private void OnChangeLanguage(LanguageManager languageManager)
        {
            // The passed manager is not used; the singleton looks up the string for the current
            // key.
            textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
        }
    }
}
