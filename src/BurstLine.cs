using UnityEngine;

/// <summary>
/// One cell of the line drawn between a removed pair. It sits on the cell by CreateTile's position
/// rule and removes itself after kLIFE_TIME seconds.
/// </summary>
public class BurstLine : MonoBehaviour
{
	const float kLIFE_TIME = 0.3f;

	float m_fTime = 0.0f;

	public void Init (Coord _coord)
	{
		if (PlayerPrefs.GetInt ("grid_mode") == 0)
			transform.localPosition = new Vector3 (GameConstants.kMAP_START_X + _coord.col * GameConstants.kTILE_WIDTH, GameConstants.kMAP_START_Y - _coord.row * GameConstants.kTILE_HEIGHT, 0.0f);
		else
			transform.localPosition = new Vector3 (GameConstants.kMAP_START_X_8_8 + _coord.col * GameConstants.kTILE_WIDTH_8, GameConstants.kMAP_START_Y_8_8 - _coord.row * GameConstants.kTILE_HEIGHT_8, 0.0f);
	}

	void Update ()
	{
		m_fTime += Time.deltaTime;
		if (m_fTime >= kLIFE_TIME)
			Destroy (gameObject);
	}
}
