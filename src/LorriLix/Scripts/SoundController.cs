/*
 * Plays background music and one-shot effects through a single AudioSource on a scene-wide
 * instance stored in Awake, so the static helpers only work after that Awake. While enabled it
 * listens to DishWashingController's game start and end events to swap between game and menu
 * music. The sound-on choice is saved in PlayerPrefs and applied at Start.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

    private const string PREFS_IS_SOUND_ON = "IS_SOUND_ON";
    static SoundController SharedInstance;

    public bool isMute;
    public UIToggle soundButton;

    public AudioClip MainMenuBgSound;
    public AudioClip GameBgSound;
    public AudioClip TapSound;
    public AudioClip AppearSound;
    public AudioClip DisappearSound;
    public AudioClip AppearFromWaterSound;
    public AudioClip MoreFunSound;
    public AudioClip LoveYouSound;
    public AudioClip IWantToWearNiceShoes;
    public AudioClip ChooseADress;
    public AudioClip ColorOfMyEyes;
    public AudioClip HowMyHairLooking;
    public AudioClip MyJewlery;
    public AudioClip ThankYouImReady;
    public AudioClip[] FeedbackSounds;
    public AudioClip[] ApplauseSounds;
    public AudioClip[] CleanAndApplauseSounds;
    public AudioClip[] ChunChunSounds;


    AudioSource audioSource;
    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        SharedInstance = this;
    }

    void Start()
    {
        InitSound();
    }

    void OnEnable()
    {
        // Handlers are removed again in OnDisable, so a disabled controller gets no music
        // switches.
        DishWashingController.onGameStart += DishWashingController_onGameStart;
        DishWashingController.onGameEnd += DishWashingController_onGameEnd;
    }

    void OnDisable()
    {
        DishWashingController.onGameStart -= DishWashingController_onGameStart;
        DishWashingController.onGameEnd -= DishWashingController_onGameEnd;
    }

    public void StopSound()
    {
        audioSource.Stop();
    }

    public static SoundController SharedController()
    {
        return SharedInstance;

    }

    void DishWashingController_onGameStart()
    {
        audioSource.Stop();
        audioSource.clip = GameBgSound;
        audioSource.Play();
    }

    void DishWashingController_onGameEnd()
    {
        audioSource.Stop();
        audioSource.clip = MainMenuBgSound;
        // Menu music resumes two seconds after the game ends.
        audioSource.PlayDelayed(2);
    }

    void InitSound()
    {
        // A missing preference reads as 1, so sound starts on for a new install.
        bool isSoundOn = PlayerPrefs.GetInt(PREFS_IS_SOUND_ON, 1) == 1;
        isMute = isSoundOn;
        // Muted music still plays, so turning sound back on needs no restart.
        audioSource.mute=!isSoundOn;
        audioSource.Play();
    }

    public static void toggleSound(bool isEnabled)
    {
        SharedInstance.audioSource.mute = !isEnabled;
        SharedInstance.isMute = isEnabled;
        // The choice is persisted so InitSound restores it on the next launch.
        PlayerPrefs.SetInt(PREFS_IS_SOUND_ON, isEnabled ? 1 : 0);
    }

    public void OnClickedSoundButton()
    {
        // Reads the value of the toggle that raised the click, so one handler serves any sound
        // toggle.
        toggleSound(UIToggle.current.value);
    }

    public static void PlayFX(AudioClip clip)
    {
        SharedInstance.audioSource.PlayOneShot(clip);
    }

    public static void PlayTapFX()
    {
        PlayFX(SharedInstance.TapSound);
    }

    public static void PlayFeedBackFX(float volumeScale = 1)
    {
        // Random.Range with int arguments excludes the upper bound, so any clip from index 0 to
        // Length-1 can be picked; the same holds for the helpers below.
        SharedInstance.audioSource.PlayOneShot(SharedInstance.FeedbackSounds[Random.Range(0, SharedInstance.FeedbackSounds.Length)],volumeScale);
    }

    public static void PlayApplauseFX(float volumeScale=1)
    {
        SharedInstance.audioSource.PlayOneShot(SharedInstance.ApplauseSounds[Random.Range(0, SharedInstance.ApplauseSounds.Length)],volumeScale);
    }

    public static void PlayChunChunFX(float volumeScale = 1)
    {
        SharedInstance.audioSource.PlayOneShot(SharedInstance.ChunChunSounds[Random.Range(0, SharedInstance.ChunChunSounds.Length)],volumeScale);
    }

    public static void PlayCleanAndApplauseFX(float volumeScale = 1)
    {
        SharedInstance.audioSource.PlayOneShot(SharedInstance.CleanAndApplauseSounds[Random.Range(0, SharedInstance.CleanAndApplauseSounds.Length)],volumeScale);
    }
}
