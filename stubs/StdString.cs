// Stand-in for the C++ library's std::string (24 bytes: 16 inline bytes or the heap pointer, size
// at +16, capacity at +20) and for the members of std::vector<std::string> that the routines call.
using System;

internal unsafe partial class Module1 {

    internal static void cen() {
        throw new ArgumentOutOfRangeException(null, "invalid string position");
    }

    /// <summary>
    /// Gives the string room for size + extra bytes and the NUL, keeping its text. The new
    /// capacity is the new size | 15, at least one and a half times the old, at most cbc; a source
    /// pointer inside the old text moves along to the new block.
    /// </summary>
    private static sbyte* StringReserve(std.di* f, uint size, uint extra, sbyte** source) {
        uint max = cbc(f);
        if (extra > max - size) {
            throw new ArgumentOutOfRangeException(null, "string too long");
        }
        uint capacity = *(uint*)((byte*)f + 20);
        sbyte* data = StringData(f);
        if (size + extra <= capacity) {
            return data;
        }
        uint grown = (size + extra) | 15u;
        if (capacity > max - capacity / 2u) {
            grown = max;
        } else if (grown < capacity + capacity / 2u) {
            grown = capacity + capacity / 2u;
        }
        sbyte* block = cbh(null, grown + 1u);
        uint length = StringSize(f);
        memmove(block, data, length + 1u);
        if (source != null && *source >= data && *source <= data + length) {
            *source = block + (*source - data);
        }
        if (capacity >= 16u) {
            FreeBlock(data, capacity + 1u);
        }
        *(sbyte**)f = block;
        *(uint*)((byte*)f + 20) = grown;
        return block;
    }

    /// <summary>
    /// The string's destructor: frees a heap text and leaves the string empty.
    /// </summary>
    internal static void DestroyString(std.di* f) {
        uint capacity = *(uint*)((byte*)f + 20);
        if (capacity >= 16u) {
            FreeBlock(*(sbyte**)f, capacity + 1u);
        }
        InitEmptyString(f);
    }

    internal static std.di* foq(std.di* f, std.di* _Right) {
        InitEmptyString(f);
        return StringAppend(f, _Right);
    }

    internal static std.di* foq(uint f, std.di* _Right) {
        return foq((std.di*)f, _Right);
    }

    internal static std.di* caf(uint f, std.di* _Right) {
        memmove((void*)f, _Right, 24u);
        InitEmptyString(_Right);
        return (std.di*)f;
    }

    internal static std.di* cdt(uint f, std.di* _Right) {
        if ((std.di*)f != _Right) {
            StringAssign((std.di*)f, StringData(_Right), StringSize(_Right));
        }
        return (std.di*)f;
    }

    internal static std.di* StringAssign(std.di* f, sbyte* _Ptr, uint _Count) {
        sbyte* data = StringReserve(f, 0u, _Count, &_Ptr);
        memmove(data, _Ptr, _Count);
        dfu(f, _Count);
        return f;
    }

    internal static std.di* StringAppend(std.di* f, sbyte* _Ptr, uint _Count) {
        uint size = StringSize(f);
        sbyte* data = StringReserve(f, size, _Count, &_Ptr);
        memmove(data + size, _Ptr, _Count);
        dfu(f, size + _Count);
        return f;
    }

    internal static std.di* StringAppend(std.di* f, uint _Count, sbyte _Ch) {
        uint size = StringSize(f);
        sbyte* data = StringReserve(f, size, _Count, null);
        new Span<sbyte>(data + size, (int)_Count).Fill(_Ch);
        dfu(f, size + _Count);
        return f;
    }

    /// <summary>
    /// The tail moves up first; a source inside the string is then read from where its bytes
    /// stand: those before the insertion point in place, the others n bytes further on.
    /// </summary>
    internal static std.di* StringInsert(std.di* f, uint _Off, sbyte* _Ptr, uint _Count) {
        uint size = StringSize(f);
        if (_Off > size) {
            cen();
        }
        sbyte* data = StringReserve(f, size, _Count, &_Ptr);
        sbyte* at = data + _Off;
        memmove(at + _Count, at, size - _Off + 1u);
        uint head = _Count;
        if (_Ptr >= data && _Ptr <= data + size && _Ptr + _Count > at) {
            head = _Ptr < at ? (uint)(at - _Ptr) : 0u;
        }
        memmove(at, _Ptr, head);
        memmove(at + head, _Ptr + head + _Count, _Count - head);
        *(uint*)((byte*)f + 16) = size + _Count;
        return f;
    }

    internal static bool dwg(std.di* f, sbyte* _Right) {
        return CharRangesEqual(StringData(f), StringSize(f), _Right, CharTraitsLength(_Right));
    }

    internal static void dfu(std.di* f, uint _Newsize) {
        *(uint*)((byte*)f + 16) = _Newsize;
        StringData(f)[_Newsize] = 0;
    }

    internal static uint cpf(sbyte* _Haystack, uint _Hay_size, uint _Start_at, sbyte* _Needle, uint _Needle_size) {
        if (_Needle_size > _Hay_size) {
            return uint.MaxValue;
        }
        for (uint at = _Start_at; at <= _Hay_size - _Needle_size; at++) {
            if (CharTraitsCompare(_Haystack + at, _Needle, _Needle_size) == 0) {
                return at;
            }
        }
        return uint.MaxValue;
    }

    internal static std.di* dyn(std.di* _First, std.di* _Last, std.di* _Dest, std.nb* _Al) {
        for (; _First != _Last; _First = (std.di*)((byte*)_First + 24)) {
            foq(_Dest, _First);
            _Dest = (std.di*)((byte*)_Dest + 24);
        }
        return _Dest;
    }

    internal static std.di* dsx(std.mn* f, uint _Whereptr, std.di* _Val) {
        return StringVectorInsert(f, _Whereptr, _Val, false);
    }

    internal static std.di* dta(std.mn* f, uint _Whereptr, std.di* _Val) {
        return StringVectorInsert(f, _Whereptr, _Val, true);
    }

    /// <summary>
    /// The vector is full: the new element is made in new storage first (the value may be one of
    /// the vector's own), then the old strings move across around it.
    /// </summary>
    private static std.di* StringVectorInsert(std.mn* f, uint _Whereptr, std.di* _Val, bool move) {
        uint size = GetStringCount(f);
        if (size == dwd(f)) {
            throw new ArgumentOutOfRangeException(null, "vector too long");
        }
        uint capacity = dwa(f, size + 1u);
        byte* block = (byte*)dwe((std.nb*)f, capacity);
        uint first = *(uint*)f;
        uint index = (_Whereptr - first) / 24u;
        std.di* made = (std.di*)(block + index * 24u);
        if (move) {
            caf((uint)made, _Val);
        } else {
            foq(made, _Val);
        }
        for (uint i = 0; i < size; i++) {
            caf((uint)(block + (i < index ? i : i + 1u) * 24u), (std.di*)(first + i * 24u));
        }
        if (first != 0u) {
            FreeBlock((void*)first, *(uint*)((byte*)f + 8) - first);
        }
        *(int*)f = (int)block;
        *(int*)((byte*)f + 4) = (int)(block + (size + 1u) * 24u);
        *(int*)((byte*)f + 8) = (int)(block + capacity * 24u);
        return made;
    }

    internal static void dfr(std.mn* f) {
        uint first = *(uint*)f;
        if (first != 0u) {
            for (uint at = first; at != *(uint*)((byte*)f + 4); at += 24u) {
                DestroyString((std.di*)at);
            }
            FreeBlock((void*)first, *(uint*)((byte*)f + 8) - first);
        }
        InitStringVector(f);
    }
}
