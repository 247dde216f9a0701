// Uses the platform API end to end: clones it for the stand-in server's URL, reports the device
// version, writes a log line, sends a payload to the server and prints the UI locale.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using static Module1;

// A free port is found by binding a listener to port 0 and releasing it, and the server then takes
// that port. The clone carries the server's URL into every later call. Text and String copy
// managed strings into the low heap as NUL-terminated ASCII and as std::string, and results are
// read back at raw offsets.
unsafe {
    sbyte* Text(string s) {
        // ASCII encoding turns any char outside ASCII into '?'.
        byte[] bytes = Encoding.ASCII.GetBytes(s + "\0");
        sbyte* p = (sbyte*)@new((uint)bytes.Length);
        bytes.AsSpan().CopyTo(new Span<byte>(p, bytes.Length));
        return p;
    }
    std.di* String(string s) {
        // The 24 bytes must be set empty before StringAssign, because StringReserve reads the
        // capacity at +20.
        var p = (std.di*)@new(24);
        InitEmptyString(p);
        return StringAssign(p, Text(s));
    }
    string Read(sbyte* p, uint n) => new string(p, 0, (int)n);

    var probe = new TcpListener(IPAddress.Loopback, 0);
    probe.Start();
    int port = ((IPEndPoint)probe.LocalEndpoint).Port;
    probe.Stop();
    using var server = new EchoServer(port);
    std.di* none = String("");
    var api = InitWindowsApi((syncer.WindowsAPI*)@new(260), 1, String($"http://127.0.0.1:{port}/"), none, none, none, none);
    var clone = (syncer.WindowsAPI*)CloneWindowsApi(api);

    var request = (proto.api.ObjectRequest*)@new(80);
    new Span<byte>(request, 80).Clear();
    proto.api.DeviceVersion* version = MutableDeviceVersion(request);
    FillDeviceVersion(clone, version);
    Console.WriteLine($"device version: type {(proto.http.Device_Type)(*(int*)((byte*)version + 40))}, OS {*(int*)((byte*)version + 44)} build {*(int*)((byte*)version + 52)}");

    var log = (syncer.@internal.LogStream*)@new(164);
    InitLogStream(log, (LogLevel)2, Text("Program.cs"), 42, Text("Main"));
    double value = 2.5;
    AppendLogNumber(AppendLogText(log, (a.anz*)Text("count=")), &value);
    byte* buffer = (byte*)log + 40;
    var pbase = (sbyte*)*(int*)(buffer + 8);
    // The log's text sits in the stream buffer at +40: its length is the put pointer (+24) minus
    // pbase (+8), the fields that Put keeps.
    Console.WriteLine($"log line {*(int*)((byte*)log + 8)}: {Read(pbase, (uint)(*(int*)(buffer + 24) - (int)pbase))}");
    DestroyLogStream(log);

    var response = (google.protobuf.Message*)@new(16);
    new Span<byte>(response, 16).Clear();
    int status;
    bool ok = SendRequest(clone, String("sync"), String("hello server"), response, true, &status);
    // On success the reply body is held in the response's unknown fields, a std::string whose
    // pointer stands at +4.
    var answer = (std.di*)*(int*)((byte*)response + 4);
    Console.WriteLine($"request: {ok}, status {status}, answer \"{Read(StringData(answer), StringSize(answer))}\"");
    Console.WriteLine($"locale: {GetLocale()}");
}
