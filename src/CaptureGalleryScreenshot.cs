using UnityEngine;

/// <summary>
/// Saves a screenshot named by the date and time it was taken.
/// </summary>
public class CaptureGalleryScreenshot : Singleton<CaptureGalleryScreenshot>
{
	public void TakeScreenshot()
	{
		Application.CaptureScreenshot("Screenshot_" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png");
	}
}
