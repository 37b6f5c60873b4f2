/*
 * Registers the mod's mechanical shaft pieces in the game's prototype database. It adds four
 * toolbar categories under the base Power category, parses a text layout for each shape, and adds
 * twenty FlyWheelEntityProto entries covering right-angle, straight, T and cross shafts.
 * Everything runs inside one RegisterData call, and the order matters: categories are added before
 * any shaft looks up its toolbar entry, and every shaft proto exists before it is chained into
 * upgrade tiers, handed to a research node or given its inertia parameter. Each shaft reuses the
 * base Flywheel costs, reduced by a per-piece divisor, and loops a Spin animation.
 */
using Mafi;
using Mafi.Base;
using Mafi.Base.Costs.Machines;
using Mafi.Base.Prototypes.Machines.PowerGenerators;
using Mafi.Collections.ImmutableCollections;
using Mafi.Core.Entities.Animations;
using Mafi.Core.Entities.Static.Layout;
using Mafi.Core.Factory.MechanicalPower;
using Mafi.Core.Mods;
using Mafi.Core.Prototypes;
using Mafi.Core.Research;

namespace RightAngleMechanicalShaft;

/// <summary>
/// Has no fields; all of its work happens in RegisterData, which receives the ProtoRegistrator and
/// writes straight into its PrototypesDb and research nodes.
/// </summary>
internal sealed class RightAngleMechanicalShaftData : IModData {
    /// <summary>
    /// Several lookups here use GetOrThrow on base-game ids (the Power toolbar category and the
    /// PowerGeneration2 research node), so registration fails with an exception if those prototypes
    /// are not already in the database when this runs.
    /// </summary>
    public void RegisterData(ProtoRegistrator registrator) {
        // Each category takes its id, a display name and description, a number, a menu icon and no
        // screenshots directory, and is parented to the base Power category; the four categories
        // get 50, 51, 52 and 53 in the order they are added.
        registrator.PrototypesDb.Add(new ToolbarCategoryProto(
            RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShafts90,
            Proto.CreateStr(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShafts90, "90° shafts", "Right-angle mechanical shaft connectors."),
            50,
            "Assets/RightAngleMechanicalShaft/icons/Shaft_Menu_90.png",
            screenshotsDir: "",
            parent: registrator.PrototypesDb.GetOrThrow<ToolbarCategoryProto>(Ids.ToolbarCategories.Power)));

        // The straight category is what the 1x1, 1x2, 1x3 and 1x4 pieces below pass to
        // GetCategoryToArray, so it has to be in the database before those protos are built.
        registrator.PrototypesDb.Add(new ToolbarCategoryProto(
            RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsStraight,
            Proto.CreateStr(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsStraight, "Straight shafts", "Straight mechanical shaft extensions."),
            51,
            "Assets/RightAngleMechanicalShaft/icons/Shaft_Menu_Straight.png",
            screenshotsDir: "",
            parent: registrator.PrototypesDb.GetOrThrow<ToolbarCategoryProto>(Ids.ToolbarCategories.Power)));

        // Only the north and west short T variants below point at this category.
        registrator.PrototypesDb.Add(new ToolbarCategoryProto(
            RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsT,
            Proto.CreateStr(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsT, "T shafts", "Mechanical shaft T junction variants."),
            52,
            "Assets/RightAngleMechanicalShaft/icons/Shaft_Menu_T.png",
            screenshotsDir: "",
            parent: registrator.PrototypesDb.GetOrThrow<ToolbarCategoryProto>(Ids.ToolbarCategories.Power)));

        // Only the short cross shaft points at this category; the full-size cross gets no toolbar
        // entry.
        registrator.PrototypesDb.Add(new ToolbarCategoryProto(
            RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsCross,
            Proto.CreateStr(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsCross, "Cross shafts", "Four-way mechanical shaft junctions."),
            53,
            "Assets/RightAngleMechanicalShaft/icons/Shaft_Menu_Cross.png",
            screenshotsDir: "",
            parent: registrator.PrototypesDb.GetOrThrow<ToolbarCategoryProto>(Ids.ToolbarCategories.Power)));

        // Each layout cell is three characters wide, and the spaces are padding that keep columns
        // aligned. Here the bottom row holds port P and two tiles, the middle row has one tile
        // under the third column, and port Q sits above that column. The result is an L of three
        // tiles with P entering from the west, going by the arrow, and Q leaving northward.
        var rightAngleLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "      ^|Q",
            "      [1]",
            "P|>[1][1]");

        // One-tile corner: port P sits above the tile with its arrow pointing down into it, and
        // port Q sits to its west pointing away. Across this file, an arrow pointing toward the
        // tiles marks the side the display text calls the input.
        var shortRightAngleLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "   P|v",
            "Q|<[1]");

        // The full-size right-angle shaft is passed an empty toolbar category list, unlike the
        // short one below. Its costs are the base Flywheel costs run through
        // DivRoundedProductCountsAndMaintenance with 3 and then mapped to entity costs for this
        // registrator.
        var rightAngleShaft = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.RightAngleMechanicalShaft,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.RightAngleMechanicalShaft, "Right-angle mechanical shaft", "90° mechanical shaft coupler."),
            rightAngleLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(3).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/right_angle_mechanical_shaft_10tooth.prefab",
                toolbarCategories: ImmutableArray<ToolbarEntryData>.Empty,
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft90.png")),
            false);

        // Same divisor and Spin animation as the full-size corner. This is the only right-angle
        // piece that gets an entry, in the 90° category.
        var shortRightAngleShaft = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.ShortRightAngleMechanicalShaft,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.ShortRightAngleMechanicalShaft, "Short 90° mechanical shaft", "Compact right-angle mechanical shaft connector."),
            shortRightAngleLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(3).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/Shaft_90_Short.prefab",
                toolbarCategories: registrator.GetCategoryToArray(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShafts90),
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_90_Short.png")),
            false);

        // Straight layouts are a single row: port P, then N one-height tiles, then port Q, with
        // both arrows pointing east. This one has three tiles. The three below differ only in tile
        // count, so P and Q always stay at opposite ends.
        var straightShort3Layout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "P|>[1][1][1]>|Q");

        // One tile between the two ports.
        var straightShort1Layout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "P|>[1]>|Q");

        // Two tiles between the two ports.
        var straightShort2Layout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "P|>[1][1]>|Q");

        // Four tiles between the two ports. This is the longest straight piece and the last tier
        // of the upgrade chain.
        var straightMediumLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "P|>[1][1][1][1]>|Q");

        // The cost divisors for the straight pieces are 5, 4, 3 and 2 for one, two, three and four
        // tiles. Going by the method name, a larger divisor leaves a smaller share of the Flywheel
        // cost, so the longer pieces cost more.
        var straightShort3 = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.StraightMechanicalShaft,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.StraightMechanicalShaft, "1x3 mechanical shaft", "3-tile straight mechanical shaft connector."),
            straightShort3Layout,
            Flywheel.DivRoundedProductCountsAndMaintenance(3).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/straight_mechanical_shaft.prefab",
                toolbarCategories: registrator.GetCategoryToArray(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsStraight),
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_Straight_1x3.png")),
            false);

        // The divisor is 5, the largest in this file, applied to the smallest piece.
        var straightShort1 = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.StraightShaft1x1,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.StraightShaft1x1, "1x1 mechanical shaft", "1-tile straight mechanical shaft connector."),
            straightShort1Layout,
            Flywheel.DivRoundedProductCountsAndMaintenance(5).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/Shaft_Straight_1x1.prefab",
                toolbarCategories: registrator.GetCategoryToArray(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsStraight),
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_Straight_1x1.png")),
            false);

        // The divisor is 4. This piece sits between 1x1 and 1x3 in the upgrade chain.
        var straightShort2 = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.StraightShaft1x2,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.StraightShaft1x2, "1x2 mechanical shaft", "2-tile straight mechanical shaft connector."),
            straightShort2Layout,
            Flywheel.DivRoundedProductCountsAndMaintenance(4).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/Shaft_Straight_1x2.prefab",
                toolbarCategories: registrator.GetCategoryToArray(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsStraight),
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_Straight_1x2.png")),
            false);

        // The divisor is 2, the same as the full-size T and cross pieces.
        var straightMedium = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.StraightShaft1x4,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.StraightShaft1x4, "1x4 mechanical shaft", "4-tile straight mechanical shaft connector."),
            straightMediumLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(2).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/Shaft_Straight_1x4.prefab",
                toolbarCategories: registrator.GetCategoryToArray(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsStraight),
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_Straight_1x4.png")),
            false);

        // Chains the straight pieces by length: 1x1 leads to 1x2, 1x2 to 1x3, and 1x3 to 1x4. 1x4
        // gets no next tier and ends the chain.
        straightShort1.Upgrade.SetNextTier(straightShort2);
        straightShort2.Upgrade.SetNextTier(straightShort3);
        straightShort3.Upgrade.SetNextTier(straightMedium);

        // The full-size T layouts share one shape: a bottom row of port, three tiles and port,
        // plus a one-tile stem over the middle tile with a port above it. The six variants change
        // only port names and arrow directions. For north input, P above points down into the
        // stem, while Q in the west and R in the east point outward.
        var tShaftNInputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "      P|v      ",
            "      [1]      ",
            "Q|<[1][1][1]>|R");

        // West input: P in the west points east into the row, while Q above and R in the east
        // point outward.
        var tShaftWInputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "      ^|Q      ",
            "      [1]      ",
            "P|>[1][1][1]>|R");

        // East input: R in the east points west into the row, while P in the west and Q above
        // point outward.
        var tShaftEInputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "      ^|Q      ",
            "      [1]      ",
            "P|<[1][1][1]<|R");

        // North output: Q in the west and R in the east both point into the row, and P above
        // points outward.
        var tShaftNOutputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "      ^|P      ",
            "      [1]      ",
            "Q|>[1][1][1]<|R");

        // West output: P above points down into the stem and R in the east points west into the
        // row, so Q in the west is the one port pointing outward.
        var tShaftWOutputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "      P|v      ",
            "      [1]      ",
            "Q|<[1][1][1]<|R");

        // East output: P above points down and Q in the west points east into the row, so R in the
        // east is the one port pointing outward.
        var tShaftEOutputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "      P|v      ",
            "      [1]      ",
            "Q|>[1][1][1]>|R");

        // Short T layouts drop the stem and the outer tiles: one tile in the lower row with ports
        // west and east of it and one port directly above. Arrow directions follow the same
        // pattern as the full-size variant of the same name.
        var shortTShaftNInputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "   P|v   ",
            "Q|<[1]>|R");

        // The port above and the east port point outward, and P in the west points in.
        var shortTShaftWInputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "   ^|Q   ",
            "P|>[1]>|R");

        // The arrows run westward, so R in the east feeds in, and P in the west and Q above lead
        // out.
        var shortTShaftEInputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "   ^|Q   ",
            "P|<[1]<|R");

        // Both side ports point into the tile, and the port above points out.
        var shortTShaftNOutputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "   ^|P   ",
            "Q|>[1]<|R");

        // P above and R in the east point in, and Q in the west points out.
        var shortTShaftWOutputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "   P|v   ",
            "Q|<[1]<|R");

        // P above and Q in the west point in, and R in the east points out.
        var shortTShaftEOutputLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "   P|v   ",
            "Q|>[1]>|R");

        // Plus shape, five rows tall: a horizontal row of port, three tiles and port, crossed by a
        // vertical run of one tile above and one below the middle tile, each ending in a port. P
        // in the west points in, and Q, R and S point away from the tiles.
        var crossPlusLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "      ^|R      ",
            "      [1]      ",
            "P|>[1][1][1]>|Q",
            "      [1]      ",
            "      v|S      ");

        // Compact cross: a single tile with a port on each side. P above points down into it, S
        // below points down away from it, and Q and R point out to the west and east.
        var crossShortLayout = registrator.LayoutParser.ParseLayoutOrThrow(new EntityLayoutParams(),
            "      P|v      ",
            "   Q|<[1]>|R   ",
            "      S|v      ");

        // All six full-size T variants are given empty toolbar category lists; only short T pieces
        // reference the T category.
        var tShaftNInput = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.TShaftNInput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.TShaftNInput, "T shaft - north input", "Mechanical shaft T junction with north input and east/west outputs."),
            tShaftNInputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(2).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/T_Shaft_N_Input.prefab",
                toolbarCategories: ImmutableArray<ToolbarEntryData>.Empty,
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_ShaftT_N_Input.png")),
            false);

        // Divisor 3, like the other short junctions. The four short T variants in this file all
        // share this icon file, so only the prefab and layout tell them apart.
        var shortTShaftNInput = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.ShortTShaftNInput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.ShortTShaftNInput, "Short T shaft - north input", "Compact mechanical shaft T junction with north input and west/east outputs."),
            shortTShaftNInputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(3).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/Short_T_Shaft_N_Input.prefab",
                toolbarCategories: registrator.GetCategoryToArray(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsT),
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_T_Short.png")),
            false);

        // Kept in a variable so it can receive the inertia parameter at the end of RegisterData.
        var tShaftWInput = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.TShaftWInput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.TShaftWInput, "T shaft - west input", "Mechanical shaft T junction with west input and north/east outputs."),
            tShaftWInputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(2).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/T_Shaft_W_Input.prefab",
                toolbarCategories: ImmutableArray<ToolbarEntryData>.Empty,
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_ShaftT_W_Input.png")),
            false);

        // One of the two short T variants unlocked by the research node further down.
        var shortTShaftWInput = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.ShortTShaftWInput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.ShortTShaftWInput, "Short T shaft - west input", "Compact mechanical shaft T junction with west input and north/east outputs."),
            shortTShaftWInputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(3).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/Short_T_Shaft_W_Input.prefab",
                toolbarCategories: registrator.GetCategoryToArray(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsT),
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_T_Short.png")),
            false);

        // Added without keeping a reference, so nothing later in RegisterData touches this proto:
        // no research unlock and no inertia parameter.
        registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.TShaftEInput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.TShaftEInput, "T shaft - east input", "Mechanical shaft T junction with east input and north/west outputs."),
            tShaftEInputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(2).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/T_Shaft_E_Input.prefab",
                toolbarCategories: ImmutableArray<ToolbarEntryData>.Empty,
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_ShaftT_E_Input.png")),
            false);

        // Also added without a reference. Unlike the north and west short variants it gets an
        // empty toolbar category list, and it is not passed to the research node or to
        // SetSmallShaftInertia.
        registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.ShortTShaftEInput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.ShortTShaftEInput, "Short T shaft - east input", "Compact mechanical shaft T junction with east input and north/west outputs."),
            shortTShaftEInputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(3).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/Short_T_Shaft_E_Input.prefab",
                toolbarCategories: ImmutableArray<ToolbarEntryData>.Empty,
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_T_Short.png")),
            false);

        // Held in a variable only for the inertia call below; it is not added to the research
        // node.
        var tShaftNOutput = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.TShaftNOutput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.TShaftNOutput, "T shaft - north output", "Mechanical shaft T junction with west/east inputs and north output."),
            tShaftNOutputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(2).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/T_Shaft_N_Output.prefab",
                toolbarCategories: ImmutableArray<ToolbarEntryData>.Empty,
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_ShaftT_N_Output.png")),
            false);

        // Gets a T category entry and is unlocked by PowerGeneration2 below.
        var shortTShaftNOutput = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.ShortTShaftNOutput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.ShortTShaftNOutput, "Short T shaft - north output", "Compact mechanical shaft T junction with west/east inputs and north output."),
            shortTShaftNOutputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(3).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/Short_T_Shaft_N_Output.prefab",
                toolbarCategories: registrator.GetCategoryToArray(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsT),
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_T_Short.png")),
            false);

        // Held in a variable only for the inertia call below.
        var tShaftWOutput = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.TShaftWOutput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.TShaftWOutput, "T shaft - west output", "Mechanical shaft T junction with north/east inputs and west output."),
            tShaftWOutputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(2).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/T_Shaft_W_Output.prefab",
                toolbarCategories: ImmutableArray<ToolbarEntryData>.Empty,
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_ShaftT_W_Output.png")),
            false);

        // Gets a T category entry and is unlocked by PowerGeneration2 below.
        var shortTShaftWOutput = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.ShortTShaftWOutput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.ShortTShaftWOutput, "Short T shaft - west output", "Compact mechanical shaft T junction with north/east inputs and west output."),
            shortTShaftWOutputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(3).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/Short_T_Shaft_W_Output.prefab",
                toolbarCategories: registrator.GetCategoryToArray(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsT),
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_T_Short.png")),
            false);

        // Added without a reference, like the east-input piece, so no later step in this method
        // reaches it.
        registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.TShaftEOutput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.TShaftEOutput, "T shaft - east output", "Mechanical shaft T junction with north/west inputs and east output."),
            tShaftEOutputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(2).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/T_Shaft_E_Output.prefab",
                toolbarCategories: ImmutableArray<ToolbarEntryData>.Empty,
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_ShaftT_E_Output.png")),
            false);

        // Added without a reference and with an empty toolbar category list.
        registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.ShortTShaftEOutput,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.ShortTShaftEOutput, "Short T shaft - east output", "Compact mechanical shaft T junction with north/west inputs and east output."),
            shortTShaftEOutputLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(3).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/Short_T_Shaft_E_Output.prefab",
                toolbarCategories: ImmutableArray<ToolbarEntryData>.Empty,
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_T_Short.png")),
            false);

        // Divisor 2 and no toolbar entry. It is kept in a variable for the inertia call only.
        var crossPlus = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.MechanicalShaftCrossIntersection,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.MechanicalShaftCrossIntersection, "Mechanical shaft + intersection", "Four-way mechanical shaft connector."),
            crossPlusLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(2).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/mechanical_shaft_cross_intersection.prefab",
                toolbarCategories: ImmutableArray<ToolbarEntryData>.Empty,
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_Cross.png")),
            false);

        // The only cross piece with a toolbar entry. It is also one of the protos unlocked by
        // research below.
        var crossShort = registrator.PrototypesDb.Add(new FlyWheelEntityProto(
            RightAngleMechanicalShaftIds.Machines.ShortCrossShaft,
            Proto.CreateStr(RightAngleMechanicalShaftIds.Machines.ShortCrossShaft, "Short mechanical shaft + intersection", "Compact four-way mechanical shaft connector."),
            crossShortLayout,
            Flywheel.DivRoundedProductCountsAndMaintenance(3).MapToEntityCosts(registrator),
            ImmutableArray.Create<AnimationParams>(AnimationParams.Loop(100.Percent(), autoStart: true, "Spin")),
            new FlyWheelEntityProto.Gfx(
                "Assets/RightAngleMechanicalShaft/X_Shaft_Short.prefab",
                toolbarCategories: registrator.GetCategoryToArray(RightAngleMechanicalShaftIds.ToolbarCategories.MechanicalShaftsCross),
                icon: "Assets/RightAngleMechanicalShaft/icons/Icon_Shaft_Cross_Short.png")),
            false);

        // The base PowerGeneration2 research node unlocks ten protos: the six compact pieces that
        // carry toolbar entries and the four straight lengths. The full-size right-angle, T and
        // cross pieces are not passed to it here.
        var researchNode = registrator.PrototypesDb.GetOrThrow<ResearchNodeProto>(Ids.Research.PowerGeneration2);
        researchNode.AddProtoToUnlock(shortRightAngleShaft);
        researchNode.AddProtoToUnlock(shortTShaftNInput);
        researchNode.AddProtoToUnlock(shortTShaftWInput);
        researchNode.AddProtoToUnlock(shortTShaftNOutput);
        researchNode.AddProtoToUnlock(shortTShaftWOutput);
        researchNode.AddProtoToUnlock(crossShort);
        researchNode.AddProtoToUnlock(straightShort1);
        researchNode.AddProtoToUnlock(straightShort2);
        researchNode.AddProtoToUnlock(straightShort3);
        researchNode.AddProtoToUnlock(straightMedium);

        straightShort1.Upgrade.SetNextTier(straightShort2);
        straightShort2.Upgrade.SetNextTier(straightShort3);
        straightShort3.Upgrade.SetNextTier(straightMedium);

        // Gives sixteen of the twenty shaft protos the same inertia parameter. Every proto held in
        // a variable is covered, and the four east-side T variants added without a reference are
        // not.
        SetSmallShaftInertia(shortRightAngleShaft);
        SetSmallShaftInertia(shortTShaftNInput);
        SetSmallShaftInertia(shortTShaftWInput);
        SetSmallShaftInertia(shortTShaftNOutput);
        SetSmallShaftInertia(shortTShaftWOutput);
        SetSmallShaftInertia(crossShort);
        SetSmallShaftInertia(straightShort1);
        SetSmallShaftInertia(straightShort2);
        SetSmallShaftInertia(straightShort3);
        SetSmallShaftInertia(straightMedium);
        SetSmallShaftInertia(rightAngleShaft);
        SetSmallShaftInertia(crossPlus);
        SetSmallShaftInertia(tShaftNInput);
        SetSmallShaftInertia(tShaftWInput);
        SetSmallShaftInertia(tShaftNOutput);
        SetSmallShaftInertia(tShaftWOutput);
    }

    /// <summary>
    /// Sets one shaft inertia parameter of 1 MW mechanical and 1 second on the given proto. Because
    /// AddOrReplaceParam replaces any existing parameter of the same kind, calling this again on
    /// the same proto leaves a single parameter rather than stacking copies.
    /// </summary>
    private static void SetSmallShaftInertia(FlyWheelEntityProto proto) {
        proto.AddOrReplaceParam(new ShaftInertiaProtoParam(1.MwMech(), 1.Seconds()));
    }
}
