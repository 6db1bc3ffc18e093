/*
 * Runs the level countdown and the HUD labels for score, blood, level, time and hints. State lives
 * in static fields, so GameManager1 can set the time limit and start or stop the countdown without
 * a reference; instance gives access to the labels. While timerCounter is set, Update advances the
 * elapsed time and the health bar, then hands over to GameManager1.GameOverTimerOut once time runs
 * out.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public static ScoreManager instance;
	public static float health = 1;
	public static bool timerCounter = false;
	public static float timerBuffer = 0;
	public static float time = 600.0f;
	public static int blood = 10;
	public static int hint = 10;

	public UILabel scoreText;
	public UILabel bloodText;
	public UILabel levelText;
	public static int currentScore = 0;

	public UILabel timeCountDownText;
	public UILabel hintText;
	public UISlider progressBar;

	void Awake(){
		instance = this;
	}

	void Start()
	{
		instance = this;
	}

	void Update () {
		if (timerCounter) {

			timerBuffer += Time.deltaTime;
			// health runs from 1 to 0 over the whole limit; with time 600, each second takes about
			// 0.0017 off the bar.
			health -= Time.deltaTime / time;
			progressBar.value = health;
			// Stopping the counter before the call makes the handoff run only once.
			if (timerBuffer > time) {
				timerCounter = false;
				GameManager1.instance.GameOverTimerOut ();
			}
			// Remaining time is shown as truncated minutes and seconds without padding; 125.7
			// seconds left shows as 2:5.
			timeCountDownText.text = string.Empty +  (int)((time - timerBuffer) / 60) + ":" + (int)((time - timerBuffer) % 60); 
		}
	}

	public void Reset()
	{
		timerBuffer = 0;
		health = 1;
		currentScore = 0;
		bloodText.text = string.Empty + ScoreManager.blood;
		scoreText.text = string.Empty + currentScore;
		levelText.text = string.Empty+GameManager1.levelNumber;
		timeCountDownText.text = string.Empty + ScoreManager.time; 
		hintText.text = string.Empty + ScoreManager.hint;
	}

	public void RefreshText()
	{
		bloodText.text = string.Empty + ScoreManager.blood;
		scoreText.text = string.Empty + currentScore;
		levelText.text = string.Empty+GameManager1.levelNumber;
		timeCountDownText.text = string.Empty +  (int)((time - timerBuffer) / 60) + ":" + (int)((time - timerBuffer) % 60); 
		hintText.text = string.Empty + ScoreManager.hint;
	}

	/// <summary>
	/// Like Reset, but it keeps currentScore, so the score carries into the next level.
	/// </summary>
	public void Reset_Next()
	{
		timerBuffer = 0;
		health = 1;
		bloodText.text = string.Empty + ScoreManager.blood;
		scoreText.text = string.Empty + currentScore;
		levelText.text = string.Empty+GameManager1.levelNumber;
		timeCountDownText.text = string.Empty + ScoreManager.time; 
		hintText.text = string.Empty + ScoreManager.hint;

	}




}
