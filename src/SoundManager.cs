/*
 * Owns two music sources and one effect source, setting their volumes from GameManager's on/off
 * flags as soon as the singleton wakes. The play methods fetch clips from SoundRegister and do
 * nothing when it has no instance. Muting only sets volume to zero, so a muted source keeps
 * playing and becomes audible again when its Listen method runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class SoundManager : Singleton1<SoundManager>
{
    public AudioSource bgm;
    public AudioSource bgm2;
    public AudioSource effect;

    protected override void Awake() {
        base.Awake();
        this.Init();
    }

    public void Init() {
        // A flag of exactly 1 turns sound on; any other value mutes it.
        if (Singleton1<GameManager>.Instance.bgm == 1) {
            this.ListenBgm();
        }
        else {
            this.MuteBgm();
        }

        if (Singleton1<GameManager>.Instance.effect == 1) {
            this.ListenEffect();
        }
        else {
            this.MuteEffect();
        }
    }

    public void PlayEffect(SoundType soundType) {
        if (Singleton1<SoundRegister>.Instance != null) {
            // All effects share one source, so a new effect replaces the clip and cuts off any
            // effect still playing.
            this.effect.clip = Singleton1<SoundRegister>.Instance.GetClip(soundType);
            this.effect.Play();
        }
    }


    public void MuteBgm() {
        this.bgm.volume = 0;
        this.bgm2.volume = 0;
    }

    public void ListenBgm() {
        this.bgm.volume = 0.5f;
        this.bgm2.volume = 0.5f;
    }

    public void MuteEffect() {
        this.effect.volume = 0;
    }

    public void ListenEffect() {
        this.effect.volume = 0.6f;
    }

    public void PlayBgm(SoundType soundType, bool isLoop = false) {
        if (Singleton1<SoundRegister>.Instance != null)
        {
            // Replaces whatever bgm was playing; bgm2 is separate, so both tracks can sound at
            // once.
            this.bgm.clip = Singleton1<SoundRegister>.Instance.GetClip(soundType);
            this.bgm.Play();
            this.bgm.loop = isLoop;
        }
        
    }

    public void PlayBgm2(SoundType soundType, bool isLoop = false) {
        if (Singleton1<SoundRegister>.Instance != null) {
            this.bgm2.clip = Singleton1<SoundRegister>.Instance.GetClip(soundType);
            this.bgm2.Play();
            this.bgm2.loop = isLoop;
        }
    }
    
    public void PauseBgm2() { 
        bgm2.Pause();
    }
}
