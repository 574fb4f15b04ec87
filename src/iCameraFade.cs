using UnityEngine;

/// <summary>
/// A full-screen colour over the camera whose alpha fades in from 1 to 0, or out from 0 to 1.
/// </summary>
public class iCameraFade : MonoBehaviour {

    public Color color;
    float alphaFrom;
    float alphaTo;
    float duration;
    float elapsed;

    public static void StartAlphaFade(Color color, bool isFadeIn, float seconds) {
        iCameraFade fade = FindObjectOfType(typeof(iCameraFade)) as iCameraFade;
        if (fade == null) {
            fade = new GameObject("iCameraFade").AddComponent<iCameraFade>();
        }

        fade.alphaFrom = isFadeIn ? 1f : 0f;
        fade.alphaTo = 1f - fade.alphaFrom;
        fade.duration = seconds;
        fade.elapsed = 0f;
        fade.color = color;
        fade.color.a = fade.alphaFrom;
    }

    void Update() {
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp(elapsed / duration, 0f, 1f);
        color.a = alphaFrom + (alphaTo - alphaFrom) * t;
    }
}
