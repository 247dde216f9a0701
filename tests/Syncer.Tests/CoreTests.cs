/*
 * Pins the core routines with one test per area: heap blocks and size limits, character traits,
 * strings and string vectors, the mutex, COM results and VARIANT copies, the emptiness checks on
 * Changes, and IdTypeFromChar. Memory is built by hand with 32-bit pointers stored as int.
 * HeapBlocksInUse before and after each step shows that routines free what they allocate.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;
using static Module1;

public unsafe class CoreTests {

    [Fact]
    public void HeapBlocksAreAllocatedAndFreedBySize() {
        int before = HeapBlocksInUse;
        std.aty* nodes = AllocateSectionNodes(null, 3);
        FreeSectionNode(null, nodes);
        // A count of zero allocates nothing and returns null.
        Assert.True(AllocateAvuNodes(null, 0) == null);
        Assert.Equal(before, HeapBlocksInUse);

        byte* big = (byte*)AllocateBlock(5000);
        // A block this large is aligned to 32, and the int just below it holds the raw address
        // that FreeBlock releases.
        Assert.Equal(0u, (uint)big % 32u);
        byte* raw = (byte*)*((int*)big - 1);
        Assert.InRange((long)(big - raw), 1, 35);
        FreeBlock(big, 5000);
        Assert.Equal(before, HeapBlocksInUse);

        // The byte size of this many nodes would pass 32 bits, so it saturates to uint.MaxValue,
        // and allocating them throws.
        Assert.Equal(uint.MaxValue, AvuNodesByteSize(82595525));
        // Three section nodes of 20 bytes come to 60.
        Assert.Equal(60u, SectionNodesByteSize(3));
        Assert.Equal("bad allocation", Assert.Throws<OutOfMemoryException>(() => AllocateAvuNodes(null, 82595525)).Message);
    }

    [Fact]
    public void CharactersAndBytes() {
        sbyte* text = Native.Text("abcabd");
        Assert.Equal(6u, CharTraitsLength(text));
        Assert.Equal(0u, CharTraitsLength(Native.Text("")));
        // "abc" and "abd" differ at the third char, but the first two match.
        Assert.Equal(-1, CharTraitsCompare(text, text + 3, 3));
        Assert.Equal(1, CharTraitsCompare(text + 3, text, 3));
        Assert.Equal(0, CharTraitsCompare(text, text + 3, 2));
        sbyte d = (sbyte)'d';
        Assert.True(CharTraitsFind(text, 6, &d) == text + 5);
        Assert.True(CharTraitsFind(text, 5, &d) == null);
        // The ranges overlap: "abca" copied one place right over "abcabd" gives "aabcad", which
        // needs a backward-safe move.
        CharTraitsMove(text + 1, text, 4);
        Assert.Equal("aabcad", new string(text));
        Assert.True(CharRangesEqual(text, 2, Native.Text("aa"), 2));
        Assert.False(CharRangesEqual(text, 2, text, 3));

        sbyte* digits = Native.Text("....");
        // Digits are written backwards ending before the pointer, '5' then '0' then '3', and the
        // first digit's address comes back.
        Assert.Equal("305", new string(WriteUnsignedDigits(digits + 3, 305), 0, 3));
        uint* pair = Native.Zeroed<uint>(8);
        pair[0] = 7;
        pair[1] = 0x80000000u;
        // The compare is unsigned: 0x80000000 beats 7, though it is negative as an int.
        Assert.True(MaxUInt(pair, pair + 1) == pair + 1);
        Assert.True(MinUInt(pair, pair + 1) == pair);
    }

    [Fact]
    public void StringsAssignAppendInsertFindAndCompare() {
        std.di* s = Native.String("0123456789");
        // Appending a string to itself doubles it to 20 chars even though the source is its own
        // buffer.
        StringAppend(s, s);
        Assert.Equal("01234567890123456789", Native.Read(s));
        // The four chars "1234" come from the string's own buffer and go in at 2, giving 24 chars.
        StringInsert(s, 2, StringData(s) + 1, 4);
        Assert.Equal("011234234567890123456789", Native.Read(s));
        // "23" first occurs at 3, so a search from 4 finds the next one at 6.
        Assert.Equal(6u, StringFind(s, Native.Text("23"), 4));
        Assert.Equal(uint.MaxValue, StringFind(s, Native.Text("x"), 0));
        // An empty pattern is found at any offset up to the size, including the size itself.
        Assert.Equal(24u, StringFind(s, Native.Text(""), 24));

        ResizeString(s, 3, 0);
        ResizeString(s, 5, (sbyte)'z');
        Assert.Equal("011zz", Native.Read(s));
        Assert.Equal((sbyte)'z', *StringCharAt(s, 4));
        Assert.True(StringEquals(s, Native.Text("011zz")));
        Assert.True(StringNotEquals(s, Native.Text("011z")));
        Assert.False(StringEquals(s, Native.String("011zy")));

        // Assigning three chars of its own buffer gives "11z".
        StringAssign(s, StringData(s) + 1, 3);
        Assert.Equal("11z", Native.Read(s));
        // An offset equal to the size is allowed; one past it throws.
        CheckStringOffset((std.fd*)s, 3);
        Assert.Equal("invalid string position", Assert.Throws<ArgumentOutOfRangeException>(() => CheckStringOffset((std.fd*)s, 4)).Message);
        Assert.Throws<ArgumentOutOfRangeException>(() => StringInsert(s, 4, Native.Text("x")));
    }

    [Fact]
    public void StringListsGrowCopyMoveAndDestroy() {
        std.di* s = Native.String("abcdefghijklmnopqrstuvwxyz0123456789ABCD");
        StringAppend(s, s);
        Assert.Equal(80u, StringSize(s));
        std.di* moved = Native.String("moved into the list, a long one");
        int before = HeapBlocksInUse;
        std.mn* list = InitStringVector(Native.Zeroed<std.mn>(12));
        for (int i = 0; i < 5; i++) {
            // The 80-char string is past the inline buffer, so each copy allocates.
            PushBackString(list, s);
        }
        PushBackStringMove(list, moved);
        Assert.Equal(0u, StringSize(moved));
        Assert.Equal(6u, GetStringCount(list));
        for (uint i = 0; i < 5; i++) {
            Assert.Equal(Native.Read(s), Native.Read(GetStringAt(list, i)));
        }
        Assert.Equal("moved into the list, a long one", Native.Read(GetStringAt(list, 5)));

        std.di* copies = (std.di*)Native.Zeroed<byte>(48);
        // The last two strings are copied into raw storage of two 24-byte strings, and the end
        // pointer comes back.
        std.di* end = CopyConstructStringRange(list, GetStringAt(list, 4), GetStringAt(list, 6), copies);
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
        // The one block fewer is moved's buffer, which passed into the list and was freed with it.
        Assert.Equal(before - 1, HeapBlocksInUse);
    }

    [Fact]
    public void LockGuardsSharedWork() {
        syncer.Mutex* mutex = InitMutex(Native.Zeroed<syncer.Mutex>(24));
        int* counter = Native.Zeroed<int>(4);
        ThreadStart work = () => {
            syncer.Lock* guard = Native.Zeroed<syncer.Lock>(4);
            for (int i = 0; i < 20000; i++) {
                InitScopedLock(guard, mutex);
                LockMutex(mutex);
                *counter = *counter + 1;
                UnlockMutex(mutex);
                DestroyScopedLock(guard);
            }
        };
        // Two threads of 20000 increments reach 40000 only if no increment is lost under the
        // mutex.
        var threads = new[] { new Thread(work), new Thread(work) };
        Array.ForEach(threads, t => t.Start());
        Array.ForEach(threads, t => t.Join());
        Assert.Equal(40000, *counter);
        DestroyMutex(mutex);
    }

    [Fact]
    public void ComResultsAndVariants() {
        // A non-negative result passes; a negative one throws a COMException that carries it.
        CheckHResult(1);
        Assert.Equal(unchecked((int)0x80004005), Assert.Throws<COMException>(() => CheckHResult(unchecked((int)0x80004005))).HResult);

        // The BSTR is a 4-byte byte length of 8, four UTF-16 chars and a 2-byte terminator: 14
        // bytes, with the text pointer after the length.
        byte* bstr = Native.Zeroed<byte>(14);
        *(int*)bstr = 8;
        "wxyz".AsSpan().CopyTo(new Span<char>(bstr + 4, 4));
        _variant_t* source = Native.Zeroed<_variant_t>(16);
        *(ushort*)source = 8;
        *(int*)((byte*)source + 8) = (int)(bstr + 4);
        _variant_t* copy = CopyConstructVariant(Native.Zeroed<_variant_t>(16), source);
        char* text = (char*)*(int*)((byte*)copy + 8);
        // The copy gets its own buffer with the same text and length.
        Assert.True(text != bstr + 4);
        Assert.Equal("wxyz", new string(text, 0, 4));
        Assert.Equal(8, *((int*)text - 1));

        *(ushort*)source = 15;
        // Type 15 cannot be held in a VARIANT, so the copy fails with that HRESULT.
        Assert.Equal(unchecked((int)0x80020008), Assert.Throws<COMException>(() => CopyConstructVariant(Native.Zeroed<_variant_t>(16), source)).HResult);

        long* vtable = Native.Zeroed<long>(24);
        vtable[1] = (long)(nint)(delegate*<void*, uint>)&AddRef;
        int* unknown = Native.Zeroed<int>(4);
        *unknown = (int)vtable;
        *(ushort*)source = 13;
        *(int*)((byte*)source + 8) = (int)unknown;
        // An interface keeps the same pointer and gets one AddRef through vtable slot 1.
        copy = CopyConstructVariant(Native.Zeroed<_variant_t>(16), source);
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
        // The test pins these values for upper case, lower case, digit and '-'.
        Assert.Equal(2, (int)IdTypeFromChar((sbyte)'C'));
        Assert.Equal(28, (int)IdTypeFromChar((sbyte)'c'));
        Assert.Equal(57, (int)IdTypeFromChar((sbyte)'5'));
        Assert.Equal(97, (int)IdTypeFromChar((sbyte)'-'));
    }
}
