// Stand-in for Captain of Industry's API (the game is not rebuilt): only what src/ calls.

using Mafi.Collections.ImmutableCollections;
using Mafi.Core.Entities.Static.Layout;
using Mafi.Core.Prototypes;

namespace Mafi.Core.Mods;

public interface IModData {
    void RegisterData(ProtoRegistrator registrator);
}

public sealed class ProtoRegistrator {
    public readonly ProtosDb PrototypesDb;
    public readonly EntityLayoutParser LayoutParser = new EntityLayoutParser();

    public ProtoRegistrator(ProtosDb prototypesDb) {
        PrototypesDb = prototypesDb;
    }

    public ImmutableArray<ToolbarEntryData> GetCategoryToArray(Proto.ID categoryId) {
        return ImmutableArray.Create(new ToolbarEntryData(PrototypesDb.GetOrThrow<ToolbarCategoryProto>(categoryId)));
    }

    public void RegisterData<T>() where T : IModData, new() {
        new T().RegisterData(this);
    }
}

public interface IMod {
    string Name { get; }
    int Version { get; }

    void RegisterPrototypes(ProtoRegistrator registrator);
}

/// <summary>The game's base for a mod that only registers data.</summary>
public abstract class DataOnlyMod : IMod {
    public abstract string Name { get; }
    public abstract int Version { get; }

    public abstract void RegisterPrototypes(ProtoRegistrator registrator);
}
