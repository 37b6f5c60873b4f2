// Stand-in for Captain of Industry's API (the game is not rebuilt): only what src/ calls.

namespace Mafi.Core.Entities.Animations;

public sealed class AnimationParams {
    public readonly Percent Speed;
    public readonly bool AutoStart;
    public readonly string Name;

    private AnimationParams(Percent speed, bool autoStart, string name) {
        Speed = speed;
        AutoStart = autoStart;
        Name = name;
    }

    public static AnimationParams Loop(Percent speed, bool autoStart, string name) => new AnimationParams(speed, autoStart, name);
}
