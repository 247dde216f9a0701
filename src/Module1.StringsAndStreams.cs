internal partial class Module1 {
  /// <summary>
  /// Placement form: no memory is allocated and _Size is ignored, so the caller must already own at
  /// least _Size bytes at _Where.
  /// </summary>
  internal static unsafe void* @new(uint _Size, void* _Where) {
    return _Where;
  }

  internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self) {
    __ExceptionPtrDestroy((void*)self);
  }

  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs) {
    // Returns self so that assignments can be chained.
    __ExceptionPtrCopy((void*)self, (void*)_Rhs);
    return self;
  }

  internal static int byt() {
    return int.MaxValue;
  }

  /// <summary>
  /// Counts the bytes before the first zero byte, so "abc" gives 3 and an empty string gives 0
  /// without entering the loop.
  /// </summary>
  internal static unsafe uint CharTraitsLength(sbyte* _First) {
    sbyte* _End;
    _End = _First;
    if (*_First != 0) {
      do {
        _End = _End + 1;
      } while (*_End != 0);
    }
    return (uint)(_End - _First);
  }

  internal static unsafe void CharTraitsAssign(sbyte* _Left, sbyte* _Right) {
    *_Left = *_Right;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CharTraitsEq(sbyte* _Left, sbyte* _Right) {
    return *_Left == *_Right;
  }

  internal static unsafe sbyte CharTraitsToCharType(int* _Meta) {
    return (sbyte)(*_Meta);
  }

  /// <summary>
  /// Widens through byte, so 0xFF becomes 255 rather than -1 and never matches the -1 from CharTraitsEof.
  /// </summary>
  internal static unsafe int CharTraitsToIntType(sbyte* _Ch) {
    return (byte)(*_Ch);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CharTraitsEqIntType(int* _Left, int* _Right) {
    return *_Left == *_Right;
  }

  /// <summary>
  /// Maps -1 to 0 and passes every other value through, so 65 stays 65.
  /// </summary>
  internal static unsafe int CharTraitsNotEof(int* _Meta) {
    int _Ch;
    _Ch = *(int*)_Meta;
    if (_Ch == -1) {
      return 0;
    }
    return _Ch;
  }

  internal static int CharTraitsEof() {
    return -1;
  }

  internal static unsafe void bzd(std._Container_base0* self) {
  }

  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe std._Container_base12* bze(std._Container_base12* self, std._Container_base12* _Right) {
    *(int*)self = 0;
    return self;
  }

  internal static unsafe void bzh(std._Iterator_base12* self, std._Container_base12* _Parent) {
    if (_Parent != null) {
      *(int*)self = *(int*)_Parent;
    }
  }

  internal static uint bzi(uint _Count) {
    return _Count;
  }

  internal static unsafe void* bzj(uint _Bytes) {
    return @new(_Bytes);
  }

  internal static void caa() {
    abort();
  }

  /// <summary>
  /// Fills the header words: level at 0, file at 4, line at 8, function at 12. It then initialises
  /// the embedded stream that starts at offset 16 and returns self.
  /// </summary>
  internal static unsafe syncer.@internal.LogStream* InitLogStream(syncer.@internal.LogStream* self, LogLevel level, sbyte* @file, int line, sbyte* function) {
    *(int*)self = (int)level;
    *(int*)((nint)self + 4) = (int)@file;
    *(int*)((nint)self + 8) = line;
    *(int*)((nint)self + 12) = (int)function;
    cah((std.ds*)((nint)self + 16), 3, 1);
    return self;
  }

  internal static unsafe void DestroyStringStream(std.ds* self) {
    std.ds* _Last;

    // Calls cag and then fha on the object at offset 104 rather than on self, in that order.
    _Last = (std.ds*)((nint)self + 104);
    cag(_Last);
    fha((std.er*)_Last);
  }

  /// <summary>
  /// This is DestroyStringStream applied to the stream at offset 16, which puts the target at 16+104.
  /// </summary>
  internal static unsafe void DestroyLogStream(syncer.@internal.LogStream* self) {
    std.ds* _Last;

    _Last = (std.ds*)((nint)self + 16 + 104);
    cag(_Last);
    fha((std.er*)_Last);
  }

  /// <summary>
  /// Putting back a byte is allowed only when the pointer from fhj is non-null and above the
  /// pointer from fhk. The byte must also be -1, equal the byte just before that pointer, or bit 2
  /// of the flags at offset 60 must be clear. On success the get position moves back one and the
  /// byte is written there unless it is -1. The result is 0 for -1 and the byte otherwise; any
  /// refusal returns -1.
  /// </summary>
  internal static unsafe int StringBufferPbackfail(std.el* self, int _Meta) {
    sbyte* _Pnext;

    _Pnext = fhj((std.eq*)self);
    if ((_Pnext != null) && ((nuint)_Pnext > (nuint)fhk((std.eq*)self))) {
      if (-1 == _Meta || (sbyte)_Meta == *(_Pnext - 1) || (*(int*)((nint)self + 60) & 2) == 0) {
        StreamBufferGbump((std.eq*)self, -1);
        if (-1 != _Meta) {
          *(sbyte*)fhj((std.eq*)self) = (sbyte)_Meta;
        }
        if (_Meta == -1) {
          return 0;
        }
        return _Meta;
      }
    }
    return -1;
  }

  internal static unsafe void cao(std.ev* self) {
  }

  internal static unsafe void car(std.ez* self) {
  }

  internal static unsafe void cas(std.fd* self) {
  }

  internal static unsafe sbyte* cat(sbyte* _Val) {
    return _Val;
  }

  internal static unsafe void cau(std.fd._Bxty* self) {
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool cav(std.fd* self) {
    // The capacity word at offset 20 decides the storage: 16 or more means the text lives in a
    // separate buffer whose address is at offset 0.
    return (byte)(((uint)*(int*)((nint)self + 20) < 16u) ? 0 : 1) != 0;
  }

  /// <summary>
  /// A capacity below 16 means the characters sit inline at the start of the object, so self itself
  /// is the data pointer.
  /// </summary>
  internal static unsafe sbyte* caw(std.fd* self) {
    sbyte* __retval;

    __retval = (sbyte*)self;
    if ((uint)*(int*)((nint)self + 20) >= 16u) {
      return *(sbyte**)self;
    }
    return __retval;
  }

  internal static unsafe std.fh* cax(std.fh* self, std.fh* _Al) {
    return self;
  }

  internal static unsafe std.fd* cay(std.ev* self) {
    return (std.fd*)self;
  }

  internal static unsafe std.fd* fot(std.ev* self) {
    return (std.fd*)self;
  }

  internal static unsafe std.fh* caz(std.ev* self) {
    return (std.fh*)self;
  }

  internal static unsafe std.fh* fou(std.ev* self) {
    return (std.fh*)self;
  }

  internal static unsafe void cba(std.ev* self) {
  }

  internal static unsafe uint cbc(std.di* self) {
    return int.MaxValue;
  }

  /// <summary>
  /// Ties return _Left: with 5 and 5 the result is the _Left pointer.
  /// </summary>
  internal static unsafe uint* MaxUInt(uint* _Left, uint* _Right) {
    if (*_Left >= *_Right) {
      return _Left;
    }
    return _Right;
  }

  /// <summary>
  /// Same size split as AllocateBlock: requests of 4096 bytes or more go through cci's aligned
  /// path, and a zero count gives null.
  /// </summary>
  internal static unsafe sbyte* cbh(std.fh* self, uint _Count) {
    if (_Count >= 4096u) {
      return (sbyte*)cci(_Count);
    }
    if (_Count != 0u) {
      return (sbyte*)@new(_Count);
    }
    return null;
  }

  /// <summary>
  /// Adds the 64-bit word at offset 8 to the one at offset 0.
  /// </summary>
  internal static unsafe long cbj(std.em* self) {
    return *(long*)((nint)self + 8) + *(long*)self;
  }

  internal static unsafe std.fd* cbl(std.ez* self) {
    return (std.fd*)self;
  }

  internal static unsafe std.fd* fov(std.ez* self) {
    return (std.fd*)self;
  }

  internal static unsafe std.fh* cbm(std.ez* self) {
    return (std.fh*)self;
  }

  internal static unsafe std.fh* fow(std.ez* self) {
    return (std.fh*)self;
  }

  internal static unsafe uint cbn(std.fh* _Al) {
    return uint.MaxValue;
  }

  /// <summary>
  /// Builds a mode by hand, bit by bit. Bit 1 absent gives 4, bit 2 absent adds 2, bit 8 adds 8 and
  /// bit 4 adds 16. For example, 3 gives 0, 1 gives 2, 2 gives 4 and 9 gives 10.
  /// </summary>
  internal static int OpenModeToStringBufferMode(int _Mode) {
    int _Ch;

    _Ch = 0;
    _Ch = ((_Mode & 1) != 0) ? _Ch : 4;
    if ((_Mode & 2) == 0) {
      _Ch = _Ch | 2;
    }
    if ((_Mode & 8) != 0) {
      _Ch = _Ch | 8;
    }
    if ((_Mode & 4) != 0) {
      _Ch = _Ch | 16;
    }
    return _Ch;
  }

  internal static unsafe std.fh* cbp(std.fh* self) {
    return self;
  }

  /// <summary>
  /// Passes the text to cce for the member at offset 32 and returns self, so calls can be chained.
  /// </summary>
  internal static unsafe syncer.@internal.LogStream* AppendLogText(syncer.@internal.LogStream* self, a.bu* value) {
    cce((std.eo*)((nint)self + 32), (sbyte*)value);
    return self;
  }

  /// <summary>
  /// Ties return _Left here as well: with 5 and 5 the result is the _Left pointer.
  /// </summary>
  internal static unsafe uint* MinUInt(uint* _Left, uint* _Right) {
    if (*_Right >= *_Left) {
      return _Left;
    }
    return _Right;
  }

  internal static unsafe sbyte* cbs(sbyte* _Ptr) {
    return _Ptr;
  }

  /// <summary>
  /// Compares the first four bytes each pointer points at as unsigned numbers; on a tie the left
  /// one is returned.
  /// </summary>
  internal static unsafe sbyte** cbu(sbyte** _Left, sbyte** _Right) {
    if (*(uint*)_Left >= *(uint*)_Right) {
      return _Left;
    }
    return _Right;
  }

  internal static unsafe sbyte* cbv(sbyte* _Val) {
    return _Val;
  }

  internal static unsafe sbyte** cbw(sbyte** _Val) {
    return _Val;
  }

  internal static unsafe void cbx(std.fh* _Al, sbyte** _Ptr) {
  }

  /// <summary>
  /// Copies only the first four bytes of _Val into _Ptr.
  /// </summary>
  internal static unsafe void cby(std.fh* _Al, sbyte** _Ptr, sbyte** _Val) {
    *(int*)_Ptr = *(int*)_Val;
  }

  internal static unsafe void* AllocateBlock(uint _Bytes) {
    if (_Bytes >= 4096u) {
      return cci(_Bytes);
    }
    if (_Bytes != 0u) {
      return @new(_Bytes);
    }
    return null;
  }

  internal static unsafe std.fd._Bxty* ccd(std.fd._Bxty* self) {
    return self;
  }

  internal static unsafe std.fh* ccf(std.fh* _Arg) {
    return _Arg;
  }

  internal static unsafe sbyte** cch(sbyte** _Arg) {
    return _Arg;
  }

  /// <summary>
  /// Allocates 35 extra bytes and rounds the address up to a multiple of 32 by masking off the low
  /// five bits. The raw address is stored in the four bytes just below the returned pointer, so
  /// whoever releases the block can recover it. For example, raw 0x1004 plus 35 is 0x1027, which
  /// masks to 0x1020, and 0x1004 is written at 0x101C.
  /// </summary>
  internal static unsafe void* cci(uint _Bytes) {
    uint _Ch;
    uint _Marker;
    uint _RawBytes;

    _RawBytes = _Bytes + 35u;
    // If adding 35 wraps past the top of uint, the request becomes uint.MaxValue instead of a
    // small wrapped size.
    if (_RawBytes <= _Bytes) {
      _RawBytes = uint.MaxValue;
    }
    _Marker = (uint)@new(_RawBytes);
    if (_Marker != 0u) {
      _Ch = (_Marker + 35u) & 4294967264u;
      *(int*)(_Ch - 4u) = (int)_Marker;
      return (void*)_Ch;
    }
    // A zero result from @new ends here, so no null pointer is ever aligned.
    _invalid_parameter_noinfo_noreturn();
    return null;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ccj(std.eo.sentry* self) {
    return *(byte*)((nint)self + 4) != 0;
  }

  internal static unsafe sbyte* CharTraitsMove(sbyte* _First1, sbyte* _First2, uint _Count) {
    // memmove allows the two ranges to overlap, and the result is _First1.
    return (sbyte*)memmove((void*)_First1, (void*)_First2, _Count);
  }

  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe std.jy* ccq(std.jy* self, std.jy* _Right) {
    return self;
  }

  /// <summary>
  /// Negative HRESULTs are failures and go to _com_issue_error; zero and positive values pass
  /// silently.
  /// </summary>
  internal static void CheckHResult(int hr) {
    if (hr < 0) {
      _com_issue_error(hr);
    }
  }

  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe _variant_t* CopyConstructVariant(_variant_t* self, _variant_t* varSrc) {
    int hr;
    // The destination is initialised first so that VariantCopy, which clears its destination
    // before copying, sees a valid empty variant rather than raw memory.
    VariantInit((tagVARIANT*)self);
    hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
    if (hr < 0) {
      _com_issue_error(hr);
    }
    return self;
  }

  /// <summary>
  /// The stored pointer is compared by address with default_value. While it still points at the
  /// shared default, a new 24-byte string is built from value and stored, so the default itself is
  /// never written. Otherwise value is assigned into the string already owned. If the allocation
  /// returns null, null is stored.
  /// </summary>
  internal static unsafe void SetArenaString(google.protobuf.@internal.ArenaStringPtr* self, std.di* default_value, std.di* value) {
    std.di* _Ch;
    uint _St;

    _St = (uint)(*(int*)self);
    if ((int)_St == (int)default_value) {
      _Ch = (std.di*)@new(24u);
      if (_Ch != null) {
        _Ch = foq(_Ch, value);
      }
      *(int*)self = (int)_Ch;
    }
    else {
      cdt(_St, value);
    }
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ArenaStringIsDefault(google.protobuf.@internal.ArenaStringPtr* self, std.di* default_value) {
    // This is a pointer identity test, so an owned string with the same text as the default still
    // counts as not default.
    return *(int*)self == (int)default_value;
  }

  /// <summary>
  /// Each setter first sets its presence bit in the word at offset 8 and then stores the value: 64
  /// goes with offset 40 here, 128 with 44, and 512 with 52.
  /// </summary>
  internal static unsafe void SetDeviceVersionType(proto.api.DeviceVersion* self, proto.http.Device_Type value) {
    *(int*)((nint)self + 8) = *(int*)((nint)self + 8) | 64;
    *(int*)((nint)self + 40) = (int)value;
  }

  internal static unsafe void SetDeviceVersionMajor(proto.api.DeviceVersion* self, int value) {
    *(int*)((nint)self + 8) = *(int*)((nint)self + 8) | 128;
    *(int*)((nint)self + 44) = value;
  }

  internal static unsafe void SetDeviceVersionBuild(proto.api.DeviceVersion* self, int value) {
    *(int*)((nint)self + 8) = *(int*)((nint)self + 8) | 512;
    *(int*)((nint)self + 52) = value;
  }

  internal static void cdj() {
    abort();
  }

  internal static string GetLocale() {
    // Reads the current thread's culture, so the result can differ between threads; English
    // cultures give "en".
    return System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
  }

  internal static unsafe proto.api.DeviceVersion* cdk(std.mc* self) {
    return (proto.api.DeviceVersion*)*(int*)((nint)self + 40);
  }

  internal static unsafe proto.api.DeviceVersion* cdl(std.mc* self) {
    return (proto.api.DeviceVersion*)*(int*)((nint)self + 40);
  }

  internal static unsafe uint* cdn(google.protobuf.@internal.ml* self, int index) {
    // Returns the address of the index-th four-byte slot, for example 12 bytes past self for index
    // 3.
    return (uint*)(index * 4 + (nint)self);
  }

  internal static unsafe std.di* cdo(google.protobuf.@internal.mm* self) {
    return (std.di*)self;
  }

  internal static unsafe uint StringSize(std.di* self) {
    // The length is stored at offset 16 and does not count the terminator.
    return (uint)*(int*)((nint)self + 16);
  }

  internal static unsafe sbyte* StringData(std.di* self) {
    sbyte* __retval;

    __retval = (sbyte*)self;
    if ((uint)*(int*)((nint)self + 20) >= 16u) {
      return *(sbyte**)self;
    }
    return __retval;
  }

  /// <summary>
  /// Every DestroyFunction overload reinterprets its argument and calls cem with the same address.
  /// </summary>
  internal static unsafe void DestroyFunction(std.ms* self) {
    cem((std.mv*)self);
  }

  internal static unsafe void DestroyFunction(std.mt* self) {
    cem((std.mv*)self);
  }

  internal static unsafe void DestroyFunction(std.mu* self) {
    cem((std.mv*)self);
  }

  internal static unsafe void DestroyFunction(std.mv* self) {
    cem(self);
  }

  internal static unsafe proto.api.DeviceVersion** cdy(std.ms* self) {
    return (proto.api.DeviceVersion**)((nint)self + 40);
  }

  internal static unsafe std.mu* cdz(std.ms* self) {
    return (std.mu*)self;
  }

  internal static unsafe void CheckStringOffset(std.fd* self, uint _Off) {
    // Only an offset beyond the length at offset 16 goes to cen; an offset equal to the length is
    // allowed.
    if ((uint)*(int*)((nint)self + 16) < _Off) {
      cen();
    }
  }

  internal static unsafe sbyte* fos(std.fd* self) {
    sbyte* __retval;

    __retval = (sbyte*)self;
    if ((uint)*(int*)((nint)self + 20) >= 16u) {
      return *(sbyte**)self;
    }
    return __retval;
  }

  internal static unsafe void cec(std.ev* self, std.fh* _Al) {
  }

  /// <summary>
  /// Capacity 15 with a zero first byte selects inline storage: up to 15 characters plus the
  /// terminator fit without a separate buffer.
  /// </summary>
  internal static unsafe void InitEmptyString(std.di* self) {
    *(int*)((nint)self + 16) = 0;
    *(int*)((nint)self + 20) = 15;
    *(sbyte*)self = 0;
  }

  internal static unsafe proto.api.DeviceVersion** cek(std.mt* self) {
    return (proto.api.DeviceVersion**)((nint)self + 40);
  }

  internal static unsafe std.mu* cel(std.mt* self) {
    return (std.mu*)self;
  }

  /// <summary>
  /// Offset 36 holds the target pointer that FunctionGetImpl, FunctionIsLocal, FunctionIsEmpty and
  /// cfl read or clear.
  /// </summary>
  internal static unsafe void FunctionSetImpl(std.mv* self, std.nh* _Ptr) {
    *(int*)((nint)self + 36) = (int)_Ptr;
  }

  internal static unsafe std.nh* FunctionGetImpl(std.mv* self) {
    return (std.nh*)*(int*)((nint)self + 36);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool FunctionIsLocal(std.mv* self) {
    // True when the target pointer points back at the object itself, meaning the target is stored
    // inside it rather than elsewhere.
    return *(int*)((nint)self + 36) == (int)self;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool FunctionIsEmpty(std.mv* self) {
    // A zero target pointer marks an empty object; cfl produces this state.
    return *(int*)((nint)self + 36) == 0;
  }

  internal static unsafe void* ces(std.mv* self) {
    return (void*)self;
  }

  internal static unsafe std.di* cet(std.di* _Arg) {
    return _Arg;
  }

  internal static unsafe syncer.@internal.LogStream* AppendLogText(syncer.@internal.LogStream* self, a.bt* value) {
    cce((std.eo*)((nint)self + 32), (sbyte*)value);
    return self;
  }

  internal static unsafe syncer.@internal.LogStream* AppendLogText(syncer.@internal.LogStream* self, a.bo* value) {
    cce((std.eo*)((nint)self + 32), (sbyte*)value);
    return self;
  }

  internal static unsafe std.di* cez(std.di* _Val) {
    return _Val;
  }

  internal static unsafe void cfa(std.fh* _Left, std.fh* _Right) {
  }

  internal static unsafe std.fd* cfb(std.fd* _Val) {
    return _Val;
  }

  internal static unsafe std.fh* cfc(std.fh* _Arg) {
    return _Arg;
  }

  internal static unsafe void cfd(std.fh* _Left, std.fh* _Right) {
  }

  internal static unsafe proto.api.DeviceVersion** cfj(proto.api.DeviceVersion** _Arg) {
    return _Arg;
  }

  internal static unsafe void cfa(std.fh* _Left, std.fh* _Right, std.co _Tag) {
  }

  internal static unsafe void cfd(std.fh* _Left, std.fh* _Right, std.ca _Tag) {
  }

  internal static unsafe std.mv* cfl(std.mv* self) {
    *(int*)((nint)self + 36) = 0;
    return self;
  }

  internal static unsafe std.mu* cfm(std.mu* _Arg) {
    return _Arg;
  }

  internal static unsafe c.__l2.jx* cfo(c.__l2.jx* _Arg) {
    return _Arg;
  }

  internal static unsafe void cfq(std.akz* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Dealloc) {
    uint size;

    // The eight bytes are freed only when _Dealloc is true; otherwise nothing happens.
    if (_Dealloc) {
      size = 8u;
      delete((void*)self, size);
    }
  }

  internal static unsafe void* cfr(std.akz* self) {
    return (void*)((nint)self + 4);
  }

  internal static unsafe std.mu* cfw(std.mu* _Arg) {
    return _Arg;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool cfy(c.__l2.jx* _Arg) {
    return true;
  }

  internal static unsafe c.__l2.jx* cga(c.__l2.jx* _Arg) {
    return _Arg;
  }

  internal static unsafe c.__l2.jx* cgd(c.__l2.jx* _Val) {
    return _Val;
  }

  internal static unsafe std.nh* cgg(std.nh* self) {
    return self;
  }

  internal static unsafe void* fpa(std.mv* self) {
    return (void*)self;
  }

  internal static unsafe proto.api.DeviceVersion** cgj(proto.api.DeviceVersion** _Arg) {
    return _Arg;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool cfy(c.__l2.jx* _Arg, std.co _Tag) {
    return true;
  }

  internal static unsafe c.__l2.jx* cgl(c.__l2.jx* _Arg) {
    return _Arg;
  }

  internal static unsafe c.__l2.jx* cgm(c.__l2.jx* _Arg) {
    return _Arg;
  }

  internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N) {
    // _N counts two-byte chars, so it is doubled into bytes: 5 chars move 10 bytes.
    return (char*)memmove((void*)_S1, (void*)_S2, _N << 1);
  }

  /// <summary>
  /// Compares bytes as unsigned values and returns -1, 0 or 1, so 0x80 sorts above 0x7F. A zero
  /// count gives 0. With "abc" against "abd" and count 3, the first two bytes match and c is below
  /// d, so the result is -1.
  /// </summary>
  internal static unsafe int CharTraitsCompare(sbyte* _First1, sbyte* _First2, uint _Count) {
    byte _Right;
    byte _Left;
    sbyte* res;
    int _Result;
    uint n;

    n = _Count;
    res = _First2;
    _Result = 0;
    if (_Count != 0u) {
      int diff;

      _Left = *(byte*)_First1;
      _Right = *(byte*)_First2;
      // The gap between the two inputs lets the loop step only res and still read the matching
      // byte of _First1 at diff + res.
      diff = (int)(_First1 - _First2);
      _Result = -1;
      while ((uint)_Left >= (uint)_Right) {
        if ((uint)_Left > (uint)_Right) {
          _Result = 1;
          break;
        }
        if (n == 1u) {
          _Result = 0;
          break;
        }
        --n;
        res = res + 1;
        _Left = *(byte*)(diff + res);
        _Right = *(byte*)res;
      }
    }
    return _Result;
  }

  /// <summary>
  /// Returns a pointer to the first byte equal to *_Ch within the first _Count bytes, or null if
  /// there is none or _Count is 0.
  /// </summary>
  internal static unsafe sbyte* CharTraitsFind(sbyte* _First, uint _Count, sbyte* _Ch) {
    sbyte* _Ptr;
    uint _Left;
    sbyte _Val;

    _Left = _Count;
    _Val = *_Ch;
    _Ptr = _First;
    if (_Count == 0u) {
      return null;
    }
    while (*_Ptr != _Val) {
      if (_Left == 1u) {
        return null;
      }
      --_Left;
      _Ptr = _Ptr + 1;
    }
    return _Ptr;
  }

  internal static unsafe void cgr(std._Iterator_base0* self, void* _Parent) {
  }

  internal static uint cgs(uint _Len) {
    return _Len;
  }

  /// <summary>
  /// Sets both counters, at offsets 4 and 8, to 1.
  /// </summary>
  internal static unsafe std._Ref_count_base* cgt(std._Ref_count_base* self) {
    *(int*)((nint)self + 4) = 1;
    *(int*)((nint)self + 8) = 1;
    return self;
  }

  internal static unsafe void cgu(std._Ref_count_base* self) {
  }

  internal static unsafe void* cgy(std._Ref_count_base* self, type_info* _Type) {
    return null;
  }

  internal static unsafe google.protobuf.Arena* chb(proto.api.ObjectRequest* self) {
    return null;
  }

  /// <summary>
  /// Marks presence bit 8 in the word at offset 8 and then creates the DeviceVersion at offset 76
  /// only if it is still null. Later calls return the same object.
  /// </summary>
  internal static unsafe proto.api.DeviceVersion* MutableDeviceVersion(proto.api.ObjectRequest* self) {
    *(int*)((nint)self + 8) = *(int*)((nint)self + 8) | 8;
    if (*(int*)((nint)self + 76) == 0) {
      *(int*)((nint)self + 76) = (int)NewDeviceVersionMessage(null);
    }
    return (proto.api.DeviceVersion*)*(int*)((nint)self + 76);
  }

  internal static void chi() {
    abort();
  }

  internal static unsafe syncer.Mutex* InitMutex(syncer.Mutex* self) {
    // Spins up to 1024 times before blocking. This must run before LockMutex, UnlockMutex or InitScopedLock use the same
    // mutex.
    InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)self, 1024u);
    return self;
  }

  /// <summary>
  /// Must come after InitMutex and once no lock on this mutex is still held.
  /// </summary>
  internal static unsafe void DestroyMutex(syncer.Mutex* self) {
    DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
  }

  internal static unsafe void LockMutex(syncer.Mutex* self) {
    EnterCriticalSection((_RTL_CRITICAL_SECTION*)self);
  }

  internal static unsafe void UnlockMutex(syncer.Mutex* self) {
    LeaveCriticalSection((_RTL_CRITICAL_SECTION*)self);
  }

  /// <summary>
  /// The mutex pointer is saved before entering, so DestroyScopedLock leaves exactly the section this call
  /// entered. Every InitScopedLock must be matched by one DestroyScopedLock.
  /// </summary>
  internal static unsafe syncer.Lock* InitScopedLock(syncer.Lock* self, syncer.Mutex* mutex) {
    *(int*)self = (int)mutex;
    EnterCriticalSection((_RTL_CRITICAL_SECTION*)mutex);
    return self;
  }

  /// <summary>
  /// Leaves the section whose address InitScopedLock stored in the first word, not any mutex passed
  /// later.
  /// </summary>
  internal static unsafe void DestroyScopedLock(syncer.Lock* self) {
    LeaveCriticalSection((_RTL_CRITICAL_SECTION*)*(int*)self);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool FileGetChar(sbyte* _Byte, _iobuf* _File) {
    int _Char;

    _Char = fgetc(_File);
    if (_Char == -1) {
      return false;
    }
    *(sbyte*)_Byte = (sbyte)_Char;
    return true;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool FilePutChar(sbyte _Byte, _iobuf* _File) {
    // fputc reports failure as -1, which becomes false.
    return (byte)((fputc(_Byte, _File) == -1) ? 0 : 1) != 0;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool FileUngetChar(sbyte* _Byte, _iobuf* _File) {
    // The byte is widened through byte, so 0xFF is pushed back as 255 and is not mistaken for -1.
    return (byte)((ungetc((byte)*_Byte, _File) == -1) ? 0 : 1) != 0;
  }

  /// <summary>
  /// Builds a new 260-byte object from self's word at offset 4 and the strings at offsets 8, 32,
  /// 56, 212 and 236. If that construction throws, the block is freed with the same size and the
  /// exception is rethrown. A null allocation returns null.
  /// </summary>
  internal static unsafe syncer.API* CloneWindowsApi(syncer.WindowsAPI* self) {
    uint size;
    syncer.WindowsAPI* ptr;

    ptr = (syncer.WindowsAPI*)@new(260u);
    try {
      if (ptr != null) {
        return (syncer.API*)InitWindowsApi(ptr, *(int*)((nint)self + 4), (std.di*)((nint)self + 8), (std.di*)((nint)self + 32), (std.di*)((nint)self + 56), (std.di*)((nint)self + 212), (std.di*)((nint)self + 236));
      }
      return null;
    }
    catch {
      size = 260u;
      delete(ptr, size);
      throw;
    }
  }

  internal static unsafe void FillDeviceVersion(syncer.WindowsAPI* self, proto.api.DeviceVersion* version) {
    // self is not used; the data comes from the shared DeviceVersion instance.
    DeviceVersion.Instance().GetDeviceVersion(version);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool SendRequest(syncer.WindowsAPI* self, std.di* endpoint, std.di* payload, google.protobuf.Message* response, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool flag, int* status) {
    // Forwards every argument unchanged to com and returns its result.
    return com(self, endpoint, payload, response, flag, status);
  }

  internal static unsafe void DestroyFileStream(std.aov* self) {
    std.aov* _Last;

    // Same order as DestroyStringStream: cjs and then fha on the object at offset 104.
    _Last = (std.aov*)((nint)self + 104);
    cjs(_Last);
    fha((std.er*)_Last);
  }

  internal static unsafe char* cik(std.aox* self, uint _Pos) {
    // Each element is two bytes, so position 3 lies six bytes past the base stored at offset 0.
    return (char*)((int)(_Pos * 2u) + *(int*)self);
  }

  internal static unsafe std.anx* cil(std.aox* self, std.anx* _Result) {
    *(int*)_Result = *(int*)((nint)self + 4);
    return _Result;
  }

  internal static unsafe std.anx* cim(std.aox* self, std.anx* _Result) {
    *(int*)_Result = *(int*)self;
    return _Result;
  }

  internal static unsafe std.ao.__l2.aoe* cip(std.ao.__l2.aoe* self, std.aox* _This) {
    *(int*)self = (int)_This;
    return self;
  }

  internal static unsafe void DestroyWcharVector(std.aox* self) {
    cku(self);
  }

  /// <summary>
  /// Zeroes all three pointer words, which leaves an empty vector.
  /// </summary>
  internal static unsafe std.aox* cir(std.aox* self) {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    return self;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool cis(std.aoy* self, std.aoy* _Right) {
    return *(int*)self != *(int*)_Right;
  }

  internal static unsafe std.aot* ciu(std.aoy* self) {
    return (std.aot*)(*(int*)self + 16);
  }

  internal static unsafe std.aoy* cix(std.aoz* self, std.aoy* _Result) {
    *(int*)_Result = *(int*)self;
    return _Result;
  }

  /// <summary>
  /// Both words are zeroed before coc is called with the object. coc's result then becomes the
  /// first word, and this method leaves the second at 0.
  /// </summary>
  internal static unsafe std.aou* InitRequestSet(std.aou* self) {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)self = (int)coc((std.apj*)self);
    return self;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool cjb(std.aot* self) {
    return (byte)((*(int*)self == 0) ? 0 : 1) != 0;
  }

  /// <summary>
  /// Only the word at offset 4 is released, through cgw, and a zero word is skipped.
  /// </summary>
  internal static unsafe void DestroySharedRequest(std.aot* self) {
    uint count;

    count = (uint)*(int*)((nint)self + 4);
    if (count != 0u) {
      cgw(count);
    }
  }

  /// <summary>
  /// Both words are copied and then cleared in _Right. Only self then holds a non-zero word at
  /// offset 4, so DestroySharedRequest passes that word to cgw once.
  /// </summary>
  internal static unsafe std.aot* MoveSharedRequest(std.aot* self, std.aot* _Right) {
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
    return self;
  }

  internal static unsafe std.aot* cje(std.aot* self) {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    return self;
  }

  internal static unsafe sbyte* cjf(std.mr* self) {
    return (sbyte*)*(int*)self;
  }

  internal static unsafe uint cjg(std.dw* self) {
    return (uint)*(int*)((nint)self + 16);
  }

  internal static unsafe char* cjh(std.dw* self) {
    char* __retval;

    __retval = (char*)self;
    // For this type the inline limit is 8: two-byte chars give room for 7 plus a terminator before
    // a separate buffer is used.
    if ((uint)*(int*)((nint)self + 20) >= 8u) {
      return (char*)*(int*)self;
    }
    return __retval;
  }

  /// <summary>
  /// Measures the zero-terminated needle, picks inline or buffer data as StringData does, and
  /// passes data, length, start offset, needle and needle length to cpf. An empty needle passes a
  /// length of 0.
  /// </summary>
  internal static unsafe uint StringFind(std.di* self, sbyte* _Ptr, uint _Off) {
    sbyte* _End;
    sbyte* res0;
    int _Count;

    _End = _Ptr;
    if (*_Ptr != 0) {
      do {
        _End = _End + 1;
      } while (*_End != 0);
    }
    _Count = (int)(_End - _Ptr);
    res0 = (sbyte*)self;
    if ((uint)*(int*)((nint)self + 20) >= 16u) {
      res0 = *(sbyte**)self;
    }
    return cpf(res0, (uint)*(int*)((nint)self + 16), _Off, _Ptr, (uint)_Count);
  }

  internal static unsafe uint cjl(std.di* self) {
    return (uint)*(int*)((nint)self + 16);
  }

  internal static unsafe sbyte* cjm(std.di* self) {
    sbyte* __retval;

    __retval = (sbyte*)self;
    if ((uint)*(int*)((nint)self + 20) >= 16u) {
      return *(sbyte**)self;
    }
    return __retval;
  }

  internal static unsafe std.mr* cjn(std.di* self, std.mr* _Result) {
    sbyte* res0;

    res0 = (sbyte*)self;
    if ((uint)*(int*)((nint)self + 20) >= 16u) {
      res0 = *(sbyte**)self;
    }
    *(int*)_Result = (int)res0;
    return _Result;
  }

  /// <summary>
  /// Measures _Ptr up to its terminator and assigns exactly that many bytes, so the terminator is
  /// not copied as text.
  /// </summary>
  internal static unsafe std.di* StringAssign(std.di* self, sbyte* _Ptr) {
    sbyte* _End;
    int _Count;

    _End = _Ptr;
    if (*_Ptr != 0) {
      do {
        _End = _End + 1;
      } while (*_End != 0);
    }
    _Count = (int)(_End - _Ptr);
    return StringAssign(self, _Ptr, (uint)_Count);
  }

  /// <summary>
  /// Measures _Ptr as StringAssign does and hands the count to the counted overload.
  /// </summary>
  internal static unsafe std.di* StringAppend(std.di* self, sbyte* _Ptr) {
    sbyte* _End;
    int _Count;

    _End = _Ptr;
    if (*_Ptr != 0) {
      do {
        _End = _End + 1;
      } while (*_End != 0);
    }
    _Count = (int)(_End - _Ptr);
    return StringAppend(self, _Ptr, (uint)_Count);
  }

  internal static unsafe std.di* StringAppend(std.di* self, std.di* _Right) {
    sbyte* res0;

    res0 = (sbyte*)_Right;
    if ((uint)*(int*)((nint)_Right + 20) >= 16u) {
      res0 = *(sbyte**)_Right;
    }
    // Uses _Right's length at offset 16 instead of scanning for a terminator, so zero bytes inside
    // _Right are appended too.
    return StringAppend(self, res0, (uint)*(int*)((nint)_Right + 16));
  }

  internal static unsafe std.fl* cjq(std.fl* self) {
    return self;
  }

  internal static unsafe void InitFileBufferCodecvt(std.apa* self, std.locale* _Loc) {
    std.eb* _Cvt;

    _Cvt = cpi(_Loc);
    // When fif returns true for the facet, offset 56 is set to null and fit is not called;
    // otherwise the facet is stored at offset 56 and fit is called.
    if (fif((std.codecvt_base*)_Cvt)) {
      *(int*)((nint)self + 56) = 0;
    }
    else {
      *(int*)((nint)self + 56) = (int)_Cvt;
      fit((std.eq*)self);
    }
  }
}
