using UnityEngine;

/// <summary>
/// Receives the touches on the GUI objects below it.
/// </summary>
public class GUIEventManager : MonoBehaviour {

    public virtual void OnClick(GameObject gui) {
    }

    public virtual void OnPress(GameObject gui) {
    }

    public virtual void OnRelease(GameObject gui) {
    }
}

public class GUIEventManagerSingleTone<T> : GUIEventManager where T : GUIEventManager {

    static T s_instance;

    public static T Instance {
        get {
            if (s_instance == null) {
                s_instance = FindObjectOfType(typeof(T)) as T;
            }
            return s_instance;
        }
    }
}
