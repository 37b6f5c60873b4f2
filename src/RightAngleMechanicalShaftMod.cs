/*
 * Entry point of the mod: registration passes the registrator to a fresh
 * RightAngleMechanicalShaftData, which registers the protos.
 */
using Mafi.Core.Mods;

namespace RightAngleMechanicalShaft;

public sealed class RightAngleMechanicalShaftMod : DataOnlyMod {
    public override string Name => "RightAngleMechanicalShaft";

    public override int Version => 1;

    public override void RegisterPrototypes(ProtoRegistrator registrator) {
        registrator.RegisterData<RightAngleMechanicalShaftData>();
    }
}
