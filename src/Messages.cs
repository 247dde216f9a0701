// The program's own generated protobuf messages: makers and clears.

internal unsafe partial class Module1 {

    /// <summary>
    /// A new message of the given size, zeroed: @new does not zero a reused block.
    /// </summary>
    private static void* NewMessage(uint size) {
        void* f = @new(size);
        // Zeroing matters because the lazy Mutable getters create a submessage only when its slot
        // reads zero, and MutableUnknownFields does the same with the word at +4.
        new System.Span<byte>(f, (int)size).Clear();
        return f;
    }

    /// <summary>
    /// The message's unknown fields (+4), a heap std::string made empty on first use.
    /// </summary>
    internal static std.di* MutableUnknownFields(void* f) {
        if (*(int*)((byte*)f + 4) == 0) {
            // 24 bytes is the size of one std::string object, the same stride the string vectors
            // use.
            std.di* unknown = (std.di*)@new(24u);
            InitEmptyString(unknown);
            *(int*)((byte*)f + 4) = (int)unknown;
        }
        return (std.di*)*(int*)((byte*)f + 4);
    }

    /// <summary>
    /// Resetting the has-bits word at +8 makes every field read as absent; the unknown-fields
    /// string is emptied but not freed.
    /// </summary>
    private static void ClearMessage(void* f) {
        *(int*)((byte*)f + 8) = 0;
        std.di* unknown = (std.di*)*(int*)((byte*)f + 4);
        if (unknown != null) {
            dfu(unknown, 0u);
        }
    }

    internal static proto.api.DeviceVersion* NewDeviceVersionMessage(google.protobuf.Arena* arena) {
        // Each maker here ignores the arena and takes a plain heap block, matching the arena
        // getters that return null.
        return (proto.api.DeviceVersion*)NewMessage(56u);
    }

    internal static syncer.Payload* NewPayloadMessage(google.protobuf.Arena* arena) {
        return (syncer.Payload*)NewMessage(424u);
    }

    internal static syncer.ChangesData* NewChangesDataMessage(google.protobuf.Arena* arena) {
        return (syncer.ChangesData*)NewMessage(132u);
    }

    internal static syncer.UnsavedChanges* NewUnsavedChangesMessage(google.protobuf.Arena* arena) {
        return (syncer.UnsavedChanges*)NewMessage(16u);
    }

    internal static proto.bridge.ToJs_UpdateFromNetwork* NewUpdateFromNetworkMessage(google.protobuf.Arena* arena) {
        return (proto.bridge.ToJs_UpdateFromNetwork*)NewMessage(20u);
    }

    internal static proto.bridge.ToJs_UpdateUnsavedChanges* NewUpdateUnsavedChangesMessage(google.protobuf.Arena* arena) {
        return (proto.bridge.ToJs_UpdateUnsavedChanges*)NewMessage(20u);
    }

    internal static void ClearSession(syncer.Session* f) {
        // Relies on this message keeping has-bits at +8 and unknown fields at +4.
        ClearMessage(f);
    }

    internal static void ClearUserPresence(syncer.UserPresence* f) {
        ClearMessage(f);
    }
}
