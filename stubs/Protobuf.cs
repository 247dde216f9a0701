// Stand-in for the protobuf and leveldb runtime parts that the routines call.

internal unsafe partial class Module1 {

    internal static google.protobuf.MessageLite* flr(google.protobuf.Arena* message_arena, google.protobuf.MessageLite* submessage, google.protobuf.Arena* submessage_arena) {
        throw new System.NotImplementedException("issue 5");
    }

    internal static void dzv(google.protobuf.@internal.RepeatedPtrFieldBase* f, google.protobuf.@internal.RepeatedPtrFieldBase* other) {
        throw new System.NotImplementedException("issue 5");
    }

    internal static void dzx(google.protobuf.@internal.RepeatedPtrFieldBase* f, google.protobuf.@internal.RepeatedPtrFieldBase* other) {
        throw new System.NotImplementedException("issue 5");
    }

    internal static void flo(google.protobuf.amd* f, std.di* value) {
        throw new System.NotImplementedException("issue 5");
    }

    internal static sbyte* fls(sbyte* state) {
        throw new System.NotImplementedException("issue 5");
    }
}
