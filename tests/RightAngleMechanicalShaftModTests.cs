/*
 * Checks what the mod registers by building a new ProtosDb for each test and reading the protos
 * back. The tests cover category placement, port counts, the straight upgrade chain, the research
 * unlocks and the inertia params. They also check the failure when the Power category is missing.
 * No state is shared between tests, so they can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mafi;
using Mafi.Base;
using Mafi.Base.Prototypes.Machines.PowerGenerators;
using Mafi.Core.Factory.MechanicalPower;
using Mafi.Core.Mods;
using Mafi.Core.Prototypes;
using Mafi.Core.Research;
using Xunit;

namespace RightAngleMechanicalShaft;

public sealed class RightAngleMechanicalShaftModTests {
    /// <summary>Does the game's part, as the example does: the base protos that the mod looks up, then the mod's registration.</summary>
    private static ProtosDb Register(bool withPowerCategory = true) {
        // Each call gets a new database because Add throws on a duplicate id, so registering twice
        // into one database would fail.
        var db = new ProtosDb();
        // Leaving out Power lets the last test see the lookup fail.
        if (withPowerCategory) {
            db.Add(new ToolbarCategoryProto(Ids.ToolbarCategories.Power, Proto.CreateStr(Ids.ToolbarCategories.Power, "Power", ""), 0, "", screenshotsDir: "", parent: null));
        }
        db.Add(new ResearchNodeProto(Ids.Research.PowerGeneration2, Proto.CreateStr(Ids.Research.PowerGeneration2, "Power generation II", "")));
        new RightAngleMechanicalShaftMod().RegisterPrototypes(new ProtoRegistrator(db));
        return db;
    }

    [Fact]
    public void Toolbar_categories_stand_under_power_and_hold_the_short_and_straight_shafts() {
        var db = Register();

        Assert.Equal(
            new[] { "MechanicalShafts90 90° shafts 50 Power", "MechanicalShaftsStraight Straight shafts 51 Power", "MechanicalShaftsT T shafts 52 Power", "MechanicalShaftsCross Cross shafts 53 Power" },
            db.All<ToolbarCategoryProto>().Where(category => !category.Id.Equals(Ids.ToolbarCategories.Power)).Select(category => $"{category.Id} {category.Strings.Name} {category.Order} {category.Parent}"));
        // Ten shafts are placed; the other ten must have no toolbar entry. Those are the long
        // right-angle, T and cross shafts and the two short east-facing T shafts.
        var placed = new Dictionary<Proto.ID, Proto.ID> {
            [RightAngleMechanicalShaftIds.Machines.ShortRightAngleMechanicalShaft] = RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShafts90,
            [RightAngleMechanicalShaftIds.Machines.StraightShaft1x1] = RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsStraight,
            [RightAngleMechanicalShaftIds.Machines.StraightShaft1x2] = RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsStraight,
            [RightAngleMechanicalShaftIds.Machines.StraightMechanicalShaft] = RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsStraight,
            [RightAngleMechanicalShaftIds.Machines.StraightShaft1x4] = RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsStraight,
            [RightAngleMechanicalShaftIds.Machines.ShortTShaftNInput] = RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsT,
            [RightAngleMechanicalShaftIds.Machines.ShortTShaftWInput] = RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsT,
            [RightAngleMechanicalShaftIds.Machines.ShortTShaftNOutput] = RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsT,
            [RightAngleMechanicalShaftIds.Machines.ShortTShaftWOutput] = RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsT,
            [RightAngleMechanicalShaftIds.Machines.ShortCrossShaft] = RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsCross,
        };
        foreach (var shaft in db.All<FlyWheelEntityProto>()) {
            var categories = shaft.Graphics.ToolbarCategories.Select(entry => entry.Category.Id);
            // Proto.ID is a struct, so dictionary lookup and Assert.Equal compare it field by
            // field, which means by its Value string.
            Assert.Equal(placed.TryGetValue(shaft.Id, out var categoryId) ? new[] { categoryId } : new Proto.ID[0], categories);
        }
    }

    [Fact]
    public void Twenty_shafts_have_the_ports_of_their_kind() {
        var shafts = Register().All<FlyWheelEntityProto>().ToList();

        Assert.Equal(20, shafts.Count);
        foreach (var shaft in shafts) {
            // "Cross" is checked first. "TShaft" also matches the short T ids. Any other id
            // expects two ports.
            var expectedPorts = shaft.Id.Value.Contains("Cross") ? "PQRS" : shaft.Id.Value.Contains("TShaft") ? "PQR" : "PQ";
            // The ports are sorted, so their order in the layout rows doesn't matter: ports read
            // as R, P, Q give "PQR".
            Assert.Equal(expectedPorts, string.Concat(shaft.Layout.Ports.OrderBy(port => port)));
        }
    }

    [Fact]
    public void Straight_shafts_upgrade_from_1x1_to_1x4() {
        var db = Register();

        var tiers = new List<Proto.ID>();
        // Follows NextTier from the 1x1 shaft until a tier has none, collecting each id on the
        // way.
        for (var shaft = db.GetOrThrow<FlyWheelEntityProto>(RightAngleMechanicalShaftIds.Machines.StraightShaft1x1); shaft != null; shaft = shaft.Upgrade.NextTier) {
            tiers.Add(shaft.Id);
        }
        Assert.Equal(new[] { RightAngleMechanicalShaftIds.Machines.StraightShaft1x1, RightAngleMechanicalShaftIds.Machines.StraightShaft1x2, RightAngleMechanicalShaftIds.Machines.StraightMechanicalShaft, RightAngleMechanicalShaftIds.Machines.StraightShaft1x4 }, tiers);
    }

    [Fact]
    public void Power_generation_2_unlocks_the_ten_short_and_straight_shafts() {
        var unlocks = Register().GetOrThrow<ResearchNodeProto>(Ids.Research.PowerGeneration2).Unlocks;

        var expected = new[] {
            RightAngleMechanicalShaftIds.Machines.ShortRightAngleMechanicalShaft, RightAngleMechanicalShaftIds.Machines.ShortTShaftNInput, RightAngleMechanicalShaftIds.Machines.ShortTShaftWInput,
            RightAngleMechanicalShaftIds.Machines.ShortTShaftNOutput, RightAngleMechanicalShaftIds.Machines.ShortTShaftWOutput, RightAngleMechanicalShaftIds.Machines.ShortCrossShaft,
            RightAngleMechanicalShaftIds.Machines.StraightShaft1x1, RightAngleMechanicalShaftIds.Machines.StraightShaft1x2, RightAngleMechanicalShaftIds.Machines.StraightMechanicalShaft,
            RightAngleMechanicalShaftIds.Machines.StraightShaft1x4,
        };
        // Both sides are sorted by id string, so the order of the unlock calls doesn't matter, but
        // a duplicate unlock still changes the count and fails.
        Assert.Equal(expected.Select(id => id.Value).OrderBy(id => id), unlocks.Select(proto => proto.Id.Value).OrderBy(id => id));
    }

    [Fact]
    public void All_shafts_but_the_east_facing_t_variants_carry_shaft_inertia() {
        foreach (var shaft in Register().All<FlyWheelEntityProto>()) {
            var inertia = shaft.Params.OfType<ShaftInertiaProtoParam>().ToList();
            // "TShaftE" matches both the long and the short east-facing variants, four shafts in
            // all.
            if (shaft.Id.Value.Contains("TShaftE")) {
                Assert.Empty(inertia);
            }
            else {
                var param = Assert.Single(inertia);
                // MechPower and Duration are structs, so the checks compare their single int
                // fields: 1 MW and 1 s.
                Assert.Equal(1.MwMech(), param.Inertia);
                Assert.Equal(1.Seconds(), param.Duration);
            }
        }
    }

    [Fact]
    public void Registering_without_the_power_category_throws_naming_it() {
        // The message must contain the id in quotes, as GetOrThrow formats it: "No proto 'Power'
        // of type …".
        var exception = Assert.Throws<InvalidOperationException>(() => Register(withPowerCategory: false));

        Assert.Contains("'Power'", exception.Message);
    }
}
