// Does the game's part at start-up: the base game's protos that the mod looks up, then the mod's registration.
using System;
using System.Linq;
using Mafi.Base;
using Mafi.Base.Prototypes.Machines.PowerGenerators;
using Mafi.Core.Factory.MechanicalPower;
using Mafi.Core.Mods;
using Mafi.Core.Prototypes;
using Mafi.Core.Research;
using RightAngleMechanicalShaft;

// The base protos go in first because registration looks them up by id; without the Power
// category, the lookup throws.
var db = new ProtosDb();
var power = db.Add(new ToolbarCategoryProto(Ids.ToolbarCategories.Power, Proto.CreateStr(Ids.ToolbarCategories.Power, "Power", ""), 0, "", screenshotsDir: "", parent: null));
var powerGeneration2 = db.Add(new ResearchNodeProto(Ids.Research.PowerGeneration2, Proto.CreateStr(Ids.Research.PowerGeneration2, "Power generation II", "")));
var mod = new RightAngleMechanicalShaftMod();
// Registration runs once on this database; a second run would add the same ids again, and
// ProtosDb.Add throws on a duplicate.
mod.RegisterPrototypes(new ProtoRegistrator(db));

Console.WriteLine($"{mod.Name} v{mod.Version}");
Console.WriteLine("Toolbar categories:");
// Add returns the instance it stores, so comparing by reference skips only the Power category and
// lists the ones the mod added.
foreach (var category in db.All<ToolbarCategoryProto>().Where(category => category != power)) {
    Console.WriteLine($"  {category.Id}: \"{category.Strings.Name}\", order {category.Order}, under {category.Parent}");
}
Console.WriteLine("Shafts:");
foreach (var shaft in db.All<FlyWheelEntityProto>()) {
    // Only the first toolbar entry is printed; a shaft with none prints "hidden".
    var category = shaft.Graphics.ToolbarCategories.Select(entry => entry.Category.Id.ToString()).FirstOrDefault() ?? "hidden";
    var inertia = shaft.Params.OfType<ShaftInertiaProtoParam>().Select(param => $"{param.Inertia} for {param.Duration}").FirstOrDefault() ?? "none";
    // Costs and Ports print through their ToString, and NextTier prints as its id or "none".
    Console.WriteLine($"  {shaft.Id}: \"{shaft.Strings.Name}\", ports {string.Join(",", shaft.Layout.Ports)}, costs {shaft.Costs}, toolbar {category}, next tier {shaft.Upgrade.NextTier?.ToString() ?? "none"}, inertia {inertia}");
}
// Each unlocked proto prints as its id, because Proto.ToString returns Id.
Console.WriteLine($"{powerGeneration2.Id} unlocks: {string.Join(", ", powerGeneration2.Unlocks)}");
