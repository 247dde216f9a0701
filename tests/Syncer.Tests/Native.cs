/*
 * Takes test memory from Module1.@new, zeroes it, and converts between .NET strings and the
 * library's string objects; the assembly attribute makes the tests run one at a time.
 */
using System;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Memory for the tests, all from the library's low heap as the routines need.
/// </summary>
internal static unsafe class Native {

    internal static T* Zeroed<T>(uint size) where T : unmanaged {
        byte* p = (byte*)Module1.@new(size);
        new Span<byte>(p, (int)size).Clear();
        return (T*)p;
    }

    internal static sbyte* Text(string s) {
        byte[] bytes = Encoding.ASCII.GetBytes(s);
        // One extra zeroed byte ends the ASCII copy.
        sbyte* p = Zeroed<sbyte>((uint)bytes.Length + 1u);
        bytes.AsSpan().CopyTo(new Span<byte>(p, bytes.Length));
        return p;
    }

    internal static std.di* String(string s) {
        // The 24-byte object is first set up empty, then given s's text.
        std.di* p = Zeroed<std.di>(24u);
        Module1.InitEmptyString(p);
        Module1.StringAssign(p, Text(s));
        return p;
    }

    internal static string Read(std.di* s) {
        // Reads exactly StringSize characters from StringData, so no terminator is needed.
        return new string(Module1.StringData(s), 0, (int)Module1.StringSize(s));
    }
}
