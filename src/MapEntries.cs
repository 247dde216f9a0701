// Destructors of the program's own map entries and trees.

internal unsafe partial class Module1 {

    internal static void dvh(std.ayk* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void* dvd(std.aym* f, uint _Flags) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void dff(std.asw* f) {
        throw new System.NotImplementedException("issue 4");
    }
}
