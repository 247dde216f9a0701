// The program's own types, which the routines use only as pointers to raw memory.

namespace a {
    internal struct anz { }
    internal struct bk { }
    internal struct bm { }
    internal struct bo { }
    internal struct bt { }
    internal struct bu { }
    internal struct fo { }
    internal struct jc { }
    internal struct jg { }
}

namespace c.__l2 {
    internal struct jx { }
}

namespace proto.api {
    /// <summary>
    /// Program zeroes an 80-byte ObjectRequest around this message. It reads the device type at
    /// +40, the OS major at +44 and the build at +52.
    /// </summary>
    internal struct DeviceVersion { }
    internal struct ObjectRequest { }
    internal struct SyncerResponse { }
}

namespace proto.bridge {
    internal struct ToJs { }
    internal enum ToJs_Op { }
    internal struct ToJs_UpdateFromNetwork { }
    internal struct ToJs_UpdateUnsavedChanges { }
}

namespace proto.handlers {
    internal struct GetElementFrame_Request { }
    internal enum GetElementFrame_Request_FrameType { }
    internal struct GetElementFrame_Response { }
}

namespace proto.http {
    /// <summary>
    /// Windows is the only member, so its value is 0. GetDeviceVersion stores it, and Program
    /// prints the int read back from +40 as this enum.
    /// </summary>
    internal enum Device_Type { Windows }
}

namespace proto.id {
    internal enum Type { }
}

namespace proto.section {
    internal enum Section_Type { }
}

namespace proto.threads {
    internal enum ThreadEnum_Class { }
}

namespace syncer {
    internal struct API { }
    internal struct Application { }
    internal struct Changes { }
    internal struct ChangesData { }
    internal struct Company { }
    /// <summary>
    /// fkz destroys the std::string at +4 and frees the blocks whose pointers stand at +104 and
    /// +108.
    /// </summary>
    internal struct Database { }
    internal struct Delegate { }
    internal struct Handlers { }
    internal struct Host { }
    internal struct LocalIndexes { }
    internal struct Lock { }
    internal struct LogMessage { }
    internal enum LogMessage_Level { }
    internal struct Mutex { }
    internal struct Notification { }
    internal struct Notification_Message { }
    internal enum Notification_Type { }
    internal struct Payload { }
    internal struct Presence { }
    internal struct Session { }
    internal struct Thread { }
    internal struct TransientSections { }
    internal struct UnsavedChanges { }
    internal struct User { }
    internal struct User_CompanyData { }
    internal struct UserPresence { }
    /// <summary>
    /// InitWindowsApi clears 260 bytes, sets +4 from its int argument and copies the five strings
    /// to +8, +32, +56, +212 and +236.
    /// </summary>
    internal struct WindowsAPI { }
}

namespace syncer.@internal {
    /// <summary>
    /// Program allocates 164 bytes for it. The stream buffer begins at +40.
    /// </summary>
    internal struct LogStream { }
}

internal struct HttpRequest { }
internal struct CLRLogChannel { }
internal struct FileLogChannel { }
internal enum LogLevel { }
