using System;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;
using static Module1;

public unsafe class CoreTests {

    [Fact]
    public void HeapBlocksAreAllocatedAndFreedBySize() {
        int before = HeapBlocksInUse;
        std.aty* nodes = dph(null, 3);
        dtk(null, nodes);
        Assert.True(doz(null, 0) == null);
        Assert.Equal(before, HeapBlocksInUse);

        byte* big = (byte*)cbz(5000);
        Assert.Equal(0u, (uint)big % 32u);
        byte* raw = (byte*)*((int*)big - 1);
        Assert.InRange((long)(big - raw), 1, 35);
        FreeBlock(big, 5000);
        Assert.Equal(before, HeapBlocksInUse);

        Assert.Equal(uint.MaxValue, duz(82595525));
        Assert.Equal(60u, dva(3));
        Assert.Equal("bad allocation", Assert.Throws<OutOfMemoryException>(() => doz(null, 82595525)).Message);
    }

    [Fact]
    public void CharactersAndBytes() {
        sbyte* text = Native.Text("abcabd");
        Assert.Equal(6u, byu(text));
        Assert.Equal(0u, byu(Native.Text("")));
        Assert.Equal(-1, cgp(text, text + 3, 3));
        Assert.Equal(1, cgp(text + 3, text, 3));
        Assert.Equal(0, cgp(text, text + 3, 2));
        sbyte d = (sbyte)'d';
        Assert.True(cgq(text, 6, &d) == text + 5);
        Assert.True(cgq(text, 5, &d) == null);
        ccp(text + 1, text, 4);
        Assert.Equal("aabcad", new string(text));
        Assert.True(dyp(text, 2, Native.Text("aa"), 2));
        Assert.False(dyp(text, 2, text, 3));

        sbyte* digits = Native.Text("....");
        Assert.Equal("305", new string(dwn(digits + 3, 305), 0, 3));
        uint* pair = Native.Zeroed<uint>(8);
        pair[0] = 7;
        pair[1] = 0x80000000u;
        Assert.True(cbd(pair, pair + 1) == pair + 1);
        Assert.True(cbr(pair, pair + 1) == pair);
    }

    [Fact]
    public void StringsAssignAppendInsertFindAndCompare() {
        std.di* s = Native.String("0123456789");
        cjp(s, s);
        Assert.Equal("01234567890123456789", Native.Read(s));
        dwh(s, 2, cdr(s) + 1, 4);
        Assert.Equal("011234234567890123456789", Native.Read(s));
        Assert.Equal(6u, cjk(s, Native.Text("23"), 4));
        Assert.Equal(uint.MaxValue, cjk(s, Native.Text("x"), 0));
        Assert.Equal(24u, cjk(s, Native.Text(""), 24));

        ResizeString(s, 3, 0);
        ResizeString(s, 5, (sbyte)'z');
        Assert.Equal("011zz", Native.Read(s));
        Assert.Equal((sbyte)'z', *StringCharAt(s, 4));
        Assert.True(drh(s, Native.Text("011zz")));
        Assert.True(drw(s, Native.Text("011z")));
        Assert.False(drh(s, Native.String("011zy")));

        ceg(s, cdr(s) + 1, 3);
        Assert.Equal("11z", Native.Read(s));
        ceb((std.fd*)s, 3);
        Assert.Equal("invalid string position", Assert.Throws<ArgumentOutOfRangeException>(() => ceb((std.fd*)s, 4)).Message);
        Assert.Throws<ArgumentOutOfRangeException>(() => dwh(s, 4, Native.Text("x")));
    }

    [Fact]
    public void StringListsGrowCopyMoveAndDestroy() {
        std.di* s = Native.String("abcdefghijklmnopqrstuvwxyz0123456789ABCD");
        cjp(s, s);
        Assert.Equal(80u, cdq(s));
        std.di* moved = Native.String("moved into the list, a long one");
        int before = HeapBlocksInUse;
        std.mn* list = InitStringVector(Native.Zeroed<std.mn>(12));
        for (int i = 0; i < 5; i++) {
            PushBackString(list, s);
        }
        PushBackStringMove(list, moved);
        Assert.Equal(0u, cdq(moved));
        Assert.Equal(6u, GetStringCount(list));
        for (uint i = 0; i < 5; i++) {
            Assert.Equal(Native.Read(s), Native.Read(GetStringAt(list, i)));
        }
        Assert.Equal("moved into the list, a long one", Native.Read(GetStringAt(list, 5)));

        std.di* copies = (std.di*)Native.Zeroed<byte>(48);
        std.di* end = dwc(list, GetStringAt(list, 4), GetStringAt(list, 6), copies);
        Assert.True((byte*)end == (byte*)copies + 48);
        Assert.Equal("moved into the list, a long one", Native.Read((std.di*)((byte*)copies + 24)));

        std.mn* other = MoveStringVector(Native.Zeroed<std.mn>(12), list);
        Assert.Equal(0u, GetStringCount(list));
        DestroyStringVector(other);
        Assert.Equal(0u, GetStringCount(other));
        DestroyString(copies);
        DestroyString((std.di*)((byte*)copies + 24));
        delete(copies, 48);
        delete(list, 12);
        delete(other, 12);
        Assert.Equal(before - 1, HeapBlocksInUse);
    }

    [Fact]
    public void LockGuardsSharedWork() {
        syncer.Mutex* mutex = chj(Native.Zeroed<syncer.Mutex>(24));
        int* counter = Native.Zeroed<int>(4);
        ThreadStart work = () => {
            syncer.Lock* guard = Native.Zeroed<syncer.Lock>(4);
            for (int i = 0; i < 20000; i++) {
                cho(guard, mutex);
                chl(mutex);
                *counter = *counter + 1;
                chm(mutex);
                chp(guard);
            }
        };
        var threads = new[] { new Thread(work), new Thread(work) };
        Array.ForEach(threads, t => t.Start());
        Array.ForEach(threads, t => t.Join());
        Assert.Equal(40000, *counter);
        chk(mutex);
    }

    [Fact]
    public void ComResultsAndVariants() {
        ccr(1);
        Assert.Equal(unchecked((int)0x80004005), Assert.Throws<COMException>(() => ccr(unchecked((int)0x80004005))).HResult);

        byte* bstr = Native.Zeroed<byte>(14);
        *(int*)bstr = 8;
        "wxyz".AsSpan().CopyTo(new Span<char>(bstr + 4, 4));
        _variant_t* source = Native.Zeroed<_variant_t>(16);
        *(ushort*)source = 8;
        *(int*)((byte*)source + 8) = (int)(bstr + 4);
        _variant_t* copy = ccv(Native.Zeroed<_variant_t>(16), source);
        char* text = (char*)*(int*)((byte*)copy + 8);
        Assert.True(text != bstr + 4);
        Assert.Equal("wxyz", new string(text, 0, 4));
        Assert.Equal(8, *((int*)text - 1));

        *(ushort*)source = 15;
        Assert.Equal(unchecked((int)0x80020008), Assert.Throws<COMException>(() => ccv(Native.Zeroed<_variant_t>(16), source)).HResult);

        long* vtable = Native.Zeroed<long>(24);
        vtable[1] = (long)(nint)(delegate*<void*, uint>)&AddRef;
        int* unknown = Native.Zeroed<int>(4);
        *unknown = (int)vtable;
        *(ushort*)source = 13;
        *(int*)((byte*)source + 8) = (int)unknown;
        copy = ccv(Native.Zeroed<_variant_t>(16), source);
        Assert.Equal((int)unknown, *(int*)((byte*)copy + 8));
        Assert.Equal(1, addRefs);
    }

    static int addRefs;
    static uint AddRef(void* p) => (uint)++addRefs;

    [Fact]
    public void ChangesAreEmptyOnlyWithoutCountsAndFlags() {
        syncer.Changes* changes = Native.Zeroed<syncer.Changes>(560);
        *(int*)((byte*)changes + 556) = -1;
        Assert.True(ChangesIsEmpty(changes, false));
        *(int*)((byte*)changes + 120) = 1;
        Assert.True(ChangesIsEmptyIgnoringPresence(changes));
        Assert.False(ChangesIsEmpty(changes, false));
        *((byte*)changes + 133) = 1;
        Assert.True(ChangesSecondFlag(changes));
        Assert.False(ChangesIsEmptyIgnoringPresence(changes));
    }

    [Fact]
    public void IdTypeFollowsTheCharacter() {
        Assert.Equal(2, (int)IdTypeFromChar((sbyte)'C'));
        Assert.Equal(28, (int)IdTypeFromChar((sbyte)'c'));
        Assert.Equal(57, (int)IdTypeFromChar((sbyte)'5'));
        Assert.Equal(97, (int)IdTypeFromChar((sbyte)'-'));
    }
}
