// Stand-in for the C++ library's streams, shared pointers and exception pointers.

internal unsafe partial class Module1 {

    internal static void cah(std.ds* f, int _Mode, int _State) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static std.eo* cce(std.eo* _Ostr, sbyte* _Val) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static std.eo* fix(std.eo* f, double _Val) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void cag(std.ds* f) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void fha(std.er* f) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static sbyte* fhj(std.eq* f) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static sbyte* fhk(std.eq* f) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void fhg(std.eq* f, int _Off) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void fit(std.eq* f) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static std.eb* cpi(std.locale* _Loc) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static bool fif(std.codecvt_base* f) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void dcz(std.aov* f, sbyte* _Filename, int _Mode, int _Prot) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void cjs(std.aov* f) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static std.ep* frp(std.ep* _Istr, std.di* _Str, sbyte _Delim) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void dzk(std.ep._Sentry_base* f) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void cgw(uint _Rep) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void dxh(std.asg* f, CLRLogChannel* _Px, std.co _Tag) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void dxi(std.asg* f, FileLogChannel* _Px, std.co _Tag) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void __ExceptionPtrDestroy(void* _Ptr) {
        throw new System.NotImplementedException("issue 3");
    }

    internal static void __ExceptionPtrCopy(void* _Dest, void* _Src) {
        throw new System.NotImplementedException("issue 3");
    }
}
