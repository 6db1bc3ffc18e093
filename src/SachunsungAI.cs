using System.Collections.Generic;

/// <summary>
/// The rule of the game: two tiles join when a line of straight runs with at most two turns leads
/// from one to the other through movable cells only.
/// </summary>
public class SachunsungAI
{
	const int kMAX_TURN = 2;

	// Directions of travel: 0 up, 1 right, 2 down, 3 left.
	static readonly int[] k_arrDirRow = { -1, 0, 1, 0 };
	static readonly int[] k_arrDirCol = { 0, 1, 0, -1 };

	static SachunsungAI s_Instance;

	bool[,] m_arrMoveAble;
	int m_nRow;
	int m_nCol;

	public static SachunsungAI GetInstance ()
	{
		if (s_Instance == null)
			s_Instance = new SachunsungAI ();
		return s_Instance;
	}

	public void InitMapSize (int _row, int _col)
	{
		m_nRow = _row;
		m_nCol = _col;
		m_arrMoveAble = new bool[_row, _col];
	}

	public void SetMoveAble (int _row, int _col, bool _moveAble)
	{
		m_arrMoveAble [_row, _col] = _moveAble;
	}

	public bool GetMovable (int _row, int _col)
	{
		return m_arrMoveAble [_row, _col];
	}

	/// <summary>
	/// Searches run by run: the cells that the first straight run reaches, then those that a
	/// second run from them reaches, and so on, so the first line that meets the second tile has
	/// the fewest turns. Gives the line from the first tile to the second, or null.
	/// </summary>
	public List<Coord> FindPath (int _row1, int _col1, int _row2, int _col2)
	{
		// For each reached cell, the cell its run started from; -1 where no run reached it yet.
		int[,] arrFrom = new int[m_nRow, m_nCol];
		for (int r = 0; r < m_nRow; ++r)
			for (int c = 0; c < m_nCol; ++c)
				arrFrom [r, c] = -1;

		int nStart = _row1 * m_nCol + _col1;
		arrFrom [_row1, _col1] = nStart;
		List<int> front = new List<int> { nStart };
		for (int nRun = 0; nRun <= kMAX_TURN; ++nRun) {
			List<int> next = new List<int> ();
			foreach (int nCell in front)
				for (int d = 0; d < 4; ++d) {
					int r = nCell / m_nCol + k_arrDirRow [d];
					int c = nCell % m_nCol + k_arrDirCol [d];
					for (; r >= 0 && r < m_nRow && c >= 0 && c < m_nCol; r += k_arrDirRow [d], c += k_arrDirCol [d]) {
						if (r == _row2 && c == _col2)
							return MakePath (arrFrom, nCell, r * m_nCol + c);
						if (!m_arrMoveAble [r, c])
							break;
						if (arrFrom [r, c] != -1)
							continue;
						arrFrom [r, c] = nCell;
						next.Add (r * m_nCol + c);
					}
				}
			front = next;
		}
		return null;
	}

	/// <summary>
	/// Walks back from the second tile through the corners to the first, then lays the cells of
	/// each run between them.
	/// </summary>
	List<Coord> MakePath (int[,] _arrFrom, int _nCorner, int _nEnd)
	{
		List<int> corners = new List<int> { _nEnd };
		for (int nCell = _nCorner; ; nCell = _arrFrom [nCell / m_nCol, nCell % m_nCol]) {
			corners.Insert (0, nCell);
			if (_arrFrom [nCell / m_nCol, nCell % m_nCol] == nCell)
				break;
		}

		List<Coord> path = new List<Coord> ();
		path.Add (new Coord (corners [0] / m_nCol, corners [0] % m_nCol, -1));
		for (int a = 1; a < corners.Count; ++a) {
			int r = corners [a - 1] / m_nCol;
			int c = corners [a - 1] % m_nCol;
			int rEnd = corners [a] / m_nCol;
			int cEnd = corners [a] % m_nCol;
			int d = (rEnd < r) ? 0 : (cEnd > c) ? 1 : (rEnd > r) ? 2 : 3;
			while (r != rEnd || c != cEnd) {
				r += k_arrDirRow [d];
				c += k_arrDirCol [d];
				path.Add (new Coord (r, c, (a == corners.Count - 1 && r == rEnd && c == cEnd) ? -1 : d));
			}
		}
		return path;
	}
}
