// The platform API: the Windows API object, the device version and the database's destructor.

internal unsafe partial class Module1 {

    internal static syncer.WindowsAPI* chw(syncer.WindowsAPI* f, int _Arg1, std.di* _Arg2, std.di* _Arg3, std.di* _Arg4, std.di* _Arg5, std.di* _Arg6) {
        throw new System.NotImplementedException("platform API: no issue filed yet");
    }

    internal static bool com(syncer.WindowsAPI* f, std.di* endpoint, std.di* payload, google.protobuf.Message* response, bool post, int* status) {
        throw new System.NotImplementedException("platform API: no issue filed yet");
    }

    internal static void fkz(syncer.Database* f) {
        throw new System.NotImplementedException("platform API: no issue filed yet");
    }
}

internal unsafe class DeviceVersion {

    internal static DeviceVersion Instance() {
        throw new System.NotImplementedException("platform API: no issue filed yet");
    }

    internal void GetDeviceVersion(proto.api.DeviceVersion* version) {
        throw new System.NotImplementedException("platform API: no issue filed yet");
    }
}
