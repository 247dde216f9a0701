// Stand-in for the C runtime and operator new/delete: a heap that serves blocks below 2 GiB, so
// that the routines can keep pointers in 32-bit words, and the stdio calls handed on to libc.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal unsafe partial class Module1 {

    private const uint HeapSize = 0x20000000u;
    private const int LiveMark = 0x4556494C;
    private static readonly object heapLock = new object();
    private static readonly Dictionary<uint, uint> freeBlocks = new Dictionary<uint, uint>();
    private static byte* heapNext;
    private static byte* heapEnd;

    /// <summary>
    /// Blocks handed out by @new and not yet returned, for the tests to see what a routine frees.
    /// </summary>
    internal static int HeapBlocksInUse;

    [DllImport("libc", EntryPoint = "mmap")]
    private static extern void* Mmap(void* addr, nuint length, int prot, int flags, int fd, nint offset);

    [DllImport("libc", EntryPoint = "munmap")]
    private static extern int Munmap(void* addr, nuint length);

    /// <summary>
    /// Reserves the region at the first free one of a few low addresses (PROT_READ|PROT_WRITE,
    /// MAP_PRIVATE|MAP_ANONYMOUS|MAP_NORESERVE|MAP_FIXED_NOREPLACE).
    /// </summary>
    private static void ReserveHeap() {
        for (ulong at = 0x10000000; at < 0x70000000; at += 0x10000000) {
            void* p = Mmap((void*)at, HeapSize, 3, 0x02 | 0x20 | 0x4000 | 0x100000, -1, 0);
            if ((ulong)p == at) {
                heapNext = (byte*)p;
                heapEnd = (byte*)p + HeapSize;
                return;
            }
            if ((long)p != -1) {
                Munmap(p, HeapSize);
            }
        }
        throw new OutOfMemoryException("bad allocation");
    }

    /// <summary>
    /// Each block has an 8-byte header, its rounded size and a live mark; freed blocks wait in a
    /// list per size, linked through their first word.
    /// </summary>
    internal static void* @new(uint _Size) {
        uint size = _Size > HeapSize - 16u ? HeapSize : (_Size + 7u) & ~7u;
        lock (heapLock) {
            if (heapNext == null) {
                ReserveHeap();
            }
            byte* block;
            if (freeBlocks.TryGetValue(size, out uint head) && head != 0u) {
                block = (byte*)head;
                freeBlocks[size] = *(uint*)(block + 8);
            } else {
                if (size > heapEnd - heapNext - 8) {
                    throw new OutOfMemoryException("bad allocation");
                }
                block = heapNext;
                heapNext += size + 8u;
                *(uint*)block = size;
            }
            *(int*)(block + 4) = LiveMark;
            HeapBlocksInUse++;
            return block + 8;
        }
    }

    internal static void delete(void* block, uint size) {
        if (block == null) {
            return;
        }
        byte* header = (byte*)block - 8;
        lock (heapLock) {
            if (*(int*)(header + 4) != LiveMark) {
                throw new InvalidOperationException("delete of a block that is not live");
            }
            *(int*)(header + 4) = 0;
            freeBlocks.TryGetValue(*(uint*)header, out uint head);
            *(uint*)block = head;
            freeBlocks[*(uint*)header] = (uint)header;
            HeapBlocksInUse--;
        }
    }

    /// <summary>
    /// Returns a block from cbh or AllocateBlock: one of 4096 bytes or more came from cci, which keeps the
    /// real block's address in the word before it.
    /// </summary>
    internal static void FreeBlock(void* block, uint size) {
        if (size >= 4096u) {
            delete((void*)*((int*)block - 1), size + 35u);
        } else {
            delete(block, size);
        }
    }

    internal static void DeleteArray(sbyte* block) {
        delete(block, 0u);
    }

    internal static void* NewArray(uint size) {
        return @new(size);
    }

    internal static void* memmove(void* destination, void* source, uint count) {
        Buffer.MemoryCopy(source, destination, count, count);
        return destination;
    }

    internal static void abort() {
        Environment.Exit(3);
    }

    internal static void _invalid_parameter_noinfo_noreturn() {
        abort();
    }

    [DllImport("libc")]
    internal static extern int fgetc(_iobuf* file);

    [DllImport("libc")]
    internal static extern int fputc(int c, _iobuf* file);

    [DllImport("libc")]
    internal static extern int ungetc(int c, _iobuf* file);
}
