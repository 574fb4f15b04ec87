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

    public static T Instance {
        get { return iGoSingleTone<T>.Instance; }
    }
}
