/*
 * Holds a saved Game of Life canvas as a plain settable model for System.Text.Json: grids, live
 * cells, population history, rules and display settings. Initializers supply defaults that remain
 * when input omits a property.
 */
using System;
using System.Collections.Generic;

namespace Bridera.Life
{
    public sealed class LifeDocument
    {
        public int Version { get; set; } = 3;
        public string App { get; set; } = "Conway’s Game of Life Lab";
        /// <summary>
        /// Defaults to an empty array rather than null, so a document that never sets it has zero
        /// rows.
        /// </summary>
        public int[][] Grid { get; set; } = Array.Empty<int[]>();
        public bool Wrap { get; set; } = true;
        public double Speed { get; set; } = 2;
        public string Name { get; set; } = "Imported canvas";
        /// <summary>
        /// JsonPropertyName fixes these snake_case names regardless of the serializer's naming
        /// policy.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("population_history")]
        public int[] PopulationHistory { get; set; }
        public int Rows { get; set; }
        public int Cols { get; set; }
        [System.Text.Json.Serialization.JsonPropertyName("generation_zero_grid")]
        public int[][] GenerationZeroGrid { get; set; }
        public long Generation { get; set; }
        /// <summary>
        /// Nullable, so an absent value stays distinguishable from an explicit false or zero.
        /// </summary>
        public bool? Borders { get; set; }
        [System.Text.Json.Serialization.JsonPropertyName("native_cols")]
        public int? NativeCols { get; set; }
        [System.Text.Json.Serialization.JsonPropertyName("native_rows")]
        public int? NativeRows { get; set; }
        [System.Text.Json.Serialization.JsonPropertyName("live_cells")]
        public int[][] LiveCells { get; set; }
        [System.Text.Json.Serialization.JsonPropertyName("generation_zero_cells")]
        public int[][] InitialCells { get; set; }
        public Dictionary<string, int> Rules { get; set; }
        [System.Text.Json.Serialization.JsonPropertyName("v2_compatible")]
        public bool V2Compatible { get; set; } = true;
    }
} // namespace
