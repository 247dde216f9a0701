/*
 * Tests the tree, callable-holder and vector routines on memory laid out by hand for 32-bit
 * pointers, which are stored as int. Native.Zeroed takes a byte count, and HeapBlocksInUse is read
 * before and after a routine to show which blocks it allocates or frees. Callable builds a fake
 * object with a vtable, and Node and Walk build and walk tree nodes in the layout the routines
 * expect.
 */
using System.Collections.Generic;
using Xunit;

public unsafe class ContainerTests {
    /// <summary>
    /// DoCall returns these in turn, with calls as its index; dealloc records how DeleteThis was
    /// asked to free.
    /// </summary>
    static int[] elems = { 0x1000, 0x2000, 0x3000 };
    static int calls, dealloc;
    static void* DoCall(void* c) => (void*)elems[calls++];
    static void DeleteThis(void* c, bool d) => dealloc = d ? 1 : 2;

    /// <summary>
    /// The object's first int points at five 8-byte slots: slot 2 returns the next of elems, and
    /// slot 4 sets dealloc to 1 when told to free and to 2 otherwise.
    /// </summary>
    static int* Callable() {
        long* vt = Native.Zeroed<long>(40);
        vt[2] = (long)(nint)(delegate*<void*, void*>)&DoCall;
        vt[4] = (long)(nint)(delegate*<void*, bool, void>)&DeleteThis;
        int* c = Native.Zeroed<int>(8);
        c[0] = (int)vt;
        return c;
    }

    /// <summary>
    /// The left link is at 0, the parent at 4, the right at 8, the colour at 12 and the head flag
    /// at 13, with the key from 16; a null link makes the node point at itself, as an empty head
    /// does.
    /// </summary>
    static byte* Node(uint size, byte* l, byte* p, byte* r, byte col) {
        byte* n = Native.Zeroed<byte>(size);
        *(int*)n = (int)(l == null ? n : l);
        *(int*)(n + 4) = (int)(p == null ? n : p);
        *(int*)(n + 8) = (int)(r == null ? n : r);
        n[12] = col;
        return n;
    }

    /// <summary>
    /// Walks in order from the head's left link, the smallest node. The next node is the leftmost
    /// of the right subtree when one exists; otherwise the walk climbs while it comes up from a
    /// right child, and reaching the head ends the walk.
    /// </summary>
    static List<int> Walk(byte* h) {
        var r = new List<int>();
        byte* n = (byte*)*(int*)h;
        while (n != h) {
            r.Add(*(int*)(n + 16));
            byte* p = (byte*)*(int*)(n + 8);
            // A zero flag means the right link is a real node, not the head.
            if (p[13] == 0) {
                while (((byte*)*(int*)p)[13] == 0) p = (byte*)*(int*)p;
            } else {
                while ((p = (byte*)*(int*)(n + 4)) != h && *(int*)(p + 8) == (int)n) n = p;
            }
            n = p;
        }
        return r;
    }

    [Fact]
    public void IteratorYieldsEachElementThenEmpties() {
        var it = Native.Zeroed<std.atp>(48);
        Module1.InitElementIterator(it);
        int* c = Callable();
        // c is a block of its own, so it is held remotely, and destroying must call the delete
        // slot with true, which gives dealloc 1.
        Module1.FunctionSetImpl((std.mv*)it, (std.nh*)c);
        calls = 0;
        *(int*)((byte*)it + 44) = -1;
        // Each increment calls the callable once, so both readings give 0x1000, then 0x2000, then
        // 0x3000.
        foreach (int e in elems) {
            Module1.IncrementAtp(it);
            Assert.Equal(e, *(int*)Module1.ResponseSlotPointer((std.atc*)it));
            Assert.True(Module1.ResponseIteratorCurrent((std.ash*)it) == (void*)e);
        }
        Module1.DestroyFunction((std.mv*)it);
        Assert.Equal(1, dealloc);
        Assert.True(Module1.FunctionIsEmpty((std.mv*)it));
    }

    [Fact]
    public void EmptyFunctionThrowsAndLocalCallableIsNotFreed() {
        var it = Module1.InitElementIterator(Native.Zeroed<std.atq>(48));
        // Advancing an iterator that holds no callable throws "bad function call".
        var ex = Assert.Throws<System.InvalidOperationException>(() => Module1.IncrementAtq(it));
        Assert.Equal("bad function call", ex.Message);
        dealloc = 0;
        Module1.DestroyFunction((std.ms*)it);
        var f = (std.mv*)Native.Zeroed<byte>(48);
        *(int*)f = *Callable();
        Module1.FunctionSetImpl(f, (std.nh*)f);
        Assert.True(Module1.FunctionIsLocal(f));
        // A local callable is deleted with false, which gives dealloc 2, because its memory is not
        // a block of its own.
        Module1.DestroyFunction((std.mu*)f);
        Assert.Equal(2, dealloc);
        Assert.True(Module1.FunctionIsEmpty(f));
    }

    [Fact]
    public void SectionSetInsertsInOrderAndDestroys() {
        int* set = Native.Zeroed<int>(8);
        // The 20 bytes hold the links, the colour, the flag and a 4-byte key.
        byte* h = Node(20, null, null, null, 1);
        h[13] = 1;
        set[0] = (int)h;
        var res = Native.Zeroed<std.arb>(4);
        // The 28 bytes hold the begin and end pointers in r[0] and r[1] and the keys 3, 1, 4, 1, 5
        // after them.
        int* r = Native.Zeroed<int>(28);
        new System.Span<int>(new[] { 3, 1, 4, 1, 5 }).CopyTo(new System.Span<int>(r + 2, 5));
        Module1.InitSectionTypeRange((std.aqu*)r, (proto.section.Section_Type*)(r + 2), (proto.section.Section_Type*)(r + 7));
        int before = Module1.HeapBlocksInUse;
        var nodes = new Dictionary<int, int>();
        for (var key = (proto.section.Section_Type*)r[0]; key != (proto.section.Section_Type*)r[1]; key++) {
            int k = (int)*key;
            // The second 1 returns the node from the first insert and allocates nothing, so five
            // keys yield four nodes and four blocks.
            Module1.EmplaceHintSectionType((std.asn*)set, res, default, key);
            Assert.Equal(k, *(int*)(*(int*)res + 16));
            if (nodes.ContainsKey(k)) Assert.Equal(nodes[k], *(int*)res);
            nodes[k] = *(int*)res;
        }
        Assert.Equal(4, set[1]);
        Assert.Equal(before + 4, Module1.HeapBlocksInUse);
        Assert.Equal(new[] { 1, 3, 4, 5 }, Walk(h));
        // The head's right link points at the largest node, whose key is 5.
        Assert.Equal(5, *(int*)(*(int*)(h + 8) + 16));
        Module1.DestroyArt((std.art*)set);
        // The four nodes and the head are freed, one block fewer than before, and the head pointer
        // and size are zeroed.
        Assert.Equal(before - 1, Module1.HeapBlocksInUse);
        Assert.Equal(0, set[0] | set[1]);
    }

    [Theory]
    [InlineData(72)]
    [InlineData(48)]
    public void SubtreeErasedWholeWithLongKeys(uint size) {
        // Each key is longer than the inline string buffer, so every node owns a heap buffer as
        // well.
        byte* h = Node(size, null, null, null, 1);
        h[13] = 1;
        byte* r = Node(size, null, h, null, 1);
        byte* a = Node(size, h, r, h, 0);
        byte* b = Node(size, h, r, h, 0);
        *(int*)r = (int)a;
        *(int*)(r + 8) = (int)b;
        foreach (byte* n in new[] { r, a, b }) {
            Module1.InitEmptyString((std.di*)(n + 16));
            Module1.StringAssign((std.di*)(n + 16), Native.Text("a key longer than sixteen"));
        }
        int before = Module1.HeapBlocksInUse;
        if (size == 72) Module1.EraseSubtree(null, (std.avc*)r);
        else Module1.EraseSubtree(null, (std.avf*)r);
        // Three nodes plus their three string buffers make six blocks.
        Assert.Equal(before - 6, Module1.HeapBlocksInUse);
        var e = Native.Zeroed<std.aym>(32);
        Module1.StringAssign((std.di*)e, Native.Text("another key longer than sixteen"));
        before = Module1.HeapBlocksInUse;
        // With 1, both the entry's string buffer and the 32-byte entry itself are freed.
        Module1.DeleteMapEntry(e, 1);
        Assert.Equal(before - 2, Module1.HeapBlocksInUse);
    }

    [Fact]
    public void RequestNodesProxiesAndCharVector() {
        int before = Module1.HeapBlocksInUse;
        var set = Module1.InitRequestSet(Native.Zeroed<std.aou>(8));
        byte* h = (byte*)*(int*)set;
        Assert.Equal((int)h, *(int*)(h + 4));
        Assert.Equal(1, h[13]);
        int* sp = Native.Zeroed<int>(8);
        sp[0] = 0x1234;
        // The value is moved out of sp, so the key becomes 0x1234 and sp is zeroed; the node's
        // links point at the head.
        byte* n = (byte*)Module1.BuyNode((std.aoz*)set, default, (std.aot*)sp);
        Assert.Equal(0x1234, *(int*)(n + 16));
        Assert.Equal(0, sp[0]);
        Assert.Equal((int)h, *(int*)(n + 8));
        Assert.Equal(0, n[12] | n[13]);
        Module1.FreeTreeNode((std.apj*)set, (std.apg*)n);
        var p = Module1.InitAqtProxy(Native.Zeroed<std.aqt>(8));
        Assert.Equal(*(int*)p, *(int*)(*(int*)p + 8));
        int* v = Native.Zeroed<int>(12);
        v[0] = (int)Module1.AllocateBlock(5000);
        v[1] = v[0] + 10;
        v[2] = v[0] + 5000;
        Module1.DestroyWcharVector((std.aox*)v);
        Assert.Equal(0, v[0] | v[1] | v[2]);
        // Still held are the four test buffers, the head and the proxy block; the node and the
        // 5000-byte block are gone.
        Assert.Equal(before + 6, Module1.HeapBlocksInUse);
    }
}
