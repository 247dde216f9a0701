// Stand-in for the Windows API that the routines call: critical sections kept as .NET monitors,
// VARIANT set-up and copy (OLE Automation), and the COM support library's error.
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe partial class Module1 {

    /// <summary>
    /// The section's first 8 bytes hold a GCHandle to the monitor object; Monitor is recursive,
    /// as a critical section is.
    /// </summary>
    internal static int InitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* f, uint spinCount) {
        *(nint*)f = GCHandle.ToIntPtr(GCHandle.Alloc(new object()));
        return 1;
    }

    internal static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* f) {
        GCHandle.FromIntPtr(*(nint*)f).Free();
        *(nint*)f = 0;
    }

    internal static void EnterCriticalSection(_RTL_CRITICAL_SECTION* f) {
        Monitor.Enter(GCHandle.FromIntPtr(*(nint*)f).Target);
    }

    internal static void LeaveCriticalSection(_RTL_CRITICAL_SECTION* f) {
        Monitor.Exit(GCHandle.FromIntPtr(*(nint*)f).Target);
    }

    internal static void VariantInit(tagVARIANT* f) {
        *(ushort*)f = 0;
    }

    /// <summary>
    /// A BSTR (vt 8) points at UTF-16 text with its byte length in the 4 bytes before it; the copy
    /// gets a block of its own. An interface (9, 13) is copied as its pointer and AddRef'd (vtable
    /// slot 1), a by-ref value (0x4000) as its pointer. A type a VARIANT cannot hold gives
    /// DISP_E_BADVARTYPE, and so do arrays (0x2000) and records (36), which nothing here makes.
    /// </summary>
    internal static int VariantCopy(tagVARIANT* f, tagVARIANT* source) {
        ushort vt = *(ushort*)source;
        int type = vt & ~0x4000;
        if (type > 23 || type == 15 || (type != vt ? type < 2 : type == 12)) {
            return unchecked((int)0x80020008);
        }
        byte* text = (byte*)*(int*)((byte*)f + 8);
        if (*(ushort*)f == 8 && text != null) {
            delete(text - 4, *(uint*)(text - 4) + 6u);
        }
        memmove(f, source, 16u);
        byte* value = (byte*)*(int*)((byte*)source + 8);
        if (vt == 8 && value != null) {
            uint length = *(uint*)(value - 4);
            byte* copy = (byte*)@new(length + 6u);
            memmove(copy, value - 4, length + 6u);
            *(int*)((byte*)f + 8) = (int)(copy + 4);
        } else if ((vt == 9 || vt == 13) && value != null) {
            (*(delegate*<void*, uint>*)(*(int*)value + 8))(value);
        }
        return 0;
    }

    internal static void _com_issue_error(int hr) {
        throw new COMException(null, hr);
    }
}
