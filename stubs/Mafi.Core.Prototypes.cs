// Stand-in for Captain of Industry's API (the game is not rebuilt): only what src/ calls.

using System;
using System.Collections.Generic;
using System.Linq;

namespace Mafi.Core.Prototypes;

public interface IProtoParam {
}

public abstract class Proto {
    public readonly ID Id;
    public readonly Str Strings;
    private readonly List<IProtoParam> m_params = new List<IProtoParam>();

    protected Proto(ID id, Str strings) {
        Id = id;
        Strings = strings;
    }

    public IReadOnlyList<IProtoParam> Params => m_params;

    public static Str CreateStr(ID id, string name, string description) => new Str(id, name, description);

    public void AddOrReplaceParam(IProtoParam param) {
        m_params.RemoveAll(existing => existing.GetType() == param.GetType());
        m_params.Add(param);
    }

    public override string ToString() => Id.ToString();

    public readonly struct ID {
        public readonly string Value;

        public ID(string value) {
            Value = value;
        }

        public override string ToString() => Value;
    }

    public readonly struct Str {
        public readonly ID Id;
        public readonly string Name;
        public readonly string Description;

        public Str(ID id, string name, string description) {
            Id = id;
            Name = name;
            Description = description;
        }
    }
}

public sealed class ToolbarCategoryProto : Proto {
    public readonly int Order;
    public readonly string IconPath;
    public readonly string ScreenshotsDir;
    public readonly ToolbarCategoryProto Parent;

    public ToolbarCategoryProto(ID id, Str strings, int order, string iconPath, string screenshotsDir, ToolbarCategoryProto parent) : base(id, strings) {
        Order = order;
        IconPath = iconPath;
        ScreenshotsDir = screenshotsDir;
        Parent = parent;
    }
}

public readonly struct ToolbarEntryData {
    public readonly ToolbarCategoryProto Category;

    public ToolbarEntryData(ToolbarCategoryProto category) {
        Category = category;
    }
}

public sealed class ProtosDb {
    private readonly List<Proto> m_protos = new List<Proto>();
    private readonly Dictionary<Proto.ID, Proto> m_protosById = new Dictionary<Proto.ID, Proto>();

    public T Add<T>(T proto, bool lockOnInit = false) where T : Proto {
        if (m_protosById.ContainsKey(proto.Id)) {
            throw new InvalidOperationException($"Proto '{proto.Id}' was already added.");
        }
        m_protosById.Add(proto.Id, proto);
        m_protos.Add(proto);
        return proto;
    }

    public T GetOrThrow<T>(Proto.ID id) where T : Proto {
        if (m_protosById.TryGetValue(id, out var proto) && proto is T typed) {
            return typed;
        }
        throw new InvalidOperationException($"No proto '{id}' of type {typeof(T).Name}.");
    }

    public IEnumerable<T> All<T>() where T : Proto => m_protos.OfType<T>();
}
