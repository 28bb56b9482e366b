/*
 * Drives the in-game settings menu. It pauses the world when the menu opens and resumes it when
 * the menu closes. It cycles through a language list and saves the choice, and it stores three
 * volume values in PlayerPrefs. It can also return to the title screen through a fade transition.
 * Its signal subscriptions go through the required SignalIntegrityHandler component. Awake picks
 * the normal or extended language list from a game variable, then a coroutine waits one frame
 * before it restores saved preferences.
 */
using System.Collections;
using Common;
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    [RequireComponent(typeof(SignalIntegrityHandler))]
    class GameMenuHandler : MonoBehaviour
    {
        /// <summary>
        /// The field is static, so it is created once with the class and shared by every instance.
        /// </summary>
        private static BoolGameVariable USE_EXTENDED_LANGUAGES = new BoolGameVariable("UseExtendedLanguages");

        [SerializeField]
        private Dropdown languageDropdown;

        [SerializeField]
        private GameObject[] inGameControls;

        [SerializeField]
        private Slider musicVolumeSlider;
        [SerializeField]
        private Slider soundsVolumeSlider;
        [SerializeField]
        private Slider masterVolumeSlider;

        private SignalIntegrityHandler integrity;

        /// <summary>
        /// Index into languagesUsed. The same value is saved under LANGUAGE_INDEX_KEY and sent with
        /// CHANGE_LANGUAGE.
        /// </summary>
        private int languageIndex;

        [SerializeField]
        private string[] languages;

        [SerializeField]
        private string[] extendedLanguages;

        [SerializeField]
        private Text languageLabel;

        /// <summary>
        /// Holds either languages or extendedLanguages, chosen once in Awake. All index wrapping
        /// uses this array's length.
        /// </summary>
        private string[] languagesUsed;

        private const string TITLE = "Title";
        private const string GAME_SETUP = "GameSetup";

        private const string LANGUAGE_INDEX_KEY = "PoliticalAnimals.Settings.LanguageIndex";
        private const string MUSIC_VOLUME_KEY = "PoliticalAnimals.Settings.MusicVolume";
        private const string SOUNDS_VOLUME_KEY = "PoliticalAnimals.Settings.SoundsVolume";
        private const string MASTER_VOLUME_KEY = "PoliticalAnimals.Settings.MasterVolume";

        private void Awake()
        {
            Assertion.AssertNotNull(musicVolumeSlider);
            Assertion.AssertNotNull(soundsVolumeSlider);
            Assertion.AssertNotNull(masterVolumeSlider);
            Assertion.AssertNotNull(languageDropdown);

            integrity = GetComponent<SignalIntegrityHandler>();
            Assertion.AssertNotNull(integrity);

            Assertion.AssertNotNull(languageLabel);

            integrity.Add(GameSignals.OPEN_GAME_MENU, OnOpen);
            integrity.Add(GameSignals.CLOSE_GAME_MENU, OnClose);

            languagesUsed = languages;
            if (USE_EXTENDED_LANGUAGES.Value)
            {
                languagesUsed = extendedLanguages;
            }

            StartCoroutine(InitPlayerPrefs());
        }

        /// <summary>
        /// The one-frame wait lets other objects finish Awake before CHANGE_LANGUAGE is dispatched.
        /// Both branches call UpdateSelectedLanguage, so listeners receive the starting language
        /// even on the first run.
        /// </summary>
        private IEnumerator InitPlayerPrefs()
        {
            yield return null;
            if (PlayerPrefs.HasKey(LANGUAGE_INDEX_KEY))
            {
                languageIndex = PlayerPrefs.GetInt(LANGUAGE_INDEX_KEY);
                UpdateSelectedLanguage();
            }
            else
            {
                languageIndex = 0;
                UpdateSelectedLanguage();
                PlayerPrefs.SetInt(LANGUAGE_INDEX_KEY, languageIndex);
            }

            InitVolumePlayerPref(MUSIC_VOLUME_KEY, musicVolumeSlider);
            InitVolumePlayerPref(SOUNDS_VOLUME_KEY, soundsVolumeSlider);
            InitVolumePlayerPref(MASTER_VOLUME_KEY, masterVolumeSlider);
        }

        /// <summary>
        /// A saved volume is copied into the slider. Without a saved key, 1 is stored and the
        /// slider keeps the value it was given in the scene.
        /// </summary>
        private void InitVolumePlayerPref(string key, Slider slider)
        {
            if (PlayerPrefs.HasKey(key))
            {
                float volume = PlayerPrefs.GetFloat(key);
                slider.value = volume;
            }
            else
            {
                PlayerPrefs.SetFloat(key, 1f);
            }
        }

        private void OnOpen(ISignalParameters parameters)
        {
            GameSignals.PAUSE_WORLD.Dispatch();

            // Controls are turned on first and turned off again only when OpenedFrom equals Title.
            // A null parameter set, a missing key or any other value leaves them visible.
            SetActiveInGameControls(true);

            // If menu is opened from title don't show in game controls.
            if (parameters != null && parameters.HasParameter("OpenedFrom"))
            {
                string location = parameters.GetParameter("OpenedFrom") as string;
                if (TITLE.Equals(location))
                {
                    SetActiveInGameControls(false);
                }
            }
        }

        private void SetActiveInGameControls(bool active)
        {
            for (int i = 0; i < inGameControls.Length; i++)
            {
                inGameControls[i].SetActive(active);
            }
        }

        /// <summary>
        /// Resuming restores TimeReferenceManager's stored world scale, not a speed-up that was
        /// active before the menu opened.
        /// </summary>
        private void OnClose(ISignalParameters parameters)
        {
            GameSignals.RESUME_WORLD.Dispatch();
        }

        public void OpenMainMenu()
        {
            // Closing the menu first also dispatches RESUME_WORLD through OnClose whenever this
            // handler is listening.
            GameSignals.CLOSE_GAME_MENU.Dispatch();

            // Start scene transition and open the title after faded to black.
            Signal signal = GameSignals.REQUEST_SCENE_TRANSITION;
            // The signal object is shared, so clearing it drops parameters left by earlier
            // dispatches. This way no stale FinishAction reaches FadeTransitionHandler.
            signal.ClearParameters();
            signal.AddParameter("TransitionAction", new System.Action(TransitionAction));
            signal.Dispatch();
        }

        /// <summary>
        /// FadeTransitionHandler calls this while the screen is fully black, before the fade-in
        /// begins.
        /// </summary>
        private void TransitionAction()
        {
            GameSignals.OPEN_TITLE_SCREEN.Dispatch();
        }

        /// <summary>
        /// Wraps past the end. With 3 languages, index 2 becomes 3 and is reset to 0.
        /// </summary>
        public void NextLanguage()
        {
            languageIndex++;
            if (languageIndex >= languagesUsed.Length)
            {
                languageIndex = 0;
            }

            UpdateSelectedLanguage();
        }

        /// <summary>
        /// Wraps below zero. With 3 languages, index 0 becomes -1 and is set to 2.
        /// </summary>
        public void PreviousLanguage()
        {
            languageIndex--;
            if (languageIndex < 0)
            {
                languageIndex = languagesUsed.Length - 1;
            }

            UpdateSelectedLanguage();
        }

        /// <summary>
        /// Updates the label, broadcasts the index and saves it, so every language change is stored
        /// immediately.
        /// </summary>
        private void UpdateSelectedLanguage()
        {
            languageLabel.text = languagesUsed[languageIndex];

            Signal signal = GameSignals.CHANGE_LANGUAGE;
            signal.ClearParameters();
            signal.AddParameter("Index", languageIndex);
            signal.Dispatch();

            PlayerPrefs.SetInt(LANGUAGE_INDEX_KEY, languageIndex);
        }

        /// <summary>
        /// These properties are write-only. Each set only stores the value under its key in
        /// PlayerPrefs.
        /// </summary>
        public float MusicVolume
        {
            set { PlayerPrefs.SetFloat(MUSIC_VOLUME_KEY, value); }
        }

        public float SoundsVolume
        {
            set { PlayerPrefs.SetFloat(SOUNDS_VOLUME_KEY, value); }
        }

        public float MasterVolume
        {
            set { PlayerPrefs.SetFloat(MASTER_VOLUME_KEY, value); }
        }
    }
}
