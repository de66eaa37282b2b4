/*
 * Fades a UI element through its CanvasGroup as it nears either horizontal edge of a ScrollRect
 * viewport. Start caches the components and the viewport width. Each frame, Update measures the
 * element's x position and picks the left fade, the right fade or full opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeItem : MonoBehaviour
{
    public ScrollRect scrollRect;
    public bool Verbose;
    protected CanvasGroup canvasGroup;
    public float FadeOutPosition = 100; // where does the fadeout start. Screen space
    public float FadeOutDistance = 100; // how far does it take to fade fully

    protected RectTransform viewportRectTransform;
    protected RectTransform contentRectTransform;
    protected RectTransform rectTransform;
    protected float viewportWidth = 1f;
    protected float imageWidth = 1f;

    #region Mono

    // Use this for initialization
    void Start ()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        rectTransform = GetComponent<RectTransform>();
        viewportRectTransform = scrollRect.viewport;
        contentRectTransform = scrollRect.content;
        // Read once, so later changes to the viewport size are not picked up by the fade
        // thresholds.
        viewportWidth = viewportRectTransform.rect.width;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // The x is taken in the grandparent's local space, so the element needs two ancestors.
        float localPosition = transform.parent.parent.InverseTransformPoint(rectTransform.position).x;

        if (Verbose) Debug.LogFormat("{0} > {1}", gameObject.name, localPosition);

        if (localPosition < FadeOutPosition)
        {
            // Alpha falls linearly to the left of FadeOutPosition. With FadeOutPosition 100 and
            // FadeOutDistance 100, x=100 gives 1, x=50 gives 0.5, and x≤0 gives 0.
            float result = 1 - Mathf.InverseLerp(FadeOutPosition, FadeOutPosition - FadeOutDistance, localPosition);
            UpdateCanvasGroupAlpha(result);
        }
        else if (localPosition + imageWidth > viewportWidth - FadeOutPosition)
        {
            // Alpha is the mirror of the left fade. With a viewport width of 800, it is 1 at x=700
            // and 0 at x=800 or beyond.
            float result = 1 - Mathf.InverseLerp(viewportWidth - FadeOutPosition, viewportWidth - FadeOutPosition + FadeOutDistance, localPosition);
            UpdateCanvasGroupAlpha(result);
        }
        else
        {
            UpdateCanvasGroupAlpha(1);
        }
    }

    #endregion // Mono

    protected void UpdateCanvasGroupAlpha(float alpha)
    {
        canvasGroup.alpha = alpha;
    }
}
