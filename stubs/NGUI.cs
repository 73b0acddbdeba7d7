// Stand-in for NGUI's widgets, which no registry serves: only the members that the scripts use.
// Nothing is drawn; a label holds its text, a button whether it takes clicks, a slider its value,
// and a tween moves its object's transform each frame.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text { get; set; } = "";
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled { get; set; } = true;
}

public class UISlider : MonoBehaviour
{
	public float value { get; set; } = 1;
}

public class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style;
	public float duration = 1;
	float elapsed;

	public void Play()
	{
		elapsed = 0;
		enabled = true;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0 ? elapsed / duration : 1;
		Sample(style == Style.Once ? Math.Min(t, 1) : style == Style.Loop ? t % 1 : 1 - Math.Abs(1 - t % 2));
	}

	protected virtual void Sample(float factor) { }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float factor) =>
		transform.position = new Vector3(from.x + (to.x - from.x) * factor, from.y + (to.y - from.y) * factor, from.z + (to.z - from.z) * factor);
}
