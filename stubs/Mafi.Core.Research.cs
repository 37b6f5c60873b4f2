// Stand-in for Captain of Industry's API (the game is not rebuilt): only what src/ calls.

using System.Collections.Generic;
using Mafi.Core.Prototypes;

namespace Mafi.Core.Research;

public sealed class ResearchNodeProto : Proto {
    private readonly List<Proto> m_unlocks = new List<Proto>();

    public ResearchNodeProto(ID id, Str strings) : base(id, strings) {
    }

    public IReadOnlyList<Proto> Unlocks => m_unlocks;

    public void AddProtoToUnlock(Proto proto) {
        m_unlocks.Add(proto);
    }
}
