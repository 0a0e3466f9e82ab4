/*
 * Serializable record pairing a sound name with its clip and 0-1 volume.
 */
using UnityEngine;

[System.Serializable]
public class EffectAudio
{
    public string name;

    public AudioClip clip;

    [Range(0, 1)]
    public float volume;

    [HideInInspector]
    public int playOncePerCount;
}
