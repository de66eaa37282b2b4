/*
 * Marks one image in a list as active by swapping override sprites, giving all others the default
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundSwitcher : MonoBehaviour 
{
	public Sprite DefaultBackground;
	public Sprite ActiveBackground;
    public GameObject[] BackgroundImages;

	public void SetBackgroundActive(int index) 
	{
		for(int i = 0; i < BackgroundImages.Length; i++)
		{
			Image image = BackgroundImages[i].GetComponent<Image>();

			if(image != null)
			{
				// An index outside the list leaves every image on the default sprite.
				if(i == index)
				{
					image.overrideSprite = ActiveBackground;
				}
				else
				{
					image.overrideSprite = DefaultBackground;
				}
			}
		}
	}
}
