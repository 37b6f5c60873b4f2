// Stand-in for Captain of Industry's API (the game is not rebuilt): only what src/ calls.

namespace Mafi;

public readonly struct Percent {
    public readonly int Value;

    public Percent(int value) {
        Value = value;
    }

    public override string ToString() => Value + "%";
}

public readonly struct MechPower {
    public readonly int Mw;

    public MechPower(int mw) {
        Mw = mw;
    }

    public override string ToString() => Mw + " MW";
}

public readonly struct Duration {
    public readonly int Seconds;

    public Duration(int seconds) {
        Seconds = seconds;
    }

    public override string ToString() => Seconds + " s";
}

public static class NumberExtensions {
    public static Percent Percent(this int value) => new Percent(value);

    public static MechPower MwMech(this int value) => new MechPower(value);

    public static Duration Seconds(this int value) => new Duration(value);
}
