/*
 * Plays the background music clip named by whichever mapped signal fires last, and switches clips
 * through a three-state machine. A CHANGE event moves Idle to FadeOutVolume, which tweens
 * controlVolume from 1 to 0 over fadeDuration. It then moves to SetClip, which swaps in
 * currentClip at full control volume and returns to Idle. The source volume is always MainVolume
 * times controlVolume.
 */
using UnityEngine;

using Common.Fsm;
using Common.Signal;
using Common.Query;
using Common;
using Common.Utils;

namespace Game
{
    class MusicHandler : MonoBehaviour
    {
        [SerializeField]
        private SoundClipEntry[] entries;

        [SerializeField]
        private SignalMappedSoundEntry[] mappingEntries;

        [SerializeField]
        private AudioSource musicSource;
       
        private SoundClipLibrary library;
        private AudioClip currentClip;
        private Fsm fsm;        

        private const string IDLE = "Idle";
        private const string CHANGE = "Change";
        private const string FINISHED = "Finished";

        private FsmState idle;

        [SerializeField]
        private float fadeDuration = 0.5f;

        private float mainVolume = 1.0f;
        private float controlVolume = 1.0f;

        void Awake()
        {
            Assertion.Assert(entries.Length > 0);
            Assertion.AssertNotNull(musicSource);

            library = new SoundClipLibrary(entries);

            PrepareFsm();

            Assertion.Assert(mappingEntries.Length > 0);
            for(int i=0; i < mappingEntries.Length; ++i)
            {
                SignalMappedSoundEntry entry = mappingEntries[i];
                // The entry is declared inside the loop, so each closure keeps its own clip id.
                // Unity's null check makes a destroyed handler ignore the signal.
                GameSignals.GetSignal(entry.SignalName).AddListener((ISignalParameters parameters) => { if (this != null) { ChangeMusic(entry.SoundClipId); } });
            }
        }

        private void PrepareFsm()
        {
            fsm = new Fsm(gameObject.name + ".MusicHandler");
            idle = fsm.AddState(IDLE);
            FsmState fadeOutVolume = fsm.AddState("FadeOutVolume");
            FsmState setClip = fsm.AddState("SetClip");

            fadeOutVolume.AddAction(new FsmDelegateAction(fadeOutVolume, (FsmState owner) =>
            {               
                // Each tween step rescales the source volume; with MainVolume 0.4, a tween value
                // of 0.5 gives 0.2. On completion FINISHED moves the machine to SetClip.
                LeanTween.value(gameObject, (float tweenValue) => { controlVolume = tweenValue; SetVolume(); }, 1.0f, 0.0f, fadeDuration).setOnComplete(()=> owner.SendEvent(FINISHED));                                                                
            }));

            setClip.AddAction(new FsmDelegateAction(setClip, (FsmState owner) =>
            {
                musicSource.Stop();
                Assertion.AssertNotNull(currentClip);
                musicSource.clip = currentClip;
                // The fade left controlVolume at 0, so it is restored before playback starts.
                controlVolume = 1.0f;
                SetVolume();             
                musicSource.Play();
                // Returning to Idle lets the next ChangeMusic pass its state assertion.
                owner.SendEvent(FINISHED);
            }));

            idle.AddTransition(CHANGE, fadeOutVolume);
            fadeOutVolume.AddTransition(FINISHED, setClip);
            setClip.AddTransition(FINISHED, idle);

            fsm.Start(IDLE);
        }

        void Update()
        {
            fsm.Update();
        }

        private void SetVolume()
        {            
            float finalVolume = MainVolume*this.controlVolume;
            musicSource.volume = finalVolume;
        }

        public float MainVolume
        {
            get { return mainVolume; }
            set
            { 
                mainVolume = value; 
                SetVolume();
            }
        }

        private void ChangeMusic(string newClipEntryId)
        {
            // Changes are only accepted from Idle; a request during a fade or swap fails this
            // assertion.
            Assertion.Assert(fsm.GetCurrentState() == idle);
            AudioClip newClip = library.GetClip(newClipEntryId);

            // Asking for the clip that is already current does nothing, with no fade and no
            // restart.
            if (newClip == currentClip)
            {
                return;
            }

            currentClip = newClip;

            Assertion.AssertNotNull(currentClip);

            fsm.SendEvent(CHANGE);
        }        
    }
}
