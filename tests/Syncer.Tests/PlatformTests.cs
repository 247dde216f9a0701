using System.Net;
using System.Net.Sockets;
using Xunit;
using static Module1;

public unsafe class PlatformTests {

    /// <summary>
    /// Binding to port 0 lets the OS pick a free loopback port, and the listener is closed again so
    /// the test server can take it.
    /// </summary>
    private static int FreePort() {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private static syncer.WindowsAPI* Api(int port, string scheme = "http://") {
        std.di* none = Native.String("");
        return InitWindowsApi((syncer.WindowsAPI*)@new(260), 7, Native.String(scheme + "127.0.0.1:" + port + "/"), none, none, Native.String("device"), none);
    }

    [Fact]
    public void ApiClonesReportsTheDeviceAndTalksToTheServer() {
        int port = FreePort();
        using var server = new EchoServer(port);
        // The clone keeps the value 7 at offset 4 and the device name at offset 212.
        var api = (syncer.WindowsAPI*)CloneWindowsApi(Api(port));
        Assert.Equal(7, *(int*)((byte*)api + 4));
        Assert.Equal("device", Native.Read((std.di*)((byte*)api + 212)));

        var version = Native.Zeroed<proto.api.DeviceVersion>(56);
        FillDeviceVersion(api, version);
        // Filling sets bits 64, 128 and 512 in the word at offset 8 and copies the running OS's
        // major and build numbers.
        Assert.Equal(64 | 128 | 512, *(int*)((byte*)version + 8));
        Assert.Equal(System.Environment.OSVersion.Version.Major, *(int*)((byte*)version + 44));
        Assert.Equal(System.Environment.OSVersion.Version.Build, *(int*)((byte*)version + 52));

        var response = Native.Zeroed<google.protobuf.Message>(16);
        int status = 0;
        // With the flag true the echoed body lands in the response, with status 200; with false
        // the call still succeeds but the response text is empty.
        Assert.True(SendRequest(api, Native.String("sync"), Native.String("ping"), response, true, &status));
        Assert.Equal(200, status);
        Assert.Equal("ping", Native.Read((std.di*)*(int*)((byte*)response + 4)));
        Assert.True(SendRequest(api, Native.String("sync"), Native.String("ignored"), response, false, &status));
        Assert.Equal("", Native.Read((std.di*)*(int*)((byte*)response + 4)));
        Assert.Equal(2, GetLocale().Length);
    }

    [Theory]
    [InlineData("http://")]
    [InlineData("")]
    public void RequestWithoutAnswerFails(string scheme) {
        var response = Native.Zeroed<google.protobuf.Message>(16);
        int status = -1;
        Assert.False(SendRequest(Api(FreePort(), scheme), Native.String("sync"), Native.String("ping"), response, true, &status));
        Assert.Equal(0, status);
        Assert.Equal(0, *(int*)((byte*)response + 4));
    }

    private static syncer.Database* Database() {
        var db = Native.Zeroed<syncer.Database>(168);
        InitEmptyString(GetDatabaseString(db));
        StringAppend(GetDatabaseString(db), Native.Text("a database path longer than sixteen"));
        *(int*)((byte*)db + 104) = (int)@new(32);
        *(int*)((byte*)db + 108) = (int)@new(32);
        return db;
    }

    [Fact]
    public void DatabaseIsDestroyedWithItsBlock() {
        var db = Database();
        int made = HeapBlocksInUse;
        Assert.True(GetDatabasePresence(db) == (syncer.Presence*)*(int*)((byte*)db + 104));
        Assert.True(GetDatabaseLocalIndexes(db) == (syncer.LocalIndexes*)*(int*)((byte*)db + 108));
        // Flag 1 takes four blocks away, one more than flag 0, which returns db and keeps its
        // block.
        DestroyDatabase(db, 1);
        Assert.Equal(made - 4, HeapBlocksInUse);
    }

    [Fact]
    public void DatabaseDestroyedWithFlagsZeroKeepsItsBlock() {
        var db = Database();
        int made = HeapBlocksInUse;
        Assert.True(DestroyDatabase(db, 0) == db);
        Assert.Equal(made - 3, HeapBlocksInUse);
    }
}
