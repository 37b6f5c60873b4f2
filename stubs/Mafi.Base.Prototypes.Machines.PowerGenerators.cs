// Stand-in for Captain of Industry's API (the game is not rebuilt): only what src/ calls.

using Mafi.Base.Costs.Machines;
using Mafi.Collections.ImmutableCollections;
using Mafi.Core.Entities.Animations;
using Mafi.Core.Entities.Static.Layout;
using Mafi.Core.Prototypes;

namespace Mafi.Base.Prototypes.Machines.PowerGenerators;

public sealed class FlyWheelEntityProto : Proto {
    public readonly EntityLayout Layout;
    public readonly EntityCosts Costs;
    public readonly ImmutableArray<AnimationParams> Animations;
    public readonly Gfx Graphics;
    public readonly UpgradeData Upgrade = new UpgradeData();

    public FlyWheelEntityProto(ID id, Str strings, EntityLayout layout, EntityCosts costs, ImmutableArray<AnimationParams> animations, Gfx graphics) : base(id, strings) {
        Layout = layout;
        Costs = costs;
        Animations = animations;
        Graphics = graphics;
    }

    public sealed class Gfx {
        public readonly string PrefabPath;
        public readonly ImmutableArray<ToolbarEntryData> ToolbarCategories;
        public readonly string IconPath;

        public Gfx(string prefabPath, ImmutableArray<ToolbarEntryData> toolbarCategories, string icon) {
            PrefabPath = prefabPath;
            ToolbarCategories = toolbarCategories;
            IconPath = icon;
        }
    }

    public sealed class UpgradeData {
        public FlyWheelEntityProto NextTier { get; private set; }

        public void SetNextTier(FlyWheelEntityProto nextTier) {
            NextTier = nextTier;
        }
    }
}
