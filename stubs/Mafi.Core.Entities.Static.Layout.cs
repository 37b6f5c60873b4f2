// Stand-in for Captain of Industry's API (the game is not rebuilt): only what src/ calls.

using System;
using System.Collections.Generic;
using System.Linq;
using Mafi.Collections.ImmutableCollections;

namespace Mafi.Core.Entities.Static.Layout;

public sealed class EntityLayoutParams {
}

public sealed class EntityLayout {
    public readonly ImmutableArray<string> Rows;
    public readonly ImmutableArray<char> Ports;

    public EntityLayout(ImmutableArray<string> rows, ImmutableArray<char> ports) {
        Rows = rows;
        Ports = ports;
    }
}

public sealed class EntityLayoutParser {
    /// <summary>Reads a port as the capital letter beside a '|', as in "P|>" or "^|Q".</summary>
    public EntityLayout ParseLayoutOrThrow(EntityLayoutParams layoutParams, params string[] rows) {
        if (rows.Length == 0) {
            throw new ArgumentException("A layout needs at least one row.");
        }
        if (rows.Any(row => row.Length != rows[0].Length)) {
            throw new ArgumentException("All rows of a layout must be of the same length.");
        }
        var ports = new List<char>();
        foreach (var row in rows) {
            for (int i = row.IndexOf('|'); i >= 0; i = row.IndexOf('|', i + 1)) {
                if (i > 0 && char.IsUpper(row[i - 1])) {
                    ports.Add(row[i - 1]);
                }
                else if (i + 1 < row.Length && char.IsUpper(row[i + 1])) {
                    ports.Add(row[i + 1]);
                }
            }
        }
        if (ports.Count == 0) {
            throw new ArgumentException("A layout needs at least one port.");
        }
        return new EntityLayout(ImmutableArray.Create(rows), ImmutableArray.Create(ports.ToArray()));
    }
}
