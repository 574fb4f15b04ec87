using UnityEngine;

public class iGoSingleTone<T> : MonoBehaviour where T : MonoBehaviour {

    static T s_instance;

    /// <summary>
    /// The live T in the scene, found by type and cached until it is destroyed.
    /// </summary>
    public static T Instance {
        get {
            if (s_instance == null) {
                s_instance = FindObjectOfType(typeof(T)) as T;
            }
            return s_instance;
        }
    }
}
