/// <summary>
/// One cell of a map as GameData reads it. TileInfo.Init copies it onto a tile object.
/// </summary>
public class Tile
{
	public int m_nNo;
	public int m_nRow;
	public int m_nCol;
	public int m_nType;
	public bool m_bRemovable;
}
