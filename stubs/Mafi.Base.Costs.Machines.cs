// Stand-in for Captain of Industry's API (the game is not rebuilt): only what src/ calls.

using System;
using System.Collections.Generic;
using System.Linq;
using Mafi.Core.Mods;

namespace Mafi.Base.Costs.Machines;

public sealed class EntityCosts {
    public readonly IReadOnlyDictionary<string, int> ProductCounts;
    public readonly int Maintenance;

    public EntityCosts(IReadOnlyDictionary<string, int> productCounts, int maintenance) {
        ProductCounts = productCounts;
        Maintenance = maintenance;
    }

    /// <summary>The stand-in has no product protos to map the product names to: the costs stay as they are.</summary>
    public EntityCosts MapToEntityCosts(ProtoRegistrator registrator) => this;

    public override string ToString() => string.Join(", ", ProductCounts.Select(pair => pair.Value + " " + pair.Key)) + ", maintenance " + Maintenance;
}

public static class Flywheel {
    /// <summary>The stand-in's own figures, not the game's.</summary>
    private static readonly EntityCosts BaseCosts = new EntityCosts(new Dictionary<string, int> { ["ConstructionParts"] = 40, ["Iron"] = 20 }, 6);

    public static EntityCosts DivRoundedProductCountsAndMaintenance(int divisor) {
        return new EntityCosts(
            BaseCosts.ProductCounts.ToDictionary(pair => pair.Key, pair => DivRounded(pair.Value, divisor)),
            DivRounded(BaseCosts.Maintenance, divisor));
    }

    private static int DivRounded(int value, int divisor) => (int)Math.Round((double)value / divisor, MidpointRounding.AwayFromZero);
}
