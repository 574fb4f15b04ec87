// Stand-in for the Audio Toolkit's AudioController (sound): each call is one log line.
using UnityEngine;

public static class AudioController
{
    public static void Play(string audioID) { Debug.Log("[Audio] play " + audioID); }
    public static void Stop(string audioID) { Debug.Log("[Audio] stop " + audioID); }
    public static void StopAll() { Debug.Log("[Audio] stop all"); }
}
