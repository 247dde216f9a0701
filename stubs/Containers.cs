// Stand-in for the C++ library's std::function, trees and vectors that the routines call.

internal unsafe partial class Module1 {

    /// <summary>
    /// Empties a std::function: the callable (+36) frees itself through its vtable's slot 4, with
    /// dealloc true unless it is stored inside the function.
    /// </summary>
    internal static void cem(std.mv* f) {
        int callable = *(int*)((byte*)f + 36);
        if (callable != 0) {
            var deleteThis = *(delegate*<void*, bool, void>*)(*(int*)callable + 32);
            deleteThis((void*)callable, callable != (int)f);
            *(int*)((byte*)f + 36) = 0;
        }
    }

    /// <summary>
    /// Advances an element iterator: its function's callable yields the next element through
    /// the vtable's slot 2 (_Do_call), kept at +40.
    /// </summary>
    private static void NextElement(void* f) {
        int callable = *(int*)((byte*)f + 36);
        if (callable == 0) {
            throw new System.InvalidOperationException("bad function call");
        }
        var doCall = *(delegate*<void*, void*>*)(*(int*)callable + 16);
        *(int*)((byte*)f + 40) = (int)doCall((void*)callable);
    }

    internal static void dga(std.atp* f) {
        NextElement(f);
    }

    internal static void dgd(std.atq* f) {
        NextElement(f);
    }

    internal static void dgg(std.atr* f) {
        NextElement(f);
    }

    internal static void dgm(std.atu* f) {
        NextElement(f);
    }

    internal static void dqb(std.axe* f) {
        *(int*)f = 0;
    }

    internal static void dqh(std.axf* f) {
        *(int*)f = 0;
    }

    internal static void dqn(std.axg* f) {
        *(int*)f = 0;
    }

    internal static void dqt(std.axa* f) {
        *(int*)f = 0;
    }

    internal static void dqy(std.axh* f) {
        *(int*)f = 0;
    }

    /// <summary>
    /// A tree's head node of the given size: nil and black, its left, parent and right itself.
    /// </summary>
    private static byte* NewHead(uint size) {
        byte* h = (byte*)@new(size);
        *(int*)h = (int)h;
        *(int*)(h + 4) = (int)h;
        *(int*)(h + 8) = (int)h;
        *(h + 12) = 1;
        *(h + 13) = 1;
        return h;
    }

    /// <summary>
    /// A tree node for the container f: left, parent and right the head, red, not nil.
    /// </summary>
    private static void LinkToHead(byte* n, void* f) {
        int head = *(int*)f;
        *(int*)n = head;
        *(int*)(n + 4) = head;
        *(int*)(n + 8) = head;
        *(n + 12) = 0;
        *(n + 13) = 0;
    }

    internal static std.apg* coc(std.apj* f) {
        return (std.apg*)NewHead(24);
    }

    internal static void* dmv(std.auk* f) {
        return NewHead(16);
    }

    internal static std.apg* cur(std.apj* f, std.aot* _Val) {
        byte* n = (byte*)@new(24);
        LinkToHead(n, f);
        MoveSharedRequest((std.aot*)(n + 16), _Val);
        return (std.apg*)n;
    }

    internal static void cpn(std.aps* f, std.apg* _Pnode) {
        DestroySharedRequest((std.aot*)((byte*)_Pnode + 16));
        delete(_Pnode, 24);
    }

    internal static std.aty* eat(std.aua* f, proto.section.Section_Type* _Val) {
        byte* n = (byte*)AllocateSectionNodes((std.avy*)f, 1);
        LinkToHead(n, f);
        *(int*)(n + 16) = *(int*)_Val;
        return (std.aty*)n;
    }

    /// <summary>
    /// A plain ordered insert (no balancing); _Where is not used. When the key is there already,
    /// the new node is freed and the result is the existing node.
    /// </summary>
    internal static std.arb* eau(std.asn* f, std.arb* _Result, std.arb _Where, proto.section.Section_Type* _Keyval, std.aty* _Newnode) {
        byte* head = (byte*)*(int*)f;
        int key = *(int*)_Keyval;
        byte* parent = head;
        byte* n = (byte*)*(int*)(head + 4);
        bool left = true;
        while (*(n + 13) == 0) {
            int k = *(int*)(n + 16);
            if (key == k) {
                FreeSectionNode((std.avy*)f, _Newnode);
                *(int*)_Result = (int)n;
                return _Result;
            }
            parent = n;
            left = key < k;
            n = (byte*)*(int*)(n + (left ? 0 : 8));
        }
        byte* nn = (byte*)_Newnode;
        *(int*)(nn + 4) = (int)parent;
        if (parent == head) {
            *(int*)(head + 4) = (int)nn;
            *(int*)head = (int)nn;
            *(int*)(head + 8) = (int)nn;
        } else if (left) {
            *(int*)parent = (int)nn;
            if (*(int*)head == (int)parent) {
                *(int*)head = (int)nn;
            }
        } else {
            *(int*)(parent + 8) = (int)nn;
            if (*(int*)(head + 8) == (int)parent) {
                *(int*)(head + 8) = (int)nn;
            }
        }
        *(int*)((byte*)f + 4) += 1;
        *(int*)_Result = (int)nn;
        return _Result;
    }

    internal static void cku(std.aox* f) {
        int first = *(int*)f;
        if (first != 0) {
            FreeBlock((void*)first, (uint)(*(int*)((byte*)f + 8) - first));
        }
        *(int*)f = 0;
        *(int*)((byte*)f + 4) = 0;
        *(int*)((byte*)f + 8) = 0;
    }
}
