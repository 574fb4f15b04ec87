/*
 * OpenMessageBox sets the text, stores the OK and Cancel callbacks and shows or hides the Cancel
 * button. OnClick matches the clicked object's exact name, hides the box, then runs the stored
 * callback if there is one; clicks on any other object are ignored.
 */
using UnityEngine;

/// <summary>
/// The message box, with an OK button and an optional Cancel button.
/// </summary>
public class iSystemUI : GUIEventManagerSingleTone<iSystemUI> {

    public GameObject root;
    public UILabel label_message;
    public UILabel label_ok;
    public UILabel label_cancel;
    public GameObject goButtonCancel;

    System.Action onOk;
    System.Action onCancel;

    public void SetButtonText(string ok) {
        label_ok.text = ok;
    }

    public void SetButtonText(string ok, string cancel) {
        label_ok.text = ok;
        label_cancel.text = cancel;
    }

    public void OpenMessageBox(string msg, bool oneButton, System.Action ok, System.Action cancel = null) {
        label_message.text = msg;
        onOk = ok;
        onCancel = cancel;
        goButtonCancel.SetActive(!oneButton);
        root.SetActive(true);
    }

    public override void OnClick(GameObject gui) {
        System.Action callback = null;
        if (gui.name.Equals("Button(OK)")) {
            callback = onOk;
        } else if (gui.name.Equals("Button(Cancel)")) {
            callback = onCancel;
        } else {
            return;
        }

        // Hidden before the callback runs, so a callback that opens another message box leaves
        // that one showing.
        root.SetActive(false);
        if (callback != null) {
            callback();
        }
    }
}
