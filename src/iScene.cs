using UnityEngine;

/// <summary>
/// One in every scene: tells the scene manager that the scene has loaded.
/// </summary>
public class iScene : MonoBehaviour {

    void Start() {
        iUIManager manager = FindObjectOfType(typeof(iUIManager)) as iUIManager;
        if (manager != null) {
            manager.OnCompleteChangeScene(this);
        }
    }
}
