/// <summary>
/// Game phases stored in the app config; the shown code sets only Home, Playing and Setting.
/// </summary>
public enum GameState
{
	Map,
	PrepareGame,
	Playing,
	Highscore,
	GameOver,
	Pause,
	PreWinAnimations,
	Win,
	WaitForPopup,
	WaitAfterClose,
	BlockedGame,
	Tutorial,
	PreTutorial,
	WaitForPotion,
	PreFailed,
	RegenLevel,
	Home,
	Splash,
	Loading,
	Setting,
	MAX
}
