// Stand-in for Captain of Industry's API (the game is not rebuilt): only what src/ calls.

using Mafi.Core.Prototypes;

namespace Mafi.Base;

/// <summary>The base game's ids that the mod looks up.</summary>
public static class Ids {
    public static class ToolbarCategories {
        public static readonly Proto.ID Power = new Proto.ID("Power");
    }

    public static class Research {
        public static readonly Proto.ID PowerGeneration2 = new Proto.ID("PowerGeneration2");
    }
}
