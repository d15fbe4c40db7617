using UnityEngine;

/// <summary>
/// Shares a screenshot of the game, with a line naming the game and its store link.
/// </summary>
public class NativeShareTest : Singleton<NativeShareTest>
{
	public void OnShare()
	{
		string fileName = "Share.png";
		Application.CaptureScreenshot(fileName);
		ShareSheet.Share("Play " + Constants.GAME_NAME + ": https://play.google.com/store/apps/details?id=" + Constants.GAME_BUNDLE_ID,
		                 System.IO.Path.Combine(Application.persistentDataPath, fileName));
	}
}
