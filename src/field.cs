/*
 * Stores a Game of Life board as a bool array indexed [row, column] and advances it one generation
 * per Simulate call. Neighbour counts come from a snapshot, so cells updated earlier in a pass do
 * not affect later ones.
 */
namespace Bridera.Life;

public class Field
{
     public bool[,] _cell;
    public Field(int cols, int rows)
    {
        // The first index is the row, so a 40-column, 20-row field is bool[20, 40].
        _cell = new bool[rows, cols];
    }
    private bool[,] _oldState = new bool[0, 0];
    private void NextState()
    {
        _oldState = (bool[,])_cell.Clone();
    }
    private int AliveNeighbours(int xpos, int ypos)
    {
        var sum = 0;
        for (int col = -1; col <= 1; col++)
        {
            for (int row = -1; row <= 1; row++)
            {
                var x = xpos + col;
                var y = ypos + row;
                // Positions off the board count as dead; edges do not wrap.
                if ((x >= 0) && (x < _cell.GetLength(1)))
                    if ((y >= 0) && (y < _cell.GetLength(0)))
                        if (_oldState[y,x] && ((x != xpos) || (y != ypos))) sum++;
            }
        }
        return sum;
    }
    public void Simulate()
    {
        NextState();
        for (int row = 0; row < _cell.GetLength(0); row++)
        {
            for (int col = 0; col < _cell.GetLength(1); col++)
            {
                int count = AliveNeighbours(col, row);
                _cell[row, col] = count == 3 || (_oldState[row, col] && count == 2);
            }
        }
    }
}
