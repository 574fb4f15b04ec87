/*
 * Plays one visual effect on a slot symbol: either a transform tween, or a shader swap with float
 * tweens on each child sprite's material. An FX prefab and a sound can be added to any effect.
 * Awake caches the starting scale, which ResetTransform restores before every effect. OnEnable
 * returns every child sprite to the default shader.
 */
using UnityEngine;
using DG.Tweening;

public class SlotSymbolCtrl : MonoBehaviour
{
	public GameObject goFX;
	private Animator[] animators;
	private Vector3 localScale = Vector3.zero;
	public bool UsingFx_Snap = true;
	public bool UsingFx_WinLoop = false;
	public string fxSound = string.Empty;
	
	public enum SymbolEvent
	{
		None,
		Bright,
		Gray,
		Rotate,
		PunchScale,
		ZoomIn,
		Shine
	}
	
	private GameObject cloneFx;
	public SymbolEvent symbolEvent;
	public int CurHitCount = 0;
	private int MaxHitCount = 1;


	void Awake()
	{
		localScale = transform.localScale;
		animators = gameObject.GetComponentsInChildren<Animator>();
	}
	
	/// <summary>
	/// Killing the tweens first stops a running rotate or scale from overwriting the restored
	/// values.
	/// </summary>
	private void ResetTransform()
	{
		transform.DOKill();//DOTween까지 Reset
		transform.localScale = localScale;
		transform.localEulerAngles = Vector3.zero;
	}
	
	void OnEnable()
	{
		// Child sprites can still carry the FX shader from Bright, Gray or Shine, so re-enabling
		// puts them back on the default shader.
		CurHitCount = MaxHitCount;
		SpriteRenderer[] Srs = gameObject.GetComponentsInChildren<SpriteRenderer>();
		foreach (SpriteRenderer sr in Srs)
		{
			sr.material.shader = Shader.Find("Sprites/Default");
		}
	}

	public void Play()
	{
		Play(symbolEvent);
	}

	public void Play(SymbolEvent _event)
	{
		ResetTransform();

		if (goFX != null)
		{
			// The clone keeps its prefab offset from this symbol, and it is destroyed after 3
			// seconds even if Restart is never called.
			cloneFx = Instantiate(goFX) as GameObject;
			cloneFx.transform.position = transform.position + cloneFx.transform.localPosition;
			Destroy(cloneFx, 3f);

			if ( iGoSingleTone<AudioToolkitEx>.Instance != null && !string.IsNullOrEmpty(fxSound) )
				iGoSingleTone<AudioToolkitEx>.Instance.Play(fxSound);
		}
		if (_event == SymbolEvent.Bright)
		{
			SpriteRenderer[] Srs = transform.GetComponentsInChildren<SpriteRenderer>();
			foreach (SpriteRenderer sr in Srs)
			{
				sr.material.shader = Shader.Find("GoFM/SpriteFX (Gray&Bright)");
				// Intensity rises to 2 over 0.5 s, then the delayed tween brings it back to 1 over
				// 1 s, ending at 1.5 s.
				sr.material.DOFloat(2, "_Intensity", 0.5f);
				sr.material.DOFloat(1, "_Intensity", 1f).SetDelay(0.5f);
			}
		}
		else if (_event == SymbolEvent.Gray)
		{
			SpriteRenderer[] Srs = transform.GetComponentsInChildren<SpriteRenderer>();
			foreach (SpriteRenderer sr in Srs)
			{
				sr.material.shader = Shader.Find("GoFM/SpriteFX (Gray&Bright)");
				sr.material.DOFloat(1, "_EffectAmount", 0.2f);
				sr.material.DOFloat(0, "_EffectAmount", 0.5f).SetDelay(0.2f);
			}
		}
		else if (_event == SymbolEvent.Rotate)
		{
			// Adds 720 degrees, two full turns, about the local Y axis in 0.6 s.
			transform.DORotate(new Vector3(0, 720, 0), 0.6f, RotateMode.LocalAxisAdd);
		}
		else if (_event == SymbolEvent.PunchScale)
		{
			transform.DOPunchScale(new Vector3(0.4f, 0.4f, 0), 0.5f, 10, 1)
				.SetEase(Ease.InSine).OnComplete(ResetTransform);
		}
		else if (_event == SymbolEvent.ZoomIn)
		{
			// Grows to 1.2 over 0.4 s, then after a 1 s delay returns to unit scale rather than
			// the scale cached in Awake.
			transform.DOScale(new Vector3(1.2f, 1.2f, 1), 0.4f)
				.SetEase(Ease.InSine);
			transform.DOScale(new Vector3(1, 1, 1), 0.2f)
				.SetEase(Ease.OutBack).SetDelay(1f);
		}
		else if (_event == SymbolEvent.Shine)
		{
			SpriteRenderer[] Srs = transform.GetComponentsInChildren<SpriteRenderer>();
			foreach (SpriteRenderer sr in Srs)
			{
				sr.material.shader = Shader.Find("GoFM/LogoShine");
			}
		}
	}

	public void Stop()
	{
	}

	public void Restart()
	{
		ResetTransform();
		if (cloneFx != null)
		{
			Destroy(cloneFx);
			cloneFx = null;
		}
	}
	
}
