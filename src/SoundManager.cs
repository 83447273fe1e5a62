/*
 * Scene-wide sound player on one AudioSource: Start publishes this instance through _instent,
 * which is null before then; surface clips play as the source's main clip, effects as one-shots.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    AudioSource _ac;
    public AudioClip btnSound,CoinSound,powerUpSound, CrashSound, TimerSound,grassSound,dirtSound,matelSound;

    private static SoundManager sm;
    // Use this for initialization
    void Start () {
        _ac = GetComponent<AudioSource>();
        sm = this;
	}

    public static SoundManager _instent
    {
        get
        {
            return sm;
        }
    }

    public void playDirtSound()
    {
        _ac.Stop();
        _ac.clip = null;
       
            // loop is left unchanged, so after a grass clip the dirt clip also loops.
            _ac.clip = dirtSound;
            _ac.Play();
       
    }
    public void playGrassSound()
    {
        _ac.Stop();
        _ac.clip = null;
        _ac.loop = true;
        _ac.clip =grassSound;
        _ac.Play();
    }

    public void playBtnSound()
    {
        // One-shots play over the current clip without replacing it.
        _ac.PlayOneShot(btnSound);
    }
    public void playCoinSound()
    {
        _ac.PlayOneShot(CoinSound);
    }
    public void PlayPowerUpSound()
    {
        _ac.PlayOneShot(powerUpSound);
    }

    public void PlayCrachSound()
    {
        // Stop also halts earlier one-shots and the surface clip, so only the crash sound remains.
        _ac.Stop();
        _ac.PlayOneShot(CrashSound);
        

    }

    public void stopAllSound()
    {
        _ac.Stop();
    }
    public void PlayTimerSound()
    {
        _ac.Stop();
        _ac.PlayOneShot(TimerSound);
    }

    public void PlayMetalSound()
    {
        _ac.Stop();
        _ac.PlayOneShot(matelSound);
    }
}
