// The program's own generated protobuf messages: makers and clears.

internal unsafe partial class Module1 {

    internal static proto.api.DeviceVersion* fja(google.protobuf.Arena* arena) {
        throw new System.NotImplementedException("issue 5");
    }

    internal static syncer.Payload* fli(google.protobuf.Arena* arena) {
        throw new System.NotImplementedException("issue 5");
    }

    internal static syncer.ChangesData* flh(google.protobuf.Arena* arena) {
        throw new System.NotImplementedException("issue 5");
    }

    internal static syncer.UnsavedChanges* flk(google.protobuf.Arena* arena) {
        throw new System.NotImplementedException("issue 5");
    }

    internal static proto.bridge.ToJs_UpdateFromNetwork* flm(google.protobuf.Arena* arena) {
        throw new System.NotImplementedException("issue 5");
    }

    internal static proto.bridge.ToJs_UpdateUnsavedChanges* fln(google.protobuf.Arena* arena) {
        throw new System.NotImplementedException("issue 5");
    }

    internal static void fkq(syncer.Session* f) {
        throw new System.NotImplementedException("issue 5");
    }

    internal static void fkx(syncer.UserPresence* f) {
        throw new System.NotImplementedException("issue 5");
    }
}
