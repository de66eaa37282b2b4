/*
 * Highlights one dot in a row of dot images by sprite swap. Awake collects every Image under Panel
 * except the panel's own, then marks dot 0; SetCurrentDot and Reset choose which dot gets
 * ActiveDotSprite while the rest get NormalDotSprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProgressDots : MonoBehaviour 
{
	public RectTransform Panel;
	public Sprite NormalDotSprite;
	public Sprite ActiveDotSprite;
    
	protected int activeDot;
    protected List<Image> dots;
	
	// -----------------------------------
	// GameObject events
	// -----------------------------------
    void Awake () 
	{
		// The list must exist before GetDotReferences adds to it.
		dots = new List<Image>();

        GetDotReferences();
        SetCurrentDot(0);
	}
    
    // -----------------------------------
	// Public functions
	// -----------------------------------
    public void Reset()
    {
		SetCurrentDot(0);
	}

    public void SetCurrentDot(int index)
    {
		activeDot = index;
        UpdateCurrentDot();
    }

    protected void UpdateCurrentDot()
    {
        if(dots != null)
        {
            for(int i = 0; i < dots.Count; i++)
            {
                // An index below 0 or past the last dot leaves every dot normal; index 2 of 4
                // marks the third dot.
                if(i == activeDot)
                {
                    dots[i].overrideSprite = ActiveDotSprite;
                }
                else
                {
					dots[i].overrideSprite = NormalDotSprite;
				}
			}
		}
    }

    // -----------------------------------
	// Private functions
	// -----------------------------------
    protected void GetDotReferences()
    {
        if(Panel != null)
        {
            // Inactive dots are not collected, as GetComponentsInChildren skips inactive objects
            // by default.
            Image[] images = Panel.gameObject.GetComponentsInChildren<Image>();

            foreach(Image image in images)
            {
                // exclude the container gameObject
                if(image.gameObject != Panel.gameObject)
                {
                    dots.Add(image);
                }
            }
        }
    }
}
