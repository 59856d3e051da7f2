using UnityEngine;

/// <summary>
/// The clips by SoundType: clips[n] is the clip of the SoundType numbered n.
/// </summary>
public class SoundRegister : Singleton1<SoundRegister>
{
    public AudioClip[] clips;

    public AudioClip GetClip(SoundType soundType)
    {
        return clips[(int)soundType];
    }
}
