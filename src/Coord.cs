/// <summary>
/// One node of a join line. dir is -1 on the two tiles and the direction of travel on each cell
/// between them: 0 up, 1 right, 2 down, 3 left.
/// </summary>
public class Coord
{
	public int row;
	public int col;
	public int dir;

	public Coord (int _row, int _col, int _dir)
	{
		row = _row;
		col = _col;
		dir = _dir;
	}
}
