// Stand-in for the NGUI interface library: widgets, buttons, AddChild and the tweens, with no
// drawing. Only the members that the game calls.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	public Color color = Color.white;
	public AspectRatioSource keepAspectRatio;
	protected int mWidth = 100;
	protected int mHeight = 100;

	// Under BasedOnWidth a new width scales the height to keep the ratio; BasedOnHeight the reverse.
	public int width
	{
		get { return mWidth; }
		set
		{
			if (keepAspectRatio == AspectRatioSource.BasedOnWidth) mHeight = Mathf.RoundToInt(value * mHeight / (float)mWidth);
			mWidth = value;
		}
	}

	public int height
	{
		get { return mHeight; }
		set
		{
			if (keepAspectRatio == AspectRatioSource.BasedOnHeight) mWidth = Mathf.RoundToInt(value * mWidth / (float)mHeight);
			mHeight = value;
		}
	}

	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget
{
	public Texture mainTexture;

	// Takes the texture's own size.
	public override void MakePixelPerfect()
	{
		mWidth = mainTexture.width;
		mHeight = mainTexture.height;
	}
}

public class UIButton : MonoBehaviour { }

public class UICenterOnChild : MonoBehaviour { }

public static class NGUITools
{
	/// <summary>An instantiated copy of the prefab under the parent.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject child = Object.Instantiate(prefab);
		child.transform.SetParent(parent.transform);
		return child;
	}
}

/// <summary>
/// Moves its value from "from" to "to" over duration seconds of game time once played.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	protected float factor;
	int direction;

	public void PlayForward() { direction = 1; }
	public void PlayReverse() { direction = -1; }

	public void ResetToBeginning()
	{
		factor = direction < 0 ? 1 : 0;
		Apply(factor);
	}

	void Update()
	{
		if (direction == 0) return;
		factor = Mathf.Clamp01(factor + direction * Time.deltaTime / duration);
		Apply(factor);
		if (factor == 0 || factor == 1) direction = 0;
	}

	protected abstract void Apply(float t);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Apply(float t) { transform.localScale = Vector3.Lerp(from, to, t); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.duration = duration;
		tween.factor = 0;
		tween.PlayForward();
		return tween;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1;
	public float to = 0;
	public float value = 1;

	protected override void Apply(float t) { value = Mathf.Lerp(from, to, t); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Apply(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}
