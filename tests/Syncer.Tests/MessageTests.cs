/*
 * Exercises Module1's message accessors, repeated-field copies and status helpers directly on raw
 * memory from the library heap. Each test zeroes a block of a set size, pokes words at fixed
 * offsets, calls a routine and reads words back through At and El. Dirty leaves ones in freed
 * blocks so a routine that reuses a block without clearing it shows up in later zero checks. Fill
 * builds a repeated field's backing array by hand: a count word followed by pointers to 16-byte
 * elements whose word at offset 8 carries a value.
 */
using System;
using Xunit;
using M = Module1;

public unsafe class MessageTests {

    /// <summary>
    /// Reads the 32-bit int at byte offset n from p; pointers are stored and compared as 32-bit
    /// ints here, so the same helper reads pointer fields.
    /// </summary>
    static int At(void* p, int n) => *(int*)((byte*)p + n);

    // A freed block of n bytes, filled with ones: the next @new of that size gets it back.
    static void Dirty(uint n) {
        var p = Native.Zeroed<byte>(n);
        new Span<byte>(p, (int)n).Fill(0xFF);
        M.delete(p, n);
    }

    /// <summary>
    /// Replaces the field at f with bits.Length fresh elements: words 1 and 2 of the field both get
    /// the count, and word 3 points to the array built here. For Fill(f, 3, 5) the array is {2, e0,
    /// e1}, with e0 holding 3 and e1 holding 5 at offset 8.
    /// </summary>
    static void Fill(void* f, params int[] bits) {
        // The size is 4 bytes for the count plus 4 per element pointer, so 12 bytes for two
        // values.
        var rep = (int*)M.@new((uint)(4 + 4 * bits.Length));
        rep[0] = bits.Length;
        for (int i = 0; i < bits.Length; i++) {
            // Each element is a zeroed 16-byte block, so its other words, including the pointer at
            // offset 4 that the copy tests set later, start as zero.
            var e = Native.Zeroed<byte>(16);
            *(int*)(e + 8) = bits[i];
            rep[i + 1] = (int)e;
        }
        ((int*)f)[1] = ((int*)f)[2] = bits.Length;
        ((int*)f)[3] = (int)rep;
    }

    /// <summary>
    /// Word 3 of the field points to the array, whose slot 0 is the count, so element i sits in
    /// slot i + 1.
    /// </summary>
    static byte* El(void* f, int i) => (byte*)((int*)At(f, 12))[i + 1];

    [Fact]
    public void UpdateFromNetworkGivesOnePayload() {
        // The block starts zeroed, and offset 176 is preset to -1 so the test can check that the
        // accessor leaves it alone.
        var js = Native.Zeroed<proto.bridge.ToJs>(312);
        *(int*)((byte*)js + 176) = -1;
        // The first call allocates the sub-message and stores its pointer at offset 172.
        var u = M.MutableUpdateFromNetwork(js);
        Assert.Equal((long)u, At(js, 172));
        var p = M.MutableChangesPayload(M.MutableNetworkChangesData(u));
        // Asking again through the same chain must give the same payload, so nothing is made
        // twice.
        Assert.True(p == M.MutableChangesPayload(M.MutableNetworkChangesData(M.MutableUpdateFromNetwork(js))));
        // Only bit 32 is set in the word at offset 12.
        Assert.Equal(32, At(js, 12));
        Assert.Equal(-1, At(js, 176));
        // The payload is reached from offset 172 to the update, its offset 16 to the changes data,
        // and that block's offset 128.
        Assert.Equal((int)p, At((void*)At((void*)At(js, 172), 16), 128));
    }

    [Fact]
    public void SubMessagesInReusedBlocksAreMadeOnce() {
        var js = Native.Zeroed<proto.bridge.ToJs>(312);
        // Dirty blocks of these three sizes are in place before the three nested messages are
        // made, so a block reused without clearing would show ones in the zero check on the
        // payload.
        Dirty(24); Dirty(136); Dirty(424);
        var u = M.MutableUpdateFromNetwork(js);
        var c = M.MutableNetworkChangesData(u);
        var p = M.MutableChangesPayload(c);
        Assert.Equal(0, At(p, 8) | At(p, 4) | At(p, 420));
        Assert.True(c == M.MutableNetworkChangesData(u) && p == M.MutableChangesPayload(c));
        Dirty(24);
        *(int*)((byte*)js + 212) = -1;
        var uc = M.MutableUpdateUnsavedChanges(js);
        Assert.Equal((long)uc, At(js, 208));
        var ch = M.MutableUnsavedChanges(uc);
        Assert.True(uc == M.MutableUpdateUnsavedChanges(js) && ch == M.MutableUnsavedChanges(uc));
        Assert.Equal(At(uc, 16), (long)ch);
        Assert.Equal(-1, At(js, 212));
        // Both bits now stand in the word at offset 12: 16384 from the unsaved-changes field and
        // 32 from the network update.
        Assert.Equal(16384 | 32, At(js, 12));
        // The same make-once rule is checked for a device version inside an 80-byte object
        // request, and the major value set here lands at offset 44.
        var req = Native.Zeroed<proto.api.ObjectRequest>(80);
        var dv = M.MutableDeviceVersion(req);
        M.SetDeviceVersionMajor(dv, 7);
        Assert.True(dv == M.MutableDeviceVersion(req));
        Assert.Equal(7, At(dv, 44));
    }

    [Fact]
    public void ReleaseLeavesTheFieldEmpty() {
        var js = Native.Zeroed<proto.bridge.ToJs>(312);
        var t = Native.Zeroed<syncer.TransientSections>(16);
        *(int*)((byte*)js + 192) = (int)t;
        *(int*)((byte*)js + 196) = -1;
        *(int*)((byte*)js + 12) = 1024 | 32;
        // Release hands back the stored pointer, clears bit 1024 and leaves 32, keeps the -1 at
        // offset 196, and a second release finds nothing and returns null.
        Assert.True(M.GetOwnedTransientSections(null, M.ReleaseTransientSections(js), null) == t);
        Assert.Equal(32, At(js, 12));
        Assert.Equal(-1, At(js, 196));
        Assert.True(M.ReleaseTransientSections(js) == null);
    }

    [Fact]
    public void FrameRequestElementsAreCopies() {
        var r = Native.Zeroed<proto.handlers.GetElementFrame_Request>(104);
        var a = Native.String("a text longer than sixteen");
        // Each set appends a new element; the one made from a, whose text is longer than sixteen
        // characters, is a separate object with the same text.
        M.SetFrameRequestElement(r, a);
        M.SetFrameRequestElement(r, Native.String("b"));
        Assert.Equal(2, At(r, 36));
        var e = (std.di*)El((byte*)r + 32, 0);
        Assert.True(e != a);
        Assert.Equal("a text longer than sixteen", Native.Read(e));
        *(int*)((byte*)r + 36) = 0;
        M.SetFrameRequestElement(r, Native.String("c"));
        Assert.True(e == (std.di*)El((byte*)r + 32, 0));
        Assert.Equal("c", Native.Read(e));
        Assert.Equal(2, *(int*)At((byte*)r + 32, 12));
    }

    [Fact]
    public void StringFieldLeavesTheSharedDefaultAlone() {
        // d serves as the shared empty default, and the field starts pointing at it.
        var d = Native.String("");
        var field = Native.Zeroed<google.protobuf.@internal.ArenaStringPtr>(4);
        *(int*)field = (int)d;
        // The first set must not write into d: it installs a new string, which the second set
        // overwrites in place, and d is still empty at the end.
        M.SetArenaString(field, d, Native.String("a first value, long enough"));
        var s = (std.di*)At(field, 0);
        Assert.False(M.ArenaStringIsDefault(field, d));
        M.SetArenaString(field, d, Native.String("second"));
        Assert.True(s == (std.di*)At(field, 0));
        Assert.Equal("second", Native.Read(s));
        Assert.Equal(0u, M.StringSize(d));
    }

    [Fact]
    public void CopyOfTwoSessionsIntoThree() {
        var from = M.MutablePayloadFirstRepeated(M.NewPayloadMessage(null));
        var to = M.MutablePayloadFirstRepeated(M.NewPayloadMessage(null));
        Fill(from, 3, 5);
        Fill(to, 8, 8, 8);
        *(int*)(El(to, 0) + 4) = (int)Native.String("ab");
        *(int*)(El(from, 0) + 4) = (int)Native.String("xy");
        // Copying two elements into three sets the size to 2; element 0 keeps its own block but
        // takes the source text, the spare third element has its value cleared, and the array
        // count word stays 3.
        M.CopyAssignSessionField(to, from);
        Assert.Equal(2, M.GetSessionFieldSize(to));
        // Iterator pair built by hand: b at offset 0 and e at offset 4 of a 12-byte block, with -1
        // at offset 8 as a marker the calls must leave alone.
        var b = Native.Zeroed<google.protobuf.@internal.ata>(12);
        var e = (google.protobuf.@internal.ata*)((byte*)b + 4);
        *(int*)((byte*)b + 8) = -1;
        M.RepeatedPtrFieldEnd((google.protobuf.wg*)to, e);
        M.RepeatedPtrFieldBegin((google.protobuf.wg*)to, b);
        // End lies two 4-byte slots past begin, so 8 bytes, matching size 2.
        Assert.Equal(8, At(e, 0) - At(b, 0));
        Assert.Equal(-1, At(b, 8));
        int i = 0;
        // The walk visits exactly the two copied elements; dereferencing the iterator's slot gives
        // the element, whose value must match the source element at the same index.
        for (; M.TrailingIteratorsDiffer(b, e); i++, M.AdvanceTrailingIterator(b))
            Assert.Equal(At(El(from, i), 8), At((void*)*(int*)*(int*)b, 8));
        Assert.Equal(2, i);
        Assert.Equal("xy", Native.Read((std.di*)At(El(to, 0), 4)));
        Assert.Equal(0, At(El(to, 2), 8));
        Assert.Equal(3, *(int*)At(to, 12));
    }

    [Fact]
    public void CopyIntoItselfAndIntoAGrowingField() {
        var f = M.MutablePayloadFirstRepeated(M.NewPayloadMessage(null));
        Fill(f, 3, 5);
        // Copying a field into itself keeps its two elements and their values.
        M.CopyAssignSessionField(f, f);
        Assert.Equal(2, M.GetSessionFieldSize(f));
        Assert.Equal(5, At(El(f, 1), 8));
        var from = M.MutablePayloadSecondRepeated(M.NewPayloadMessage(null));
        var to = M.MutablePayloadSecondRepeated(M.NewPayloadMessage(null));
        Fill(from, 1, 2, 3, 4, 5);
        Fill(to, 9);
        // Copying five elements into a one-element field grows it: the word at offset 8 reaches at
        // least 5, each element is a new block apart from the source, and values 1 to 5 carry over
        // in order.
        M.CopyAssignUserPresenceField(to, from);
        Assert.Equal(5, M.GetUserPresenceFieldSize(to));
        Assert.True(At(to, 8) >= 5);
        for (int i = 0; i < 5; i++) {
            Assert.True(El(to, i) != El(from, i));
            Assert.Equal(i + 1, At(El(to, i), 8));
        }
    }

    [Fact]
    public void SliceAndCopiedErrorStatus() {
        var s = Native.String("a text longer than sixteen");
        var sl = Native.Zeroed<leveldb.Slice>(8);
        // The slice points at the string's own data without copying and takes its length of 26.
        M.InitSliceFromString(sl, s);
        Assert.True(M.GetSliceData(sl) == M.StringData(s));
        Assert.Equal(26u, M.GetSliceSize(sl));
        // Builds a 10-byte state by hand: a length word of 5, the byte 2 at index 4, then the
        // letters a to e.
        var state = (sbyte*)M.NewArray(10);
        *(int*)state = 5;
        state[4] = 2;
        for (int i = 0; i < 5; i++) state[5 + i] = (sbyte)('a' + i);
        Dirty(8);
        var a = Native.Zeroed<leveldb.Status>(4);
        *(int*)a = (int)state;
        var b = Native.Zeroed<leveldb.Status>(4);
        // CopyStatus must make a new block holding the same ten bytes, and destroying the copy
        // brings the block count back to this value.
        int used = M.HeapBlocksInUse;
        M.CopyStatus(b, a);
        Assert.False(M.StatusIsOk(b));
        var copy = (sbyte*)At(b, 0);
        Assert.True(copy != state);
        Assert.True(new Span<byte>(copy, 10).SequenceEqual(new Span<byte>(state, 10)));
        M.DestroyStatus(b);
        Assert.Equal(used, M.HeapBlocksInUse);
        M.DestroyStatus(a);
        var h = Native.Zeroed<msclr.interop.details.asu>(8);
        *(int*)((byte*)h + 4) = -1;
        // Allocating a 10-byte buffer and releasing it returns the same pointer, leaves word 0 at
        // zero and keeps the preset -1 at offset 4; the caller then frees it with DeleteArray.
        var buf = M.GetStaticHeapBuffer(M.AllocateStaticHeapBuffer(h, 10));
        Assert.True(buf != null && M.ReleaseStaticHeapBuffer(h) == buf);
        Assert.Equal(0, At(h, 0));
        Assert.Equal(-1, At(h, 4));
        M.DeleteArray(buf);
    }

    [Fact]
    public void OkStatusCopiedStaysOk() {
        var a = Native.Zeroed<leveldb.Status>(8);
        var b = Native.Zeroed<leveldb.Status>(8);
        *(int*)((byte*)a + 4) = *(int*)((byte*)b + 4) = -1;
        M.InitOkStatus(a);
        int used = M.HeapBlocksInUse;
        // Copying an OK status keeps both OK, keeps the -1 at offset 4 of each, and destroying the
        // copy leaves the block count unchanged.
        M.CopyStatus(b, a);
        Assert.True(M.StatusIsOk(a) && M.StatusIsOk(b));
        Assert.Equal(-1, At(a, 4) & At(b, 4));
        M.DestroyStatus(b);
        Assert.Equal(used, M.HeapBlocksInUse);
    }
}
