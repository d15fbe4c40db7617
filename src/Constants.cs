public static class Constants
{
	public const string GAME_BUNDLE_ID = "com.gamestudio.example.poolgame";
	public const string GAME_NAME = "Pool Game";
}
