/*
 * Loads a Resources asset one frame after a request and passes it, wrapped, with the caller's
 * parameter to a callback. The callback is skipped if the owner was destroyed in the meantime. The
 * wrapper then instantiates the asset under a given parent.
 */
using System.Collections;
using UnityEngine;

public delegate void DownloadCallback(iDownload_AssetBundle download, object param);

/// <summary>
/// Loads an asset on the next frame and hands it to the callback, unless its owner is gone by then.
/// </summary>
public class iDownloadMaster : iGoSingleTone<iDownloadMaster> {

    public void Add(GameObject owner, string path, DownloadCallback callback, object param) {
        StartCoroutine(Download(owner, path, callback, param));
    }

    IEnumerator Download(GameObject owner, string path, DownloadCallback callback, object param) {
        // Because of this wait, Add always returns before the callback runs.
        yield return null;

        // Unity's null check is true for a destroyed GameObject, so a destroyed owner gets no
        // callback.
        if (owner != null) {
            callback(new iDownload_AssetBundle(Resources.Load(path)), param);
        }
    }
}

public class iDownload_AssetBundle {

    Object asset;

    public iDownload_AssetBundle(Object asset) {
        this.asset = asset;
    }

    public GameObject StreamInstantiate(Transform parent) {
        GameObject prefab = asset as GameObject;
        // This is null both when the path loaded nothing and when the asset is not a GameObject.
        if (prefab == null) {
            Debug.LogError("Not Find Asset");
            return null;
        }

        GameObject go = Object.Instantiate(prefab);
        go.transform.parent = parent;
        return go;
    }
}
