/*
 * Keeps a board tile's number, position, type and flags, copied from a Tile by Init, plus its icon
 * sprites. Type 200 shows an obstacle icon, starts untouchable and gets a TileIce that then
 * toggles touchability. Type 300 shows an obstacle icon and gets a TileUnknown. Other types are
 * simply touchable.
 */
using UnityEngine;

public class TileInfo : MonoBehaviour
{
	public UISprite m_SpriteBurstIcon;
	public UISprite m_SpriteObstacleIcon;
	public UISprite m_SpriteSelectIcon;

	[HideInInspector] public int m_nNo;
	[HideInInspector] public int m_nRow;
	[HideInInspector] public int m_nCol;
	[HideInInspector] public int m_nType;
	[HideInInspector] public bool m_bRemovable;
	[HideInInspector] public bool m_bTouchable;
	[HideInInspector] public TileIce m_TileIce;

	public void Init (Tile _tile)
	{
		m_nNo = _tile.m_nNo;
		m_nRow = _tile.m_nRow;
		m_nCol = _tile.m_nCol;
		m_nType = _tile.m_nType;
		m_bRemovable = _tile.m_bRemovable;

		switch (m_nType) {
		case 200: // ice
			{
				m_SpriteObstacleIcon.gameObject.SetActive (true);
				m_SpriteObstacleIcon.spriteName = m_nType.ToString ();
				m_bTouchable = false;

				m_TileIce = gameObject.AddComponent<TileIce> ();
				// Links the component back to this tile so it can change the obstacle icon and
				// m_bTouchable.
				m_TileIce.m_Tile = GetComponent<TileInfo> ();	
			}
			break;		

		case 300: // unknown
			{
				m_SpriteObstacleIcon.gameObject.SetActive (true);
				m_SpriteObstacleIcon.spriteName = m_nType.ToString ();
				m_bTouchable = true;

				TileUnknown tu = gameObject.AddComponent<TileUnknown> ();
				tu.m_Tile = GetComponent<TileInfo> (); 
			}
			break;

		default:
			{
				m_bTouchable = true;
			}
			break;
		}
	
		// The burst sprite is named after the tile number, so number 3 shows sprite "3".
		m_SpriteBurstIcon.spriteName = m_nNo.ToString ();	
	}

	// update value
	public void UpdateSpriteTile (int _no)
	{
		m_nNo = _no;
		m_SpriteBurstIcon.spriteName = m_nNo.ToString ();
	}

	public void DestroyTile ()
	{
		// Removal happens only on level 1, levels divisible by 16 and, past 15, the level before each;
		// elsewhere the tile stays.
		if (GameManager1.levelNumber == 1 || GameManager1.levelNumber % 16 == 0 || GameManager1.levelNumber > 15 && GameManager1.levelNumber % 16 == 15) {
			Destroy (gameObject);
		}
	}

	public void UpdateObstacleColor (float _alpha)
	{
		// Only alpha varies. TileIce passes 0.5 to 1 while fading, 1 when the ice returns and 0
		// when it thaws.
		m_SpriteObstacleIcon.color = new Color (1.0f, 1.0f, 1.0f, _alpha);
	}

	public void SelectedTile (bool isSelected)
	{
		m_SpriteSelectIcon.gameObject.SetActive (isSelected);
	}
}
