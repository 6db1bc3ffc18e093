/// <summary>
/// State that outlives the screens. gameStatus tells which screen the player is on.
/// </summary>
public class AppConfig
{
	static AppConfig s_Instance;

	public GameState gameStatus;

	public static AppConfig GetInstance ()
	{
		if (s_Instance == null)
			s_Instance = new AppConfig ();
		return s_Instance;
	}
}
