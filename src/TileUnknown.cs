using UnityEngine;

/// <summary>
/// A type 300 tile stays covered by its obstacle sprite until it is tapped.
/// </summary>
public class TileUnknown : MonoBehaviour
{
	public TileInfo m_Tile;

	public void onBtnSelected ()
	{
		m_Tile.m_SpriteObstacleIcon.gameObject.SetActive (false);
	}
}
