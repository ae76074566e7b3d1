// Stand-in for NGUI's NGUITools (a Unity UI package that can't be had here): there is no audio
// device, so PlaySound prints which clip played.
using UnityEngine;

public static class NGUITools
{
    public static void PlaySound(AudioClip clip)
    {
        if (clip != null)
        {
            System.Console.WriteLine("sound: " + clip.name);
        }
    }
}
