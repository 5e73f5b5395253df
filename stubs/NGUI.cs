// Stand-in for NGUI: the widgets, button colours, slider, panel and tweens that the scripts use.
using UnityEngine;

namespace AnimationOrTween { public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 } }

public class UIRect : MonoBehaviour { }

public class UIWidget : UIRect { public Color color = Color.white; }

public class UILabel : UIWidget { public string text = ""; }

public class UISprite : UIWidget { public float fillAmount = 1f; }

public class UIPanel : UIRect
{
	public float alpha = 1f;
	public Vector2 clipOffset;
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public Color disabledColor = Color.grey;
}

public class UISlider : MonoBehaviour
{
	public float value;
	public float sliderValue { get => value; set => this.value = value; }
}

public class UITweener : MonoBehaviour
{
	public AnimationOrTween.Direction direction { get; private set; } = AnimationOrTween.Direction.Forward;
	/// <summary>Plays forward or back from where it stands.</summary>
	public void Play(bool forward)
	{
		direction = forward ? AnimationOrTween.Direction.Forward : AnimationOrTween.Direction.Reverse;
		enabled = true;
	}
}

public class TweenScale : UITweener { }
