// The platform API: the Windows API object, the device version and the database's destructor.
using System;
using System.Net.Http;
using System.Threading.Tasks;

internal unsafe partial class Module1 {

    private static HttpClient httpClient;

    /// <summary>
    /// +8 holds the server's base URL.
    /// </summary>
    internal static syncer.WindowsAPI* InitWindowsApi(syncer.WindowsAPI* f, int _Arg1, std.di* _Arg2, std.di* _Arg3, std.di* _Arg4, std.di* _Arg5, std.di* _Arg6) {
        new Span<byte>(f, 260).Clear();
        *(int*)((byte*)f + 4) = _Arg1;
        foq((std.di*)((byte*)f + 8), _Arg2);
        foq((std.di*)((byte*)f + 32), _Arg3);
        foq((std.di*)((byte*)f + 56), _Arg4);
        foq((std.di*)((byte*)f + 212), _Arg5);
        foq((std.di*)((byte*)f + 236), _Arg6);
        return f;
    }

    /// <summary>
    /// Sends the request to the base URL + endpoint; *status is the HTTP status, 0 when no answer
    /// came. On 2xx the body replaces the response's unknown fields and the call returns true.
    /// </summary>
    internal static bool com(syncer.WindowsAPI* f, std.di* endpoint, std.di* payload, google.protobuf.Message* response, bool post, int* status) {
        string url = new string(StringData((std.di*)((byte*)f + 8)), 0, (int)StringSize((std.di*)((byte*)f + 8))) + new string(StringData(endpoint), 0, (int)StringSize(endpoint));
        var request = new HttpRequestMessage(post ? HttpMethod.Post : HttpMethod.Get, url);
        if (post) {
            request.Content = new ByteArrayContent(new ReadOnlySpan<byte>(StringData(payload), (int)StringSize(payload)).ToArray());
        }
        byte[] body;
        try {
            httpClient ??= new HttpClient();
            using HttpResponseMessage answer = httpClient.Send(request);
            *status = (int)answer.StatusCode;
            if (!answer.IsSuccessStatusCode) {
                return false;
            }
            body = answer.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
        } catch (Exception e) when (e is HttpRequestException or InvalidOperationException or TaskCanceledException) {
            *status = 0;
            return false;
        }
        std.di* unknown = MutableUnknownFields(response);
        dfu(unknown, 0u);
        fixed (byte* bytes = body) {
            StringAppend(unknown, (sbyte*)bytes, (uint)body.Length);
        }
        return true;
    }

    internal static void fkz(syncer.Database* f) {
        DestroyString((std.di*)((byte*)f + 4));
        delete((void*)*(int*)((byte*)f + 104), 0u);
        delete((void*)*(int*)((byte*)f + 108), 0u);
    }
}

/// <summary>
/// Reports this machine as the device: its type, and the OS version's major and build numbers.
/// </summary>
internal unsafe class DeviceVersion {

    private static readonly DeviceVersion instance = new DeviceVersion();

    internal static DeviceVersion Instance() {
        return instance;
    }

    internal void GetDeviceVersion(proto.api.DeviceVersion* version) {
        Version os = Environment.OSVersion.Version;
        Module1.SetDeviceVersionType(version, proto.http.Device_Type.Windows);
        Module1.SetDeviceVersionMajor(version, os.Major);
        Module1.SetDeviceVersionBuild(version, os.Build);
    }
}
