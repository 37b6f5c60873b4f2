// Stand-in for Captain of Industry's API (the game is not rebuilt): only what src/ calls.

using System.Collections;
using System.Collections.Generic;

namespace Mafi.Collections.ImmutableCollections;

public readonly struct ImmutableArray<T> : IEnumerable<T> {
    public static readonly ImmutableArray<T> Empty = new ImmutableArray<T>(new T[0]);

    private readonly T[] m_items;

    internal ImmutableArray(T[] items) {
        m_items = items;
    }

    public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)m_items).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public static class ImmutableArray {
    public static ImmutableArray<T> Create<T>(params T[] items) => new ImmutableArray<T>((T[])items.Clone());
}
