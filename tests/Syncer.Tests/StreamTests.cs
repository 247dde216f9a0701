using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;
using LS = syncer.@internal.LogStream;
using M = Module1;

public unsafe class StreamTests {
    [DllImport("libc")] static extern _iobuf* tmpfile();
    [DllImport("libc")] static extern void rewind(_iobuf* f);
    [DllImport("libc")] static extern int fclose(_iobuf* f);

    static string Put(byte* b) => new string((sbyte*)*(int*)(b + 8), 0, *(int*)(b + 24) - *(int*)(b + 8));
    static LS* Log() => M.InitLogStream((LS*)M.@new(164), (LogLevel)2, Native.Text("a.cc"), 42, Native.Text("Run"));
    static int Blocks => M.HeapBlocksInUse;
    static std.aov* Open(string text, out std.di* path) {
        string p = Path.GetTempFileName();
        File.WriteAllText(p, text);
        var f = (std.aov*)M.@new(148);
        path = Native.String(p);
        M.OpenWithPath(f, path, 1, 64);
        return f;
    }
    static int State(void* f) => *(int*)((byte*)f + 112);

    [Fact]
    public void LogLineCollectsTextAndNumber() {
        var ls = (LS*)M.@new(164);
        sbyte* file = Native.Text("a.cc"), fn = Native.Text("Run"), t = Native.Text("count=");
        double* d = Native.Zeroed<double>(8);
        *d = 2.5;
        // Counting after the inputs are made means the final check shows the log stream frees
        // everything it allocates.
        int before = Blocks;
        M.InitLogStream(ls, (LogLevel)2, file, 42, fn);
        M.AppendLogNumber(M.AppendLogText(ls, (a.anz*)t), d);
        // The first four words hold the level, the file pointer, the line and the function
        // pointer, in that order.
        Assert.Equal(new[] { 2, (int)file, 42, (int)fn }, new ReadOnlySpan<int>((void*)ls, 4).ToArray());
        Assert.Equal("count=2.5", Put((byte*)ls + 40));
        M.DestroyLogStream(ls);
        Assert.Equal(before, Blocks);
    }

    /// <summary>
    /// Output follows printf's %g: six significant digits, trailing zeros dropped, and an exponent
    /// of at least two digits, so 999999.5 rounds to 1e+06.
    /// </summary>
    [Theory]
    [InlineData(0.5, "0.5"), InlineData(1234.567, "1234.57"), InlineData(1e20, "1e+20"), InlineData(-1.5e-5, "-1.5e-05"),
     InlineData(100000, "100000"), InlineData(999999.5, "1e+06"), InlineData(0.0001, "0.0001"), InlineData(0, "0")]
    public void NumbersPrintAsPercentG(double v, string text) {
        var ls = Log();
        M.AppendLogNumber(ls, &v);
        Assert.Equal(text, Put((byte*)ls + 40));
        M.DestroyLogStream(ls);
    }

    [Fact]
    public void TextGrowsItsBlockAndCacFreesIt() {
        var ls = Log();
        int before = Blocks;
        sbyte* t = Native.Text("0123456789");
        // Thirty rounds of three appends give 90 copies of the digits, 900 characters, which
        // forces the buffer to grow.
        for (int i = 0; i < 30; i++) M.AppendLogText(M.AppendLogText(M.AppendLogText(ls, (a.bu*)t), (a.bt*)t), (a.bo*)t);
        byte* b = (byte*)ls + 40;
        Assert.Equal(string.Concat(System.Linq.Enumerable.Repeat("0123456789", 90)), Put(b));
        // The write end at offset 24 equals the word at offset 36 of the buffer.
        Assert.Equal(*(int*)(b + 24), *(int*)(b + 36));
        // Destroying only the string-stream part leaves exactly one block more than was counted
        // before the appends.
        M.DestroyStringStream((std.ds*)((byte*)ls + 16));
        Assert.Equal(before + 1, Blocks);
    }

    [Fact]
    public void PutBackFollowsTheBufferMode() {
        var ls = Log();
        var b = (std.el*)((byte*)ls + 40);
        M.AppendLogText(ls, (a.anz*)Native.Text("ab"));
        // Put-back with nothing read fails with -1; after moving the read pointer by 2, the same
        // char 'b' is accepted, a different char 'y' overwrites it to give "yb", and -1 fails.
        Assert.Equal(-1, M.StringBufferPbackfail(b, 'x'));
        M.StreamBufferGbump((std.eq*)b, 2);
        Assert.Equal('b', M.StringBufferPbackfail(b, 'b'));
        Assert.Equal('y', M.StringBufferPbackfail(b, 'y'));
        Assert.Equal("yb", Put((byte*)b));
        Assert.Equal(-1, M.StringBufferPbackfail(b, -1));
        M.StreamBufferGbump((std.eq*)b, 2);
        *(int*)((byte*)b + 60) |= 2;
        Assert.Equal(-1, M.StringBufferPbackfail(b, 'z'));
        Assert.Equal(0, M.StringBufferPbackfail(b, -1));
        M.AppendLogText(ls, (a.anz*)Native.Text("c"));
        // An append after those calls leaves 4 in the state word.
        Assert.Equal(4, State((byte*)ls + 16));
        M.DestroyLogStream(ls);
    }

    [Fact]
    public void ChannelIsFreedByItsLastOwner() {
        var sp = (std.asg*)Native.Zeroed<byte>(8);
        var ch = (CLRLogChannel*)M.@new(8);
        // The shared pointer's first word is the channel; releasing the only owner frees two
        // blocks, and deleting the channel again throws.
        M.InitSharedPtrFromClrChannel(sp, ch);
        Assert.Equal((int)ch, *(int*)sp);
        int n = Blocks;
        M.ReleaseAsgResource(sp);
        Assert.Equal(n - 2, Blocks);
        Assert.Throws<InvalidOperationException>(() => M.delete(ch, 8));
    }

    [Fact]
    public void SharedOwnersAndWeakHolds() {
        var sp = (std.asg*)Native.Zeroed<byte>(8);
        var ep = (std.exception_ptr*)Native.Zeroed<byte>(8);
        var moved = (std.aot*)Native.Zeroed<byte>(8);
        M.DestroyExceptionPtr(ep);
        M.InitSharedPtrFromFileChannel(sp, (FileLogChannel*)M.@new(8));
        int n = Blocks;
        // Assigning into the exception pointer adds an owner, so releasing sp frees nothing.
        M.AssignExceptionPtr(ep, (std.exception_ptr*)sp);
        M.ReleaseAsgResource(sp);
        Assert.Equal(n, Blocks);
        M.MoveSharedRequest(moved, (std.aot*)ep);
        M.DestroyExceptionPtr(ep);
        int* rep = (int*)*(int*)((byte*)moved + 4);
        // The word at index 2 of the count block is raised by hand, so after the last destroy one
        // block is gone and words 1 and 2 end as 0 and 1.
        rep[2]++;
        M.DestroySharedRequest(moved);
        Assert.Equal(n - 1, Blocks);
        Assert.Equal(new[] { 0, 1 }, new[] { rep[1], rep[2] });
        M.delete(rep, 16);
        int* two = Native.Zeroed<int>(16);
        // Each call stores the request and count pointers as two adjacent words in the given
        // order, filling the second pair before the first.
        M.SetSharedRequest((std.aot*)(two + 2), (HttpRequest*)24, (std._Ref_count_base*)32);
        M.SetSharedRequest((std.aot*)two, (HttpRequest*)8, (std._Ref_count_base*)16);
        Assert.Equal(new[] { 8, 16, 24, 32 }, new ReadOnlySpan<int>(two, 4).ToArray());
    }

    [Fact]
    public void FileOpensAndReadsLines() {
        var f = Open("one\ntwo\nthree\n", out std.di* path);
        std.di* line = Native.String("old");
        int before = Blocks;
        Assert.Equal(0, State(f));
        foreach (var s in new[] { "one", "two", "three" }) {
            M.GetLine((std.ep*)f, line, (sbyte)'\n');
            Assert.Equal(s, Native.Read(line));
        }
        Assert.Equal(0, State(f));
        // A read past the last line sets the state word to 3.
        M.GetLine((std.ep*)f, line, (sbyte)'\n');
        Assert.Equal(3, State(f));
        M.DestroyFileStream(f);
        Assert.Equal(before - 1, Blocks);
        File.Delete(Native.Read(path));
    }

    [Fact]
    public void FileEndsModesAndFailures() {
        var f = Open("a\n\nb", out std.di* path);
        std.di* line = Native.String("");
        string[] got = new string[3];
        int[] st = new int[4];
        for (int i = 0; i < 4; i++) {
            M.GetLine((std.ep*)f, line, (sbyte)'\n');
            if (i < 3) got[i] = Native.Read(line);
            st[i] = State(f);
        }
        Assert.Equal(new[] { "a", "", "b" }, got);
        // Without a trailing newline the last line "b" still reads, but with state 1, and the next
        // read gives 3.
        Assert.Equal(new[] { 0, 0, 1, 3 }, st);
        M.DestroyFileStream(f);
        string p = Native.Read(path);
        // Mode 10 leaves the content as is, mode 3 reads from the start, mode 2 truncates to zero
        // length, and mode 1 on the deleted file fails with state 2.
        M.OpenWithPath(f, path, 10, 64);
        Assert.Equal("a\n\nb", File.ReadAllText(p));
        M.OpenWithPath(f, path, 3, 64);
        M.GetLine((std.ep*)f, line, (sbyte)'\n');
        Assert.Equal("a", Native.Read(line));
        M.DestroyFileStream(f);
        M.OpenWithPath(f, path, 2, 64);
        Assert.Equal(0, new FileInfo(p).Length);
        File.Delete(p);
        M.OpenWithPath(f, path, 1, 64);
        Assert.Equal(2, State(f));
        M.DestroyFileStream(f);
    }

    [Fact]
    public void CodecvtBytesAndModeBits() {
        var buf = (std.apa*)Native.Zeroed<byte>(64);
        var loc = Native.Zeroed<std.locale>(4);
        *(int*)((byte*)buf + 20) = 7;
        // A locale whose first word is null leaves offset 56 at 0 and word 20 at 7; a non-null
        // word is copied to offset 56 and word 20 is cleared.
        M.InitFileBufferCodecvt(buf, loc);
        Assert.Equal(new[] { 0, 7 }, new[] { *(int*)((byte*)buf + 56), *(int*)((byte*)buf + 20) });
        *(int*)loc = (int)Native.Zeroed<byte>(8);
        M.InitFileBufferCodecvt(buf, loc);
        Assert.Equal(new[] { *(int*)loc, 0 }, new[] { *(int*)((byte*)buf + 56), *(int*)((byte*)buf + 20) });
        _iobuf* io = tmpfile();
        sbyte* c = Native.Text("q");
        // Put, rewind, get, unget and get again all succeed on the temp file.
        Assert.True(M.FilePutChar((sbyte)'z', io));
        rewind(io);
        Assert.True(M.FileGetChar(c, io) && *c == 'z' && M.FileUngetChar(c, io) && M.FileGetChar(c, io));
        *c = 107;
        // A get at end of file returns false and leaves the char as it was.
        Assert.False(M.FileGetChar(c, io));
        Assert.Equal(107, *c);
        fclose(io);
        // Open mode 1 gives buffer mode 2, 2 gives 4, 3 gives 0 and 12 gives 30.
        Assert.Equal(new[] { 2, 4, 0, 30 }, new[] { M.OpenModeToStringBufferMode(1), M.OpenModeToStringBufferMode(2), M.OpenModeToStringBufferMode(3), M.OpenModeToStringBufferMode(12) });
    }
}
