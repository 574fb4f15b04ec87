/*
 * Keeps this object's SpriteRenderer hidden for one second each time the object is enabled, then
 * shows it.
 */
using UnityEngine;
using System.Collections;

public class EventWinBoxCtrl : MonoBehaviour {

    SpriteRenderer sprite;

	void Awake () {

        sprite = GetComponent<SpriteRenderer>();

        if (sprite == null) {
            Debug.LogError("Not Find SpriteRenderer");
            Debug.Break();
        }

        sprite.enabled = false;
	}

    void OnEnable() {

        // Hiding again here resets the box when the object is re-enabled after an earlier show.
        sprite.enabled = false;
        StartCoroutine(ShowWinBox());
    }

    public IEnumerator ShowWinBox() {

        yield return new WaitForSeconds(1f);

        sprite.enabled = true;
    }
}
