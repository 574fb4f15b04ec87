/// <summary>
/// Singleton that passes play, stop and stop-all requests by audio ID straight to AudioController.
/// </summary>
public class AudioToolkitEx : iGoSingleTone<AudioToolkitEx> {

    public void Play(string audioID) {
        AudioController.Play(audioID);
    }

    public void Stop(string audioID) {
        AudioController.Stop(audioID);
    }

    public void StopAll() {
        AudioController.StopAll();
    }
}
