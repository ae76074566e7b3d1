/*
 * Hands one of three clips, each set on the scene's AudioControler, to NGUITools.PlaySound;
 * callers reach that object through MonoSingleton's Instance lookup.
 */
using UnityEngine;

/// <summary>
/// Plays the block and item sounds.
/// </summary>
public class AudioControler : MonoSingleton<AudioControler>
{
    public AudioClip soundBoxEatcoin;
    public AudioClip soundBoxEatRedMushroom;
    public AudioClip soundBox;

    public void PlaySoundBoxEatcoin()
    {
        NGUITools.PlaySound(soundBoxEatcoin);
    }
    public void PlaySoundBoxEatRedMushroom()
    {
        NGUITools.PlaySound(soundBoxEatRedMushroom);
    }
    public void PlaySoundBox()
    {
        NGUITools.PlaySound(soundBox);
    }
}
