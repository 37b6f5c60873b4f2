/*
 * Lists the proto ids the mod uses: four toolbar category ids and twenty machine ids, each a
 * Proto.ID that wraps its own string. ProtosDb keys protos by these ids and throws on a duplicate,
 * so every string here must be unique. The tests read parts of these strings, so renaming one can
 * break them.
 */
using Mafi.Core.Prototypes;

namespace RightAngleMechanicalShaft;

public static class RightAngleMechanicalShaftIds {
    /// <summary>
    /// The tests expect these four categories under Power, with orders 50, 51, 52 and 53 in this
    /// order.
    /// </summary>
    public static class ToolbarCategories {
        public static readonly Proto.ID MechanicalShafts90 = new Proto.ID("MechanicalShafts90");
        public static readonly Proto.ID MechanicalShaftsStraight = new Proto.ID("MechanicalShaftsStraight");
        public static readonly Proto.ID MechanicalShaftsT = new Proto.ID("MechanicalShaftsT");
        public static readonly Proto.ID MechanicalShaftsCross = new Proto.ID("MechanicalShaftsCross");
    }

    /// <summary>
    /// The tests choose expectations by substring of these strings: "Cross" means four ports,
    /// "TShaft" means three, any other id means two, and "TShaftE" means no shaft inertia.
    /// </summary>
    public static class Machines {
        public static readonly Proto.ID RightAngleMechanicalShaft = new Proto.ID("RightAngleMechanicalShaft");
        public static readonly Proto.ID ShortRightAngleMechanicalShaft = new Proto.ID("ShortRightAngleMechanicalShaft");
        /// <summary>
        /// The tests expect this shaft as the third upgrade tier, between StraightShaft1x2 and
        /// StraightShaft1x4.
        /// </summary>
        public static readonly Proto.ID StraightMechanicalShaft = new Proto.ID("StraightMechanicalShaft");
        public static readonly Proto.ID StraightShaft1x1 = new Proto.ID("StraightShaft1x1");
        public static readonly Proto.ID StraightShaft1x2 = new Proto.ID("StraightShaft1x2");
        public static readonly Proto.ID StraightShaft1x4 = new Proto.ID("StraightShaft1x4");
        public static readonly Proto.ID TShaftNInput = new Proto.ID("TShaftNInput");
        public static readonly Proto.ID TShaftWInput = new Proto.ID("TShaftWInput");
        /// <summary>
        /// The tests expect the east-facing T variants, long and short, to carry no
        /// ShaftInertiaProtoParam and no toolbar entry.
        /// </summary>
        public static readonly Proto.ID TShaftEInput = new Proto.ID("TShaftEInput");
        public static readonly Proto.ID TShaftNOutput = new Proto.ID("TShaftNOutput");
        public static readonly Proto.ID TShaftWOutput = new Proto.ID("TShaftWOutput");
        public static readonly Proto.ID TShaftEOutput = new Proto.ID("TShaftEOutput");
        public static readonly Proto.ID ShortTShaftNInput = new Proto.ID("ShortTShaftNInput");
        public static readonly Proto.ID ShortTShaftWInput = new Proto.ID("ShortTShaftWInput");
        public static readonly Proto.ID ShortTShaftEInput = new Proto.ID("ShortTShaftEInput");
        public static readonly Proto.ID ShortTShaftNOutput = new Proto.ID("ShortTShaftNOutput");
        public static readonly Proto.ID ShortTShaftWOutput = new Proto.ID("ShortTShaftWOutput");
        public static readonly Proto.ID ShortTShaftEOutput = new Proto.ID("ShortTShaftEOutput");
        /// <summary>
        /// The tests expect this long cross shaft to be left off the toolbar, while ShortCrossShaft
        /// sits in MechanicalShaftsCross.
        /// </summary>
        public static readonly Proto.ID MechanicalShaftCrossIntersection = new Proto.ID("MechanicalShaftCrossIntersection");
        public static readonly Proto.ID ShortCrossShaft = new Proto.ID("ShortCrossShaft");
    }
}
