using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using Xunit;

namespace Bridera.Life.Tests;

public class LifeTests
{
    // Board rows as strings, '#' alive; steps them once through Field.Simulate.
    private static string[] Step(params string[] board)
    {
        var field = new Field(board[0].Length, board.Length);
        for (int row = 0; row < board.Length; row++)
            for (int col = 0; col < board[0].Length; col++)
                field._cell[row, col] = board[row][col] == '#';
        field.Simulate();
        var next = new string[board.Length];
        for (int row = 0; row < board.Length; row++)
            for (int col = 0; col < board[0].Length; col++)
                next[row] += field._cell[row, col] ? '#' : '.';
        return next;
    }

    [Fact]
    public void SimulateBirthsOnThreeKeepsTwoOrThreeAndKillsTheRest()
    {
        // Blinker: the middle keeps 2, the ends have 1 and die, above and below have 3 and are born.
        Assert.Equal(new[] { ".....", "..#..", "..#..", "..#..", "....." },
            Step(".....", ".....", ".###.", ".....", "....."));
        // Plus: the centre has 4 and dies, the arms keep 3, the corners are born on 3.
        Assert.Equal(new[] { ".....", ".###.", ".#.#.", ".###.", "....." },
            Step(".....", "..#..", ".###.", "..#..", "....."));
    }

    [Fact]
    public void SimulateCountsCellsBeyondTheEdgeAsDead()
    {
        // With wrapping the bottom row would see the top row and a cell would be born there.
        Assert.Equal(new[] { ".#..", ".#..", "....", "...." },
            Step("###.", "....", "....", "...."));
    }

    [Fact]
    public void LifeDocumentReadsAndWritesItsSnakeCaseKeysAndKeepsDefaults()
    {
        var file = JsonNode.Parse("""
            {"population_history":[1,2],"generation_zero_grid":[[1,0]],"native_cols":4,"native_rows":5,
             "live_cells":[[0,1]],"generation_zero_cells":[[2,3]],"v2_compatible":false}
            """)!.AsObject();
        var doc = JsonSerializer.Deserialize<LifeDocument>(file.ToJsonString())!;
        Assert.Equal(new[] { 2, 3 }, doc.InitialCells[0]);
        Assert.False(doc.V2Compatible);
        Assert.Equal(3, doc.Version);
        Assert.Empty(doc.Grid);
        Assert.True(doc.Wrap);

        var written = JsonNode.Parse(JsonSerializer.Serialize(doc))!.AsObject();
        foreach (var (key, value) in file)
            Assert.Equal(value!.ToJsonString(), written[key]?.ToJsonString());
    }

    [Fact]
    public void SnapshotHoldsEachOutsideCellOnceAndKeepsThemInACopy()
    {
        var snapshot = new Snapshot(new byte[4], 7, "board",
            Outside: new HashSet<Cell> { new(1, 2), new(1, 2), new(2, 1) });
        var copy = snapshot with { Generation = 8 };

        Assert.Equal(2, copy.Outside!.Count);
        Assert.Contains(new Cell(1, 2), copy.Outside);
    }
}
