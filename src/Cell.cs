namespace Bridera.Life
{
	/// <summary>One board position, column first as in Field.</summary>
	public record Cell(int X, int Y);
}
