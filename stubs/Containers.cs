// Stand-in for the C++ library's std::function, trees and vectors that the routines call.

internal unsafe partial class Module1 {

    internal static void cem(std.mv* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void dga(std.atp* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void dgd(std.atq* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void dgg(std.atr* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void dgm(std.atu* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void dqb(std.axe* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void dqh(std.axf* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void dqn(std.axg* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void dqt(std.axa* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void dqy(std.axh* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static std.apg* coc(std.apj* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void* dmv(std.auk* f) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static std.apg* cur(std.apj* f, std.aot* _Val) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void cpn(std.aps* f, std.apg* _Pnode) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static std.aty* eat(std.aua* f, proto.section.Section_Type* _Val) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static std.arb* eau(std.asn* f, std.arb* _Result, std.arb _Where, proto.section.Section_Type* _Keyval, std.aty* _Newnode) {
        throw new System.NotImplementedException("issue 4");
    }

    internal static void cku(std.aox* f) {
        throw new System.NotImplementedException("issue 4");
    }
}
