using System.Collections.Generic;

namespace Bridera.Life
{
	/// <summary>In-memory copy of board data.</summary>
	public record Snapshot(
		byte[] Cells,
		long Generation,
		string Name,
		byte[]? Initial = null,
		HashSet<Cell>? Outside = null,
		HashSet<Cell>? InitialOutside = null,
		int Cols = 160,
		int Rows = 100,
		bool Borders = false,
		int Low = 2,
		int High = 3,
		int Birth = 3,
		int[]? PopulationHistory = null);
}
