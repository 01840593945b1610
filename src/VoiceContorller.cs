/*
 * Plays the background music and one-shot sound cues through two audio sources, gated by the saved
 * music and sound settings. Start applies both settings once; setBgAudio and setSound read them
 * again and can be called after the player changes a setting. Every cue method goes through
 * PlaySound, which does nothing while the sound source is disabled.
 */
using UnityEngine;

/// <summary>
/// Plays the background music and the sound cues; the saved SettingMusic and SettingSound (0 off,
/// anything else on) decide whether they sound.
/// </summary>
public class VoiceContorller : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that last woke; it stays null before any has.
    /// </summary>
    public static VoiceContorller Instence = null;

    public AudioSource m_BgAudioSource;
    public AudioSource m_SoundAudioSource;

    public AudioClip m_DianjiBtn;
    public AudioClip m_ShengJi;
    public AudioClip m_XiYouYu;
    public AudioClip m_TeShuYu;
    public AudioClip m_GouMai;
    public AudioClip m_CoinFly;
    public AudioClip m_PuTongJieSuan;
    public AudioClip m_Perfact;
    public AudioClip m_KaiXiang;
    public AudioClip m_KaCha;
    public AudioClip m_JuanXian;
    public AudioClip m_Great;
    public AudioClip m_Good;
    public AudioClip m_Bad;
    public AudioClip m_GetTaskAward;
    public AudioClip m_Chushui;
    public AudioClip m_XinTuPian;
    public AudioClip m_ShowActivityFish;
    public AudioClip m_PuTongYu;
    public AudioClip m_PlayerAnNiu_NewMap;
    public AudioClip m_LaJi;
    public AudioClip m_HuoDongJieSuo;
    public AudioClip m_BossSuccess;
    public AudioClip m_BossFail;
    public AudioClip m_BossBloodDown;

    void Awake()
    {
        Instence = this;
    }

    void Start()
    {
        setBgAudio();
        setSound();
    }

    public void setBgAudio()
    {
        // The source's enabled flag doubles as the music switch; when it is on, Play starts the
        // track from the beginning, including on a later call after a settings change.
        m_BgAudioSource.enabled = PlayerAccountDB.SettingMusic != 0;
        if (m_BgAudioSource.enabled)
        {
            m_BgAudioSource.Play();
        }
    }

    public void setSound()
    {
        // Only the enabled flag changes here; PlaySound checks it before each cue, so turning
        // sound off silences every later cue.
        m_SoundAudioSource.enabled = PlayerAccountDB.SettingSound != 0;
    }

    private void PlaySound(AudioClip clip)
    {
        if (m_SoundAudioSource.enabled)
        {
            // PlayOneShot lets cues overlap on the one source instead of cutting each other off.
            m_SoundAudioSource.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// Each of these wrappers plays its matching clip through PlaySound, so all of them obey the
    /// sound setting.
    /// </summary>
    public void PlayDianjiBtn() { PlaySound(m_DianjiBtn); }
    public void PlayShengJi() { PlaySound(m_ShengJi); }
    public void PlayXiYouYu() { PlaySound(m_XiYouYu); }
    public void PlayTeShuYu() { PlaySound(m_TeShuYu); }
    public void PlayGouMai() { PlaySound(m_GouMai); }
    public void PlayCoinFly() { PlaySound(m_CoinFly); }
    public void PlayPuTongJieSuan() { PlaySound(m_PuTongJieSuan); }
    public void PlayPerfact() { PlaySound(m_Perfact); }
    public void PlayKaiXiang() { PlaySound(m_KaiXiang); }
    public void PlayKaCha() { PlaySound(m_KaCha); }
    public void PlayJuanXian() { PlaySound(m_JuanXian); }
    public void PlayGreat() { PlaySound(m_Great); }
    public void PlayGood() { PlaySound(m_Good); }
    public void PlayBad() { PlaySound(m_Bad); }
    public void PlayGetTaskAward() { PlaySound(m_GetTaskAward); }
    public void PlayChushui() { PlaySound(m_Chushui); }
    public void PlayXinTuPian() { PlaySound(m_XinTuPian); }
    public void PlayShowActivityFish() { PlaySound(m_ShowActivityFish); }
    public void PlayPuTongYu() { PlaySound(m_PuTongYu); }
    public void PlayPlayerAnNiu_NewMap() { PlaySound(m_PlayerAnNiu_NewMap); }
    public void PlayLaJi() { PlaySound(m_LaJi); }
    public void PlayHuoDongJieSuo() { PlaySound(m_HuoDongJieSuo); }
    public void PlayBossSuccess() { PlaySound(m_BossSuccess); }
    public void PlayBossFail() { PlaySound(m_BossFail); }
    public void PlayBossBloodDown() { PlaySound(m_BossBloodDown); }
}
