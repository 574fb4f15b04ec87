/*
 * Any code asks for a scene by setting the static s_gotoScene; the next Update clears it and calls
 * ChangeScene, which records the previous scene in Oldcene and loads the scene named after the
 * enum value. Start requests scene_intro, and the escape key calls OnExitMenu; ChangeScene and
 * both hooks are virtual for subclasses.
 */
using UnityEngine;

/// <summary>
/// Kept across scenes: loads the scene asked for in s_gotoScene and answers the back key.
/// </summary>
public class iUIManager : MonoBehaviour {

    public enum SceneList {
        none,
        scene_intro,
        stage_001,
        stage_002,
        stage_003,
        stage_004,
        stage_005,
        stage_ending,
    }

    public static SceneList s_gotoScene = SceneList.none;
    public static SceneList Oldcene = SceneList.none;
    SceneList curScene = SceneList.none;

    void Start() {
        DontDestroyOnLoad(gameObject);
        ChangeScene(SceneList.scene_intro);
    }

    void Update() {
        if (s_gotoScene != SceneList.none) {
            SceneList scene = s_gotoScene;
            // Cleared before loading so each request is handled only once.
            s_gotoScene = SceneList.none;
            ChangeScene(scene);
        }

        if (Input.GetKeyDown(KeyCode.Escape)) {
            OnExitMenu();
        }
    }

    public virtual void ChangeScene(SceneList scene) {
        Oldcene = curScene;
        curScene = scene;
        Application.LoadLevel(scene.ToString());
    }

    public virtual void OnCompleteChangeScene(iScene scene) {
    }

    public virtual void OnExitMenu() {
    }
}
