// Destructors of the program's own map entries and trees.

internal unsafe partial class Module1 {

    /// <summary>
    /// Destroys a map entry: its key, the std::string at +0.
    /// </summary>
    internal static void DestroyMapEntry(std.ayk* f) {
        DestroyString((std.di*)f);
    }

    /// <summary>
    /// Destroys a map entry's key, and frees its 32 bytes when bit 1 of _Flags is set.
    /// </summary>
    internal static void* DeleteMapEntry(std.aym* f, uint _Flags) {
        DestroyString((std.di*)f);
        if ((_Flags & 1) != 0) {
            delete(f, 32);
        }
        return f;
    }

    /// <summary>
    /// Destroys a tree: every node from the root, then the head. Neither the callers nor the types
    /// around them tell what the nodes hold or how large they are, so values are not destroyed
    /// and the nodes are freed unsized (DeleteArray).
    /// </summary>
    internal static void DestroyTree(std.asw* f) {
        int head = *(int*)f;
        FreeSubtree((byte*)*(int*)(head + 4));
        DeleteArray((sbyte*)head);
        *(int*)f = 0;
        *(int*)((byte*)f + 4) = 0;
    }

    private static void FreeSubtree(byte* n) {
        while (*(n + 13) == 0) {
            FreeSubtree((byte*)*(int*)(n + 8));
            byte* left = (byte*)*(int*)n;
            DeleteArray((sbyte*)n);
            n = left;
        }
    }
}
