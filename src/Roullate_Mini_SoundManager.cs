/*
 * Plays game audio through four sources: background music, general effects, a spin channel, and a
 * separate effects channel with its own clip array. Each Play call swaps that source's clip, so a
 * new sound on one channel cuts off the previous one while the other channels keep playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_SoundManager : MonoBehaviour
{
    public static Roullate_Mini_SoundManager Inst;



    [SerializeField]
    public AudioClip[] BG;

    [SerializeField]
    private AudioClip[] SFX;

    [SerializeField]
    private AudioClip[] SFX_NO;

    [SerializeField]
    public AudioSource BGAudio;

    [SerializeField]
    public AudioSource SFXAudio;

    [SerializeField]
    public AudioSource SFXAdio_spin;

    [SerializeField]
    public AudioSource SFXAudio_NO;

    private bool isStopBg = false;

    void Awake()
    {
        if (Inst == null)
        {
            Inst = this;
        }
    }

    public void PlayBG(int clipID)
    {
        BGAudio.clip = BG[clipID];
        BGAudio.Play();
    }

    internal void StopBG()
    {
        BGAudio.Stop();
    }

    internal void StopSFX()
    {
        SFXAudio.Stop();
        SFXAdio_spin.Stop();
        SFXAudio_NO.Stop();
    }

    internal void PlaySFX(int clipID)
    {
        SFXAudio.clip = SFX[clipID];
        SFXAudio.Play();
    }

    internal void PlaySFX_NO(int clipID)
    {
        SFXAudio_NO.clip = SFX_NO[clipID];
        SFXAudio_NO.Play();
    }

    internal void PlaySFX_SPIN(int clipID)
    {
        // Takes its clip from the same SFX array as PlaySFX but plays it on its own source, so a
        // spin sound and a click can overlap.
        SFXAdio_spin.clip = SFX[clipID];
        SFXAdio_spin.Play();
    }

    internal void MuteUnmuteAudio(bool mute)
    {
        BGAudio.mute = mute;
        SFXAudio.mute = mute;
        SFXAudio_NO.mute = mute;
        SFXAdio_spin.mute = mute;
    }
}
