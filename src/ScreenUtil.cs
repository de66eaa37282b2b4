using UnityEngine;

/// <summary>
/// Chooses the phone or tablet layout from the physical screen height.
/// </summary>
public class ScreenUtil : MonoBehaviour
{
    //Apple device screensize in inches for standarisation
    // http://www.devicespecifications.com/en/model/92c09d6b
    // http://www.devicespecifications.com/en/model/d48dc72d
    public static float DEVICE_DPI = 96;                                // Estimate for iPhone4S DPI
    public static int DEVICE_RENDERING_HEIGHT = 640;                    // iPhone4S screen height
    public static float MaxDeviceHeight = 3.52f;                        // iPhone5s
    public static float MinDeviceHeight = 1.97f;                        // iPhone4s


    public static bool UsePhoneScene()
    {
        Debug.Log("ScreenUtil >> DPI = " + DPI() + ", physicalScreenHeight = " + PhysicalScreenHeightInches());
        // In the editor the fixed values give 640/96 ≈ 6.67 inches, so the tablet layout is used.
        if(PhysicalScreenHeightInches() <= MaxDeviceHeight)
        {
            //It's a 4S or iPhone 5/5s/SE or any phone smaller than 5s
            return true;
        }
        else
        {
            //Most likely an iPad Pro or any iPad with a higher model number than 4
            return false;
        }
    }

    public static float PhysicalScreenHeightInches() 
    {
        float dpi = DPI();
		if (dpi > 0) 
        {
            // Pixels divided by dots per inch gives inches.
            return RenderingHeight() / dpi;
        }
		// A negative result still counts as phone in UsePhoneScene.
		return -1;
	}

	public static float DPI()
    {
        // Screen.dpi can be 0 when unknown, which is why the caller checks for dpi > 0.
        if (Application.isEditor)
        {
            return DEVICE_DPI;
        }
        else
        {
            return Screen.dpi;
        }
    }

    public static int RenderingHeight()
    {
        if (Application.isEditor)
        {
            return DEVICE_RENDERING_HEIGHT;
        }
        else
        {
            return Display.main.renderingHeight;
        }
    }
}
