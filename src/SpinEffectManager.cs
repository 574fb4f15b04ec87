/*
 * Spawns effect prefab 0 at goFrom, one every 0.12 seconds for the requested count. Each spawn's
 * EffectSettings gets goTo as its homing target. With IsOnCreate set, Start spawns one effect.
 */
using System.Collections;
using UnityEngine;
using System;

public class SpinEffectManager : iGoSingleTone<SpinEffectManager> 
{
	public bool				IsOnCreate;
	public GameObject		goFrom;
	public GameObject		goTo;
	public GameObject[]		FXPrefabs;

	void Start () 
	{
		if (IsOnCreate)
		{
			CreateEffect();
		}
	}
	
	public void CreateEffect()
	{
		StartCoroutine(_CreateEffect(1));
	}

	public void CreateEffect(int nCount)
	{
		StartCoroutine(_CreateEffect(nCount));
	}
	
	public IEnumerator _CreateEffect(int nCount)
	{
		// A count of 3 spawns at 0, 0.12 and 0.24 s; zero or less spawns nothing.
		while (nCount > 0)
		{
			nCount--;
			InstanceEffect(0, goFrom.transform.position);
			yield return new WaitForSeconds(0.12f);
		}
	}

	private void InstanceEffect(int idx, Vector3 pos)
	{
		GameObject FXprefab = FXPrefabs[idx];
		if (FXprefab == null)
			return;
		
		GameObject effectRes = GameObject.Instantiate(FXprefab) as GameObject;
		// The spawn position is the prefab's own local offset plus pos. The object is destroyed
		// after 1.4 s whether or not it has EffectSettings.
		effectRes.transform.position = effectRes.transform.localPosition + pos;
		effectRes.transform.rotation = FXprefab.transform.rotation;
		EffectSettings _settings = effectRes.GetComponent<EffectSettings>();
		
		if (_settings != null)
		{
			_settings.Target = goTo;
			_settings.IsHomingMove = true;
			_settings.EffectDeactivated += effectSettings_EffectDeactivated;
			effectRes.transform.parent = transform;
		}
		
		Destroy(effectRes, 1.4f);
	}

	public void effectSettings_EffectDeactivated(object sender, System.EventArgs e)
	{
		Debug.Log("Callback");
	}
}
