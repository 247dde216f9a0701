// Stand-in for the protobuf and leveldb runtime parts that the routines call.

internal unsafe partial class Module1 {

    /// <summary>
    /// Makes room in a repeated field for n more elements (the rep grows to twice its total, at
    /// least to 4, keeping its allocated count and elements) and returns the slot at the size.
    /// </summary>
    private static int* ExtendRepeated(google.protobuf.@internal.RepeatedPtrFieldBase* f, int n) {
        int size = *(int*)((byte*)f + 4);
        int total = *(int*)((byte*)f + 8);
        int* rep = (int*)*(int*)((byte*)f + 12);
        if (size + n > total) {
            int grown = System.Math.Max(System.Math.Max(total * 2, size + n), 4);
            int* next = (int*)@new((uint)(4 + grown * 4));
            *next = 0;
            if (rep != null) {
                memmove(next, rep, (uint)(4 + *rep * 4));
                delete(rep, (uint)(4 + total * 4));
            }
            *(int*)((byte*)f + 8) = grown;
            *(int*)((byte*)f + 12) = (int)next;
            rep = next;
        }
        return rep + 1 + size;
    }

    /// <summary>
    /// MergeFrom for the 16-byte elements (Session, UserPresence): each source element goes into a
    /// cleared one past the size or a new one; has-bits are ORed, unknown fields appended.
    /// </summary>
    private static void MergeRepeated(google.protobuf.@internal.RepeatedPtrFieldBase* f, google.protobuf.@internal.RepeatedPtrFieldBase* other) {
        int n = *(int*)((byte*)other + 4);
        if (n == 0) {
            return;
        }
        int* to = ExtendRepeated(f, n);
        int* from = (int*)*(int*)((byte*)other + 12) + 1;
        int* rep = (int*)*(int*)((byte*)f + 12);
        int size = *(int*)((byte*)f + 4);
        for (int i = 0; i < n; i++) {
            if (size + i >= *rep) {
                to[i] = (int)NewMessage(16u);
                *rep += 1;
            }
            byte* e = (byte*)to[i];
            byte* s = (byte*)from[i];
            *(int*)(e + 8) |= *(int*)(s + 8);
            std.di* unknown = (std.di*)*(int*)(s + 4);
            if (unknown != null) {
                StringAppend(MutableUnknownFields(e), unknown);
            }
        }
        *(int*)((byte*)f + 4) = size + n;
    }

    internal static google.protobuf.MessageLite* GetOwnedMessage(google.protobuf.Arena* message_arena, google.protobuf.MessageLite* submessage, google.protobuf.Arena* submessage_arena) {
        return submessage;
    }

    internal static void dzv(google.protobuf.@internal.RepeatedPtrFieldBase* f, google.protobuf.@internal.RepeatedPtrFieldBase* other) {
        MergeRepeated(f, other);
    }

    internal static void dzx(google.protobuf.@internal.RepeatedPtrFieldBase* f, google.protobuf.@internal.RepeatedPtrFieldBase* other) {
        MergeRepeated(f, other);
    }

    internal static void flo(google.protobuf.amd* f, std.di* value) {
        int* slot = ExtendRepeated((google.protobuf.@internal.RepeatedPtrFieldBase*)f, 1);
        int* rep = (int*)*(int*)((byte*)f + 12);
        int size = *(int*)((byte*)f + 4);
        if (size >= *rep) {
            std.di* s = (std.di*)@new(24u);
            InitEmptyString(s);
            *slot = (int)s;
            *rep += 1;
        }
        cdt((uint)*slot, value);
        *(int*)((byte*)f + 4) = size + 1;
    }

    /// <summary>
    /// A leveldb state: the message length in the first 4 bytes, a code byte, then the message.
    /// </summary>
    internal static sbyte* fls(sbyte* state) {
        uint size = *(uint*)state + 5u;
        sbyte* copy = (sbyte*)NewArray(size);
        memmove(copy, state, size);
        return copy;
    }
}
