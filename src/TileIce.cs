/*
 * Runs a timed ice obstacle on a tile. While enabled, a coroutine adds frame time each frame,
 * fades the obstacle icon during the solid phase, and flips the icon, touchability and phase
 * length when the timer expires.
 */
using UnityEngine;
using System.Collections;

public class TileIce : MonoBehaviour
{
	public TileInfo m_Tile;

	private float m_fTime = 0.0f;
	private bool m_bActive = true;
	private float m_fDuringTime = 5.0f;

	// Use this for initialization
	void Start ()
	{
	}

	private void OnEnable ()
	{
		StartCoroutine ("UpdateAbility");
	}

	private void OnDisable ()
	{
		StopCoroutine ("UpdateAbility");
	}

	IEnumerator UpdateAbility ()
	{
		bool active = m_bActive;
		while (true) {
			yield return null;

			// update time;
			m_fTime += Time.deltaTime;
			if (m_bActive) {
				// At 2.5 of 5 seconds alpha is 0.5, and it is held there afterwards.
				float alpha = 1.0f - m_fTime / m_fDuringTime;
				if (alpha <= 0.5f)
					alpha = 0.5f;
				m_Tile.UpdateObstacleColor (alpha);
			}
			if (m_fTime >= m_fDuringTime) {
				m_fTime = 0.0f;
				active = !active;
				m_Tile.m_SpriteObstacleIcon.gameObject.SetActive (active);
				m_Tile.m_bTouchable = !active;

				m_bActive = active;
				// Solid phases last 5 seconds and thawed ones 10.
				m_fDuringTime = active ? 5.0f : 10.0f;
				m_Tile.UpdateObstacleColor (m_bActive ? 1.0f : 0.0f);
			}
		}
	}

	public void Break ()
	{
		// Each hit takes 1.5 seconds off the solid phase only.
		if (m_bActive)
			m_fTime += 1.5f;
	}
}
