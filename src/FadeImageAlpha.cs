/*
 * Fades the alpha of this object's Image between DefaultAlpha and FadeAlpha with iTween, keeping
 * the colour's red, green and blue. Awake caches the Image and applies DefaultAlpha; FadeOut
 * tweens from DefaultAlpha to FadeAlpha and FadeIn the reverse, both calling SetAlpha by name on
 * each update.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeImageAlpha : MonoBehaviour 
{
    [Range(0f, 1f)]
	public float DefaultAlpha = 0f;

    [Range(0f, 1f)]
	public float FadeAlpha = 1f;

	protected Image backgroundImage;

	// -----------------------------------
    // GameObject events
    // -----------------------------------
	public void Awake() 
	{
		backgroundImage = GetComponent<Image>();
		
		if(backgroundImage != null)
		{
			SetAlpha(DefaultAlpha);
		}
	}

	// -----------------------------------
    // Functions
    // -----------------------------------
	public void Reset()
	{
		if(backgroundImage != null)
		{
			SetAlpha(DefaultAlpha);
		}
	}

	public void FadeOut(float duration, iTween.EaseType easing, float delay = 0f)
	{
		// With the defaults 0 and 1, FadeOut raises alpha from 0 to 1 over duration seconds,
		// starting after delay.
		iTween.ValueTo (gameObject, iTween.Hash (
			"from", DefaultAlpha, 
			"to", FadeAlpha, 
			"delay", delay, 
			"time", duration, 
			"easetype", easing, 
			"onupdate", "SetAlpha"));
	}

	public void FadeIn(float duration, iTween.EaseType easing, float delay = 0f)
	{
		iTween.ValueTo (gameObject, iTween.Hash (
			"from", FadeAlpha, 
			"to", DefaultAlpha, 
			"delay", delay, 
			"time", duration, 
			"easetype", easing, 
			"onupdate", "SetAlpha"));
	}

	// -----------------------------------
    // Property functions
    // -----------------------------------
	protected void SetAlpha(float alpha) 
	{
		// Without an Image every fade does nothing, though iTween still calls this on each update.
		if(backgroundImage != null)
		{
			backgroundImage.color = new Color(backgroundImage.color.r, backgroundImage.color.g, backgroundImage.color.b, alpha);
		}
	}
}
