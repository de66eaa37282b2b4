using UnityEngine;

/// <summary>
/// Moves a RectTransform between its starting anchored position (1) and one of its own widths or heights
/// off to one side (0). A null GameObject gives an animator that does nothing.
/// </summary>
public class RectTransformFlyIn
{
    public enum Side { Top, Bottom, Left, Right }

    protected RectTransform rectTransform;
    protected Vector2 initialPosition;
    protected Vector2 hiddenPosition;

    /// <summary>
    /// The last position given to UpdatePosition.
    /// </summary>
    public float Position { get; protected set; }

    public RectTransformFlyIn(GameObject target, Side side)
    {
        if (target == null)
        {
            return;
        }

        rectTransform = target.GetComponent<RectTransform>();
        initialPosition = rectTransform.anchoredPosition;

        Rect rect = rectTransform.rect;
        switch (side)
        {
            case Side.Top: hiddenPosition = new Vector2(initialPosition.x, initialPosition.y + rect.height); break;
            case Side.Bottom: hiddenPosition = new Vector2(initialPosition.x, initialPosition.y - rect.height); break;
            case Side.Left: hiddenPosition = new Vector2(initialPosition.x - rect.width, initialPosition.y); break;
            case Side.Right: hiddenPosition = new Vector2(initialPosition.x + rect.width, initialPosition.y); break;
        }
    }

    public void UpdatePosition(float position)
    {
        Position = position;

        if (rectTransform != null)
        {
            rectTransform.anchoredPosition = Vector2.Lerp(hiddenPosition, initialPosition, position);
        }
    }

    public void ResetToInitialLocation()
    {
        if (rectTransform != null)
        {
            rectTransform.anchoredPosition = initialPosition;
        }
    }
}
