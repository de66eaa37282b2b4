/*
 * Snaps a horizontal ScrollRect between two pages, at normalised positions 0 and 1. While
 * dragging, Update stands aside. On drag end, velocity or drag distance decides the target page.
 * Update then eases toward that page while ProgressBar marks it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class SnapScrollView : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public ProgressDots ProgressBar;
    public float Speed = 1f; // smaller = smoother but slower
    public float DragThreshold = 0.4f; // percentage drag threshold (0-1)
    public float VelocityThreshold = 1500; // drag velocity threshold (unsigned)

    protected RectTransform contentTransform;
    protected ScrollRect scrollRect;
    protected RectTransform viewport;

    protected bool isDragging;
    protected float startDragPos;
    /// <summary>
    /// Starts at 0, the first page, which matches the dot set in Start.
    /// </summary>
    protected float targetScrollPos; // normalised

    // Use this for initialization
    private void Start()
    {
        scrollRect = GetComponent<ScrollRect>();
        viewport = scrollRect.viewport;
        contentTransform = scrollRect.content;

        ProgressBar.SetCurrentDot(0);
    }

    // Update is called once per frame
    private void Update()
    {
        if (isDragging) return;

        // Reads the scrollbar value and writes both it and the normalised position, so the two
        // stay in step.
        float scrollPos = scrollRect.horizontalScrollbar.value;

        scrollPos = Mathf.Clamp01(scrollPos);

        // Each frame covers the fraction deltaTime×Speed of the remaining gap. At 60 fps with
        // Speed 1, that is about 1/60, so the position approaches the target without landing on it
        // exactly.
        float newScrollPos = Mathf.Lerp(scrollPos, targetScrollPos, Time.deltaTime * Speed);
        scrollRect.horizontalNormalizedPosition = newScrollPos;
        scrollRect.horizontalScrollbar.value = newScrollPos;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isDragging = true;
        startDragPos = scrollRect.horizontalScrollbar.value;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        float velocity = scrollRect.velocity.x;
        float endDragPos = scrollRect.horizontalScrollbar.value;
        // This is positive when the drag moved the scrollbar toward 0.
        float diff = startDragPos - endDragPos;

        if (startDragPos < 0.5f)
        {
            // From the first page, a drag from 0 to 0.45 gives diff -0.45, which is below -0.4, so
            // the view moves to page 1.
            if (velocity < -VelocityThreshold
                || diff < -DragThreshold)
            {
                ScrollToPage(1); // scroll to next page
                isDragging = false;
                return;
            }
        }

        // A start of exactly 0.5 matches neither branch.
        if (startDragPos > 0.5f)
        {
            if (velocity > VelocityThreshold
                || diff > DragThreshold)
            {
                ScrollToPage(0); // scroll to previous page
            }
        }

        // If neither threshold is met, the target stays as it was and Update eases back to it.
        isDragging = false;
    }

    public void ScrollToPage(int page)
    {
        targetScrollPos = page;
        ProgressBar.SetCurrentDot(page);
    }
}
