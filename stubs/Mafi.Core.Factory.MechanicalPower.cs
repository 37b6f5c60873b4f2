// Stand-in for Captain of Industry's API (the game is not rebuilt): only what src/ calls.

using Mafi.Core.Prototypes;

namespace Mafi.Core.Factory.MechanicalPower;

public sealed class ShaftInertiaProtoParam : IProtoParam {
    public readonly MechPower Inertia;
    public readonly Duration Duration;

    public ShaftInertiaProtoParam(MechPower inertia, Duration duration) {
        Inertia = inertia;
        Duration = duration;
    }
}
