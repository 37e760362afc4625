// Stand-in for the NGUI tweens (UITweener, TweenPosition, TweenFOV). While enabled a tween plays
// from `from` to `to` over `duration`; Once turns itself off at the end, Loop starts again,
// PingPong goes back and forth. A tween just added holds its object's current value until its
// ends are set, and turning it on again plays it again from `from`.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	float factor;

	internal abstract void Sample(float t);

	void OnEnable()
	{
		factor = 0;
	}

	void Update()
	{
		factor += Time.deltaTime / duration;
		float t = factor;
		if (style == Style.Once && t >= 1)
		{
			Sample(1);
			enabled = false;
			return;
		}
		if (style == Style.Loop)
			t -= (float)Math.Floor(t);
		if (style == Style.PingPong)
		{
			t %= 2;
			if (t > 1)
				t = 2 - t;
		}
		Sample(t);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	void Awake()
	{
		from = to = transform.localPosition;
	}

	internal override void Sample(float t)
	{
		transform.localPosition = Vector3.Lerp(from, to, t);
	}
}

public class TweenFOV : UITweener
{
	public float from, to;

	void Awake()
	{
		from = to = GetComponent<Camera>().fieldOfView;
	}

	internal override void Sample(float t)
	{
		GetComponent<Camera>().fieldOfView = from + (to - from) * t;
	}
}
