// Stand-in for the C++ library's streams, shared pointers and exception pointers.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

internal unsafe partial class Module1 {

    private static int classicFacet;
    private static int channelVtable;

    /// <summary>
    /// Clears a 148-byte stream and links it: its first word holds the basic_ios at +104, whose +40
    /// holds the buffer at +buffer.
    /// </summary>
    private static void LinkStream(byte* f, uint buffer) {
        new Span<byte>(f, 148).Clear();
        *(int*)f = (int)(f + 104);
        *(int*)(f + 144) = (int)(f + buffer);
    }

    /// <summary>
    /// _State is the flag of a class with a virtual base; the stand-in always builds its
    /// basic_ios. The buffer's mode bits are OpenModeToStringBufferMode's.
    /// </summary>
    internal static void cah(std.ds* f, int _Mode, int _State) {
        LinkStream((byte*)f, 24u);
        *(int*)((byte*)f + 16) = (int)((byte*)f + 104);
        *(int*)((byte*)f + 24 + 60) = OpenModeToStringBufferMode(_Mode);
    }

    /// <summary>
    /// Writes n bytes at the put pointer, moving the text to a larger block when it is full; a
    /// readable buffer's get area grows with it. A read-only buffer takes nothing and the stream
    /// goes bad.
    /// </summary>
    private static std.eo* Put(std.eo* f, byte* text, uint n) {
        byte* ios = (byte*)*(int*)f;
        byte* b = (byte*)*(int*)(ios + 40);
        int mode = *(int*)(b + 60);
        if ((mode & 2) != 0) {
            *(int*)(ios + 8) |= 4;
            return f;
        }
        byte* pbase = (byte*)*(int*)(b + 8);
        uint used = (uint)(*(int*)(b + 24) - (int)pbase);
        uint room = (uint)(*(int*)(b + 40) - (int)pbase);
        if (used + n > room) {
            uint grown = Math.Max(Math.Max(room * 2u, used + n), 32u);
            byte* block = (byte*)@new(grown);
            memmove(block, pbase, used);
            delete(pbase, room);
            if ((mode & 4) == 0) {
                *(int*)(b + 20) = (int)block + (*(int*)(b + 20) - *(int*)(b + 4));
                *(int*)(b + 4) = (int)block;
            }
            *(int*)(b + 8) = (int)block;
            *(int*)(b + 40) = (int)(block + grown);
            *(int*)(b + 60) = mode | 1;
            pbase = block;
        }
        memmove(pbase + used, text, n);
        int end = (int)(pbase + used + n);
        *(int*)(b + 24) = end;
        *(int*)(b + 56) = end;
        if ((mode & 4) == 0) {
            *(int*)(b + 36) = end;
        }
        return f;
    }

    internal static std.eo* cce(std.eo* _Ostr, sbyte* _Val) {
        return Put(_Ostr, (byte*)_Val, CharTraitsLength(_Val));
    }

    internal static std.eo* fix(std.eo* f, double _Val) {
        byte[] text = Encoding.ASCII.GetBytes(FormatG(_Val));
        fixed (byte* p = text) {
            return Put(f, p, (uint)text.Length);
        }
    }

    /// <summary>
    /// C's %g: six significant digits; the exponent form when the exponent is below -4 or 6 and
    /// above; trailing zeros dropped.
    /// </summary>
    private static string FormatG(double v) {
        if (!double.IsFinite(v)) {
            return double.IsNaN(v) ? "nan" : v > 0 ? "inf" : "-inf";
        }
        string e = v.ToString("E5", CultureInfo.InvariantCulture);
        int at = e.IndexOf('E');
        int x = int.Parse(e.Substring(at + 1), CultureInfo.InvariantCulture);
        if (x < -4 || x >= 6) {
            return TrimZeros(e.Substring(0, at)) + (x < 0 ? "e-" : "e+") + Math.Abs(x).ToString("00");
        }
        return TrimZeros(v.ToString("F" + (5 - x), CultureInfo.InvariantCulture));
    }

    private static string TrimZeros(string s) {
        return s.Contains('.') ? s.TrimEnd('0').TrimEnd('.') : s;
    }

    internal static void cag(std.ds* f) {
        byte* b = (byte*)*(int*)((byte*)f + 40);
        if ((*(int*)(b + 60) & 1) != 0) {
            delete((void*)*(int*)(b + 8), (uint)(*(int*)(b + 40) - *(int*)(b + 8)));
            *(int*)(b + 60) &= ~1;
        }
        fit((std.eq*)b);
    }

    internal static void fha(std.er* f) {
        *(int*)((byte*)f + 40) = 0;
    }

    internal static sbyte* fhj(std.eq* f) {
        return (sbyte*)*(int*)((byte*)f + 20);
    }

    internal static sbyte* fhk(std.eq* f) {
        return (sbyte*)*(int*)((byte*)f + 4);
    }

    internal static void StreamBufferGbump(std.eq* f, int _Off) {
        *(int*)((byte*)f + 20) += _Off;
    }

    internal static void fit(std.eq* f) {
        *(int*)((byte*)f + 4) = 0;
        *(int*)((byte*)f + 8) = 0;
        *(int*)((byte*)f + 20) = 0;
        *(int*)((byte*)f + 24) = 0;
        *(int*)((byte*)f + 36) = 0;
        *(int*)((byte*)f + 40) = 0;
    }

    /// <summary>
    /// A locale's +0 is its char codecvt facet; 0 stands for the classic locale, whose facet (made
    /// once) always needs no conversion.
    /// </summary>
    internal static std.eb* cpi(std.locale* _Loc) {
        int facet = *(int*)_Loc;
        if (facet == 0) {
            if (classicFacet == 0) {
                byte* p = (byte*)@new(8u);
                *(int*)p = 0;
                *(int*)(p + 4) = 1;
                classicFacet = (int)p;
            }
            facet = classicFacet;
        }
        return (std.eb*)facet;
    }

    internal static bool fif(std.codecvt_base* f) {
        return *((byte*)f + 4) != 0;
    }

    /// <summary>
    /// Mode bits as ios_base's: 1 in, 2 out, 8 app, 16 trunc. Writing opens the file as C's
    /// fopen would ("a" with app, "r+" for in and out without trunc, else "w") and closes it
    /// again; reading takes the whole file into the get area, one low-heap block.
    /// </summary>
    internal static void dcz(std.aov* f, sbyte* _Filename, int _Mode, int _Prot) {
        LinkStream((byte*)f, 16u);
        byte* b = (byte*)f + 16;
        string path = new string(_Filename);
        byte[] bytes = null;
        try {
            if ((_Mode & 10) != 0) {
                FileMode how = (_Mode & 8) != 0 ? FileMode.Append : (_Mode & 17) == 1 ? FileMode.Open : FileMode.Create;
                new FileStream(path, how, FileAccess.Write).Dispose();
            }
            if ((_Mode & 1) != 0) {
                bytes = File.ReadAllBytes(path);
            }
        } catch (Exception e) when (e is IOException or UnauthorizedAccessException or ArgumentException) {
            *(int*)((byte*)f + 104 + 8) = 2;
            return;
        }
        if (bytes != null && bytes.Length != 0) {
            byte* block = (byte*)@new((uint)bytes.Length);
            bytes.AsSpan().CopyTo(new Span<byte>(block, bytes.Length));
            *(int*)(b + 4) = (int)block;
            *(int*)(b + 20) = (int)block;
            *(int*)(b + 36) = (int)(block + bytes.Length);
        }
    }

    internal static void cjs(std.aov* f) {
        byte* b = (byte*)*(int*)((byte*)f + 40);
        int block = *(int*)(b + 4);
        delete((void*)block, (uint)(*(int*)(b + 36) - block));
        fit((std.eq*)b);
    }

    /// <summary>
    /// getline: a stream that is not good only gains the fail bit. Else the string takes the chars
    /// up to the delimiter, which is taken and dropped; running into the end of the data sets eof,
    /// and fail too when no char at all was taken.
    /// </summary>
    internal static std.ep* frp(std.ep* _Istr, std.di* _Str, sbyte _Delim) {
        byte* ios = (byte*)*(int*)_Istr;
        int* state = (int*)(ios + 8);
        if (*state != 0) {
            *state |= 2;
            return _Istr;
        }
        byte* b = (byte*)*(int*)(ios + 40);
        sbyte* p = (sbyte*)*(int*)(b + 20);
        sbyte* end = (sbyte*)*(int*)(b + 36);
        sbyte* q = p;
        while (q != end && *q != _Delim) {
            q++;
        }
        StringAssign(_Str, p, (uint)(q - p));
        if (q == end) {
            *state |= p == end ? 3 : 1;
        } else {
            q++;
        }
        *(int*)(b + 20) = (int)q;
        return _Istr;
    }

    internal static void dzk(std.ep._Sentry_base* f) {
    }

    /// <summary>
    /// The last use calls the block's _Destroy (vtable slot 0), then lets go of the weak hold the
    /// uses share; the last weak hold calls _Delete_this (slot 1).
    /// </summary>
    internal static void cgw(uint _Rep) {
        byte* rep = (byte*)_Rep;
        var vtable = (delegate*<void*, void>*)*(int*)rep;
        if (Interlocked.Decrement(ref *(int*)(rep + 4)) == 0) {
            vtable[0](rep);
            if (Interlocked.Decrement(ref *(int*)(rep + 8)) == 0) {
                vtable[1](rep);
            }
        }
    }

    internal static void dxh(std.asg* f, CLRLogChannel* _Px, std.co _Tag) {
        OwnChannel(f, _Px);
    }

    internal static void dxi(std.asg* f, FileLogChannel* _Px, std.co _Tag) {
        OwnChannel(f, _Px);
    }

    /// <summary>
    /// Both channel kinds share one vtable (made once): the control block keeps the channel at +12.
    /// </summary>
    private static void OwnChannel(std.asg* f, void* channel) {
        if (channelVtable == 0) {
            var vtable = (delegate*<void*, void>*)@new(16u);
            vtable[0] = &DestroyChannel;
            vtable[1] = &DeleteChannelBlock;
            channelVtable = (int)vtable;
        }
        byte* rep = (byte*)@new(16u);
        *(int*)rep = channelVtable;
        cgt((std._Ref_count_base*)rep);
        *(int*)(rep + 12) = (int)channel;
        *(int*)f = (int)channel;
        *(int*)((byte*)f + 4) = (int)rep;
    }

    private static void DestroyChannel(void* rep) {
        DeleteArray((sbyte*)*(int*)((byte*)rep + 12));
    }

    private static void DeleteChannelBlock(void* rep) {
        delete(rep, 16u);
    }

    internal static void __ExceptionPtrDestroy(void* _Ptr) {
        uint rep = *(uint*)((byte*)_Ptr + 4);
        if (rep != 0u) {
            cgw(rep);
        }
    }

    internal static void __ExceptionPtrCopy(void* _Dest, void* _Src) {
        int rep = *(int*)((byte*)_Src + 4);
        *(int*)_Dest = *(int*)_Src;
        *(int*)((byte*)_Dest + 4) = rep;
        if (rep != 0) {
            Interlocked.Increment(ref *(int*)((byte*)rep + 4));
        }
    }
}
