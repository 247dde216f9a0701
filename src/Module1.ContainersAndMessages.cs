/*
 * Helpers for hand-laid-out native containers, each reading and writing raw 32-bit words at fixed
 * byte offsets: tree nodes and their teardown, sized allocation and release of node and element
 * blocks, arrays of 24-byte string records, and protobuf repeated pointer fields. The string
 * record keeps its length at byte 16 and its capacity at byte 20, and dwg, CharRangesEqual and the
 * StringEquals wrappers compare through that layout. Repeated fields keep a count at byte 4 and an
 * element block at byte 12; the begin/end, clear and copy helpers all share it. The rest are thin
 * forwards to arena message factories, log-stream appends, and initializers that zero a few words
 * before other code fills them.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static std.arf* dlc(std.arf* f)
    {
        // Hands f to dqb as an axe and returns the same pointer, so the call can be chained.
        dqb((std.axe*)f);
        return f;
    }

    /// <summary>
    /// Stores the node address as the first word of the iterator f; _Plist is ignored. Addresses
    /// are kept as 32-bit ints, so this relies on 4-byte pointers, as do the offset reads
    /// throughout.
    /// </summary>
    internal static std.arf* dnx(std.arf* f, std.avc* _Pnode, std.aug* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static std.avc** dnz(std.aug* f)
    {
        // Reads the head-node pointer stored at f and returns the address of its slot at byte 8;
        // doa below does the same for the slot at byte 4.
        return (std.avc**)(*(int*)f + 8);
    }

    internal static std.avc** doa(std.aug* f)
    {
        return (std.avc**)(*(int*)f + 4);
    }

    /// <summary>
    /// Frees a whole subtree. It recurses only into the child stored at byte 8 and walks the child
    /// stored at byte 0 in the loop, so recursion depth grows only with steps through byte-8 links.
    /// </summary>
    internal static void EraseSubtree(std.asr* f, std.avc* _Rootnode)
    {
        var n = _Rootnode;
        // A nonzero byte at offset 13 marks a sentinel node, and the walk stops at it; passing a
        // sentinel as the root does nothing.
        if (*((byte*)(_Rootnode) + 13) == 0)
        {
            do
            {
                EraseSubtree(f, (std.avc*)*((int*)(n) + 2));
                // The next node is read before this node is freed below; reading it after dtt
                // would touch released memory.
                n = (std.avc*)*(int*)n;
                // The stored value begins at byte 16 and is destroyed before its 72-byte node is
                // handed to dtt.
                DestroyMapEntry((std.ayk*)((int*)(_Rootnode) + 4));
                dtt((std.awj*)f, _Rootnode);
                _Rootnode = n;
            } while (*((byte*)(n) + 13) == 0);
        }
    }

    internal static std.awm* doc(std.awl* f)
    {
        return (std.awm*)f;
    }

    internal static std.arg* dll(std.arg* f)
    {
        dqh((std.axf*)f);
        return f;
    }

    internal static std.arg* dod(std.arg* f, std.avf* _Pnode, std.ave* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static std.avf** dof(std.ave* f)
    {
        return (std.avf**)(*(int*)f + 8);
    }

    internal static std.avf** dog(std.ave* f)
    {
        return (std.avf**)(*(int*)f + 4);
    }

    /// <summary>
    /// Same subtree teardown as above, for 48-byte nodes whose value is destroyed through DeleteMapEntry.
    /// </summary>
    internal static void EraseSubtree(std.ass* f, std.avf* _Rootnode)
    {
        var n = _Rootnode;
        if (*((byte*)(_Rootnode) + 13) == 0)
        {
            do
            {
                EraseSubtree(f, (std.avf*)*((int*)(n) + 2));
                n = (std.avf*)*(int*)n;
                // The 0 flag lets DeleteMapEntry destroy the value without freeing the node
                // memory, which dtv frees as a 48-byte block.
                DeleteMapEntry((std.aym*)((int*)(_Rootnode) + 4), 0);
                dtv((std.awm*)f, _Rootnode);
                _Rootnode = n;
            } while (*((byte*)(n) + 13) == 0);
        }
    }

    internal static std.awp* doi(std.awo* f)
    {
        return (std.awp*)f;
    }

    internal static std.arh* dlu(std.arh* f)
    {
        dqn((std.axg*)f);
        return f;
    }

    internal static std.arh* doj(std.arh* f, std.avi* _Pnode, std.avh* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static std.avi** dol(std.avh* f)
    {
        return (std.avi**)(*(int*)f + 8);
    }

    internal static std.avi** dom(std.avh* f)
    {
        return (std.avi**)(*(int*)f + 4);
    }

    internal static std.awv* doo(std.awu* f)
    {
        return (std.awv*)f;
    }

    internal static std.axa* dop(std.axa* f, std.avp* _Pnode, std.avo* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static std.ari* dme(std.ari* f)
    {
        dqt((std.axa*)f);
        return f;
    }

    internal static std.avp** dor(std.avo* f)
    {
        return (std.avp**)(*(int*)f + 8);
    }

    internal static std.avp** dos(std.avo* f)
    {
        return (std.avp**)(*(int*)f + 4);
    }

    internal static std.awy* dou(std.awx* f)
    {
        return (std.awy*)f;
    }

    internal static std.arj* dmr(std.arj* f)
    {
        dqy((std.axh*)f);
        return f;
    }

    internal static std.arj* dov(std.arj* f, std.avu* _Pnode, std.avt* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static std.avu** dox(std.avt* f)
    {
        return (std.avu**)(*(int*)f + 8);
    }

    internal static std.avu** doy(std.avt* f)
    {
        return (std.avu**)(*(int*)f + 4);
    }

    internal static std.avu* AllocateAvuNodes(std.awy* f, uint _Count)
    {
        // The product may wrap in unchecked uint arithmetic; the check below replaces any wrapped
        // result.
        var n = _Count * 52;

        // Any count above this limit would overflow, so the size saturates to uint.MaxValue, which
        // then takes the cci path rather than a small wrapped size.
        if (_Count > 82595524 /* = 0xFFFFFFFF / 52 */)
        {
            n = uint.MaxValue;
        }

        void* vp;
        if (n >= 4096)
        {
            vp = cci(n);
        }
        else if (n != 0)
        {
            vp = @new(n);
        }
        else
        {
            vp = null;
        }

        return (std.avu*)vp;
    }

    /// <summary>
    /// Same allocation rules as AllocateAvuNodes, for 20-byte elements. FreeSectionNode frees these blocks with the matching
    /// size of 20.
    /// </summary>
    internal static std.aty* AllocateSectionNodes(std.avy* f, uint _Count)
    {
        var n = _Count * 20;

        if (_Count > 214748364 /* = 0xFFFFFFFF / 20 */)
        {
            n = uint.MaxValue;
        }

        void* vp;
        if (n >= 4096)
        {
            vp = cci(n);
        }
        else if (n != 0)
        {
            vp = @new(n);
        }
        else
        {
            vp = null;
        }

        return (std.aty*)vp;
    }

    internal static std.axb* dpk(std.axb* f, std.aus* _Pnode, std.aur* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static std.axc* dpq(std.axc* f, std.auv* _Pnode, std.auu* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static std.axd* dpw(std.axd* f, std.auy* _Pnode, std.aux* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static std.axe* dqc(std.axe* f, std.avc* _Pnode, std.aug* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static std.axf* dqi(std.axf* f, std.avf* _Pnode, std.ave* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static std.axg* dqo(std.axg* f, std.avi* _Pnode, std.avh* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static std.axh* dqz(std.axh* f, std.avu* _Pnode, std.avt* _Plist)
    {
        *(int*)f = (int)_Pnode;
        return f;
    }

    internal static void dre(sbyte** _First, sbyte** _Last)
    {
    }

    /// <summary>
    /// Returns the address 21 bytes into _Array, cast to a character pointer.
    /// </summary>
    internal static sbyte* drg(a.fo* _Array)
    {
        return (sbyte*)((byte*)(_Array) + 21);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool StringEquals(std.di* _Left, std.di* _Right)
    {
        return dwg(_Left, _Right);
    }

    /// <summary>
    /// The word at byte 4 is the element count that dwp later clears and resets to 0.
    /// </summary>
    internal static int GetSessionFieldSize(google.protobuf.vr* f)
    {
        return *((int*)((int*)(f) + 1));
    }

    internal static void CopyAssignSessionField(google.protobuf.vr* f, google.protobuf.vr* other)
    {
        // Without this guard, self-assignment would clear the field and then merge from that
        // now-empty field.
        if ((int)(other) != (int)(f))
        {
            dwp((google.protobuf.@internal.RepeatedPtrFieldBase*)(f));
            dzv((google.protobuf.@internal.RepeatedPtrFieldBase*)(f), (google.protobuf.@internal.RepeatedPtrFieldBase*)(other));
        }
    }

    internal static int GetUserPresenceFieldSize(google.protobuf.vs* f)
    {
        return *((int*)((int*)(f) + 1));
    }

    internal static void CopyAssignUserPresenceField(google.protobuf.vs* f, google.protobuf.vs* other)
    {
        if ((int)(other) != (int)(f))
        {
            dwr((google.protobuf.@internal.RepeatedPtrFieldBase*)(f));
            dzx((google.protobuf.@internal.RepeatedPtrFieldBase*)(f), (google.protobuf.@internal.RepeatedPtrFieldBase*)(other));
        }
    }

    internal static int drm(google.protobuf.wf* f)
    {
        return *((int*)((int*)(f) + 1));
    }

    internal static int drn(google.protobuf.wg* f)
    {
        return *((int*)((int*)(f) + 1));
    }

    /// <summary>
    /// Writes the element start into n: the block pointer at byte 12 plus 4, where the element
    /// pointers begin. An absent block gives null.
    /// </summary>
    internal static google.protobuf.@internal.ata* RepeatedPtrFieldBegin(google.protobuf.wg* f, google.protobuf.@internal.ata* n)
    {
        void** ppv;
        var t = (uint)(*((int*)((int*)(f) + 3)));
        if (t != 0)
        {
            ppv = (void**)(t + 4);
        }
        else
        {
            ppv = null;
        }
        *(int*)n = (int)ppv;
        return n;
    }

    /// <summary>
    /// Writes the element end into n: the same start as RepeatedPtrFieldBegin plus count times 4.
    /// With a count of 3 and the block at 1000, begin is 1004 and end is 1016; with no block and a
    /// count of 0, both are null, so the range is empty.
    /// </summary>
    internal static google.protobuf.@internal.ata* RepeatedPtrFieldEnd(google.protobuf.wg* f, google.protobuf.@internal.ata* n)
    {
        void** ppv;
        var t = (uint)(*((int*)((int*)(f) + 3)));
        if (t != 0)
        {
            ppv = (void**)(t + 4);
        }
        else
        {
            ppv = null;
        }
        *(int*)n = *((int*)((int*)(f) + 1)) * 4 + (int)(ppv);
        return n;
    }

    internal static syncer.Payload* ArenaCreatePayload(google.protobuf.Arena* arena)
    {
        return NewPayloadMessage(arena);
    }

    internal static syncer.ChangesData* ArenaCreateChangesData(google.protobuf.Arena* arena)
    {
        return NewChangesDataMessage(arena);
    }

    internal static syncer.UnsavedChanges* ArenaCreateUnsavedChanges(google.protobuf.Arena* arena)
    {
        return NewUnsavedChangesMessage(arena);
    }

    internal static syncer.TransientSections* GetOwnedTransientSections(google.protobuf.Arena* message_arena, syncer.TransientSections* submessage, google.protobuf.Arena* submessage_arena)
    {
        return (syncer.TransientSections*)GetOwnedMessage(message_arena, (google.protobuf.MessageLite*)(submessage), submessage_arena);
    }

    internal static proto.bridge.ToJs_UpdateFromNetwork* ArenaCreateUpdateFromNetwork(google.protobuf.Arena* arena)
    {
        return NewUpdateFromNetworkMessage(arena);
    }

    internal static proto.bridge.ToJs_UpdateUnsavedChanges* ArenaCreateUpdateUnsavedChanges(google.protobuf.Arena* arena)
    {
        return NewUpdateUnsavedChangesMessage(arena);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool StringNotEquals(std.di* _Left, sbyte* _Right)
    {
        return !dwg(_Left, _Right);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool StringNotEquals(std.di* _Left, std.di* _Right)
    {
        return !dwg(_Left, _Right);
    }

    internal static std.ep* GetLine(std.ep* _Istr, std.di* _Str, sbyte _Delim)
    {
        return frp(_Istr, _Str, _Delim);
    }

    /// <summary>
    /// The text goes to the stream stored 32 bytes into the LogStream (8 words); f is returned so
    /// appends can be chained.
    /// </summary>
    internal static syncer.@internal.LogStream* AppendLogText(syncer.@internal.LogStream* f, a.anz* value)
    {
        cce((std.eo*)((int*)(f) + 8), (sbyte*)value);
        return f;
    }

    internal static syncer.@internal.LogStream* AppendLogText(syncer.@internal.LogStream* f, a.bk* value)
    {
        cce((std.eo*)((int*)(f) + 8), (sbyte*)value);
        return f;
    }

    internal static syncer.@internal.LogStream* AppendLogText(syncer.@internal.LogStream* f, a.bm* value)
    {
        cce((std.eo*)((int*)(f) + 8), (sbyte*)value);
        return f;
    }

    /// <summary>
    /// The double is read through the pointer and passed by value to fix, which writes to the same
    /// stream at byte 32.
    /// </summary>
    internal static syncer.@internal.LogStream* AppendLogNumber(syncer.@internal.LogStream* f, double* value)
    {
        fix((std.eo*)((int*)(f) + 8), *value);
        return f;
    }

    internal static syncer.@internal.LogStream* AppendLogText(syncer.@internal.LogStream* f, a.jg* value)
    {
        cce((std.eo*)((int*)(f) + 8), (sbyte*)value);
        return f;
    }

    internal static syncer.@internal.LogStream* AppendLogText(syncer.@internal.LogStream* f, a.jc* value)
    {
        cce((std.eo*)((int*)(f) + 8), (sbyte*)value);
        return f;
    }

    /// <summary>
    /// Both words are zeroed first so dxh starts from an empty pointer pair; _Loc is a default tag
    /// value.
    /// </summary>
    internal static std.asg* InitSharedPtrFromClrChannel(std.asg* f, CLRLogChannel* _Px)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        std.co _Loc = default(std.co);
        dxh(f, _Px, _Loc);
        return f;
    }

    /// <summary>
    /// Same empty start as InitSharedPtrFromClrChannel, before dxi takes the file channel.
    /// </summary>
    internal static std.asg* InitSharedPtrFromFileChannel(std.asg* f, FileLogChannel* _Px)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        std.co _Loc = default(std.co);
        dxi(f, _Px, _Loc);
        return f;
    }

    internal static std.di* dsu(std.di* _Arg)
    {
        return _Arg;
    }

    internal static std.di* dsv(std.di* _Ptr)
    {
        return _Ptr;
    }

    internal static void dsw(std.nb* _Alval, std.di* _Ptr, std.di* f)
    {
        foq(_Ptr, f);
    }

    internal static std.di* dsy(std.di* _Arg)
    {
        return _Arg;
    }

    internal static std.nb* dtb(std.nb* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes three words, leaving the first, second and third pointers null; _Al is not used. dtg,
    /// dvx and dxk build the same empty layout.
    /// </summary>
    internal static std.na* dtc(std.na* f, std.nb* _Al)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        *((int*)((int*)(f) + 2)) = 0;
        return f;
    }

    internal static std.mn* dtd(std.mn* _Arg)
    {
        return _Arg;
    }

    internal static std.ng* dtg(std.ng* f, std._Zero_then_variadic_args_t A_0)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        *((int*)((int*)(f) + 2)) = 0;
        return f;
    }

    internal static std.aww* dtj(std.aww* f, std._One_then_variadic_args_t _Alarg, std.att* _Val1, std._Zero_then_variadic_args_t* _Vals)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        return f;
    }

    /// <summary>
    /// 20 bytes matches the element size used by AllocateSectionNodes.
    /// </summary>
    internal static void FreeSectionNode(std.avy* _Al, std.aty* _Ptr)
    {
        delete((void*)_Ptr, 20);
    }

    internal static std.auo* dtl(std.auo* f, std._One_then_variadic_args_t _Alarg, std.aub* _Val1, std._Zero_then_variadic_args_t* _Vals)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        return f;
    }

    internal static std.atz* dtm(std.atz* _Val)
    {
        return _Val;
    }

    internal static void dtn(std.awc* _Al, std.aus* _Ptr)
    {
        delete((void*)_Ptr, 24);
    }

    internal static std.aur* dto(std.aur* _Val)
    {
        return _Val;
    }

    internal static void dtp(std.awf* _Al, std.auv* _Ptr)
    {
        delete((void*)_Ptr, 24);
    }

    internal static std.auu* dtq(std.auu* _Val)
    {
        return _Val;
    }

    internal static void dtr(std.awi* _Al, std.auy* _Ptr)
    {
        delete((void*)_Ptr, 64);
    }

    internal static std.aux* dts(std.aux* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// EraseSubtree hands each 72-byte node here after destroying its value; the size given to
    /// delete must match the node type, such as 24, 48, 52 or 64 bytes elsewhere in this file.
    /// </summary>
    internal static void dtt(std.awj* _Al, std.avc* _Ptr)
    {
        delete((void*)_Ptr, 72);
    }

    internal static std.aug* dtu(std.aug* _Val)
    {
        return _Val;
    }

    internal static void dtv(std.awm* _Al, std.avf* _Ptr)
    {
        delete((void*)_Ptr, 48);
    }

    internal static std.ave* dtw(std.ave* _Val)
    {
        return _Val;
    }

    internal static void dtx(std.awp* _Al, std.avi* _Ptr)
    {
        delete((void*)_Ptr, 44);
    }

    internal static std.avh* dty(std.avh* _Val)
    {
        return _Val;
    }

    internal static void dtz(std.awv* _Al, std.avp* _Ptr)
    {
        delete((void*)_Ptr, 40);
    }

    internal static std.avo* dua(std.avo* _Val)
    {
        return _Val;
    }

    internal static void duc(std.awy* _Al, std.avu* _Ptr)
    {
        delete((void*)_Ptr, 52);
    }

    internal static std.avt* dud(std.avt* _Val)
    {
        return _Val;
    }

    internal static proto.section.Section_Type* due(proto.section.Section_Type* _Val)
    {
        return _Val;
    }

    internal static void duf(std.avy* _Alval, proto.section.Section_Type* _Ptr)
    {
    }

    internal static std.aye* dug(std.aye* _Val)
    {
        return _Val;
    }

    internal static void duh(std.awc* _Alval, std.aye* _Ptr)
    {
    }

    internal static std.ayg* dui(std.ayg* _Val)
    {
        return _Val;
    }

    internal static void duj(std.awf* _Alval, std.ayg* _Ptr)
    {
    }

    internal static std.ayi* duk(std.ayi* _Val)
    {
        return _Val;
    }

    internal static std.ayk* dum(std.ayk* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Destroys the value in place without freeing memory; dvc is the variant that can also free
    /// it.
    /// </summary>
    internal static void dun(std.awj* _Alval, std.ayk* _Ptr)
    {
        DestroyMapEntry(_Ptr);
    }

    internal static std.aym* duo(std.aym* _Val)
    {
        return _Val;
    }

    internal static void dup(std.awm* _Alval, std.aym* _Ptr)
    {
        DeleteMapEntry(_Ptr, 0);
    }

    internal static std.ayo* duq(std.ayo* _Val)
    {
        return _Val;
    }

    internal static std.avu** dut(std.avu** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies one pointer word from f into the slot at _Ptr; duy does the same for aty slots.
    /// </summary>
    internal static void duu(std.awy* _Alval, std.avu** _Ptr, std.avu** f)
    {
        *(int*)_Ptr = *(int*)f;
    }

    internal static std.ays* duv(std.ays* _Val)
    {
        return _Val;
    }

    internal static std.aty** dux(std.aty** _Val)
    {
        return _Val;
    }

    internal static void duy(std.avy* _Alval, std.aty** _Ptr, std.aty** f)
    {
        *(int*)_Ptr = *(int*)f;
    }

    /// <summary>
    /// Byte size for _Count 52-byte elements, saturated to uint.MaxValue on overflow, as in AllocateAvuNodes.
    /// </summary>
    internal static uint AvuNodesByteSize(uint _Count)
    {
        var n = _Count * 52;
        if (_Count > 82595524 /* = 0xFFFFFFFF / 52 */)
        {
            n = uint.MaxValue;
        }
        return n;
    }

    /// <summary>
    /// Byte size for _Count 20-byte elements, saturated the same way as in AllocateSectionNodes.
    /// </summary>
    internal static uint SectionNodesByteSize(uint _Count)
    {
        var n = _Count * 20;
        if (_Count > 214748364 /* = 0xFFFFFFFF / 20 */)
        {
            n = uint.MaxValue;
        }
        return n;
    }

    /// <summary>
    /// Destroys the entry, then frees its 56 bytes only when bit 0 of _Flags is set. With flags 1
    /// the memory is released; with 0 only the contents are destroyed. The returned pointer may no
    /// longer be valid after a free.
    /// </summary>
    internal static void* dvc(std.ayk* f, uint _Flags)
    {
        DestroyMapEntry(f);
        if ((_Flags & 1) != 0)
        {
            delete((void*)f, 56);
        }

        return f;
    }

    /// <summary>
    /// The word at byte 4 is passed to cgw only when nonzero; dwi does the same for ayw.
    /// </summary>
    internal static void dvt(std.ayu* f)
    {
        uint t = (uint)(*(int*)((int*)(f) + 1));
        if (t != 0)
        {
            cgw(t);
        }
    }

    internal static google.protobuf.@internal.ayv* dvv(google.protobuf.@internal.ayv* f, void** it)
    {
        *(int*)f = (int)it;
        return f;
    }

    internal static std.ni* dvx(std.ni* f)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        *((int*)((int*)(f) + 2)) = 0;
        return f;
    }

    /// <summary>
    /// Chooses the new capacity in 24-byte elements when growing to _Newsize. The current capacity
    /// comes from the gap between the words at byte 8 and byte 0.
    /// </summary>
    internal static uint dwa(std.mn* f, uint _Newsize)
    {
        var t = (uint)((*((int*)((int*)(f) + 2)) - *((int*)(f))) / 24);
        var tr = t >> 1;
        // If growing by half again would pass the 178956970-element limit, growth falls back to
        // the requested size exactly.
        if (t > 178956970 /* = 0xFFFFFFFF / 24 */ - tr)
        {
            return _Newsize;
        }

        var geometric = tr + t;
        uint result;
        // Takes the larger of 1.5 times capacity and the request. Capacity 10 with a request of 12
        // gives 15; a request of 20 gives 20; capacity 0 always yields the request.
        if (geometric >= _Newsize)
        {
            result = geometric;
        }
        else
        {
            result = _Newsize;
        }

        return result;
    }

    internal static void dwb(std.mn* f, std.di* _First, std.di* _Last, std.di* _Dest)
    {
        dyn(_First, _Last, _Dest, (std.nb*)f);
    }

    internal static std.di* CopyConstructStringRange(std.mn* f, std.di* _First, std.di* _Last, std.di* _Dest)
    {
        return dyn(_First, _Last, _Dest, (std.nb*)f);
    }

    /// <summary>
    /// The largest element count for 24-byte records, which is the same limit dwa and dwe use.
    /// </summary>
    internal static uint dwd(std.mn* f)
    {
        return 178956970 /* = 0xFFFFFFFF / 24 */;
    }

    internal static std.di* dwe(std.nb* f, uint _Count)
    {
        var n = _Count * 24;
        if (_Count > 178956970 /* = 0xFFFFFFFF / 24 */)
        {
            n = uint.MaxValue;
        }

        void* vp;
        if (n >= 4096)
        {
            vp = cci(n);
        }
        else if (n != 0)
        {
            vp = @new(n);
        }
        else
        {
            vp = null;
        }

        return (std.di*)vp;
    }

    internal static std.nb* dwf(std.nb* f)
    {
        return f;
    }

    /// <summary>
    /// Compares two string records byte by byte. Each record holds its characters inline unless the
    /// capacity word at byte 20 is 16 or more, in which case the first word points to them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool dwg(std.di* f, std.di* _Right)
    {
        var _RChar = (sbyte*)(_Right);
        if (*((uint*)(_Right) + 5) >= 16)
        {
            _RChar = *(sbyte**)_Right;
        }
        var _LChar = (sbyte*)(f);
        if (*((uint*)(f) + 5) >= 16)
        {
            _LChar = *(sbyte**)f;
        }

        // Lengths are read from byte 16 and compared first, so "ab" against "abc" returns false
        // without scanning any bytes.
        var _Lsize = *((uint*)(f) + 4);
        if (_Lsize != *((uint*)(_Right) + 4))
        {
            return false;
        }

        var _UFirst1 = (byte*)_LChar;
        var _UFirst2 = (byte*)_RChar;
        // Compares unsigned bytes up to the shared length and stops at the first difference; two
        // empty strings compare equal.
        for (var _Size = _Lsize; _Size != 0; --_Size)
        {
            if (*_UFirst1 != *_UFirst2)
            {
                return false;
            }

            ++_UFirst1;
            ++_UFirst2;
        }

        return true;
    }

    /// <summary>
    /// Measures the zero-terminated _Ptr by scanning to its terminator, then inserts that many
    /// characters at _Off through the four-argument overload.
    /// </summary>
    internal static std.di* StringInsert(std.di* f, uint _Off, sbyte* _Ptr)
    {
        var p = _Ptr;
        // An empty C string skips the scan, giving a count of 0.
        if (*_Ptr != 0)
        {
            do
            {
                ++p;
            } while (*p != 0);
        }
        var _Count = (uint)(p - _Ptr);
        return StringInsert(f, _Off, _Ptr, _Count);
    }

    internal static void dwi(std.ayw* f)
    {
        uint t = (uint)(*(int*)((int*)(f) + 1));
        if (t != 0)
        {
            cgw(t);
        }
    }

    internal static uint dwj(std.nb* _Al)
    {
        return 178956970 /* = 0xFFFFFFFF / 24 */;
    }

    internal static std.nb* fqi(std.na* f)
    {
        return (std.nb*)f;
    }

    internal static void dwk(std.mn* f, std.di* _First, std.di* _Last, std.di* _Dest, std.ca _UFirst)
    {
        dyn(_First, _Last, _Dest, (std.nb*)f);
    }

    internal static std.nb* fqs(std.ng* f)
    {
        return (std.nb*)f;
    }

    internal static void dwm(sbyte** _First, sbyte** _Last, std.co _Tag)
    {
    }

    /// <summary>
    /// Writes the decimal digits of _UVal backward, ending just before _RNext, and returns a
    /// pointer to the first digit. The caller's buffer needs room for up to 10 digits before
    /// _RNext. For 507, it writes '7', '0' and then '5'.
    /// </summary>
    internal static sbyte* WriteUnsignedDigits(sbyte* _RNext, uint _UVal)
    {
        var _UValue = _UVal;
        // The do-while runs at least once, so 0 still produces a single '0'.
        do
        {
            *(--_RNext) = (sbyte)('0' + _UValue % 10);
        } while ((_UValue /= 10) != 0);

        return _RNext;
    }

    /// <summary>
    /// Empties a repeated Session field. Each element pointer, read from 4 bytes past the block at
    /// byte 12, is passed to ClearSession, and then the count at byte 4 is set to 0; the pointer
    /// block is left in place.
    /// </summary>
    internal static void dwp(google.protobuf.@internal.RepeatedPtrFieldBase* f)
    {
        var p = *(int*)((int*)(f) + 1);
        // A count of zero or less touches nothing, so an absent block is never dereferenced.
        if (p > 0)
        {
            var n = (int*)(*(int*)((int*)(f) + 3) + 4);
            var i = 0;
            do
            {
                ClearSession((syncer.Session*)n[i]);
                i = i + 1;
            } while (i < p);

            *(int*)((int*)(f) + 1) = 0;
        }
    }

    /// <summary>
    /// Same clear-then-merge with a self-assignment guard as CopyAssignSessionField.
    /// </summary>
    internal static void dwq(google.protobuf.@internal.RepeatedPtrFieldBase* f, google.protobuf.@internal.RepeatedPtrFieldBase* other)
    {
        if ((int)(other) != (int)(f))
        {
            dwp(f);
            dzv(f, other);
        }
    }

    /// <summary>
    /// Same clearing as dwp, with ClearUserPresence applied to each element before the count is
    /// reset.
    /// </summary>
    internal static void dwr(google.protobuf.@internal.RepeatedPtrFieldBase* f)
    {
        var p = *(int*)((int*)(f) + 1);
        if (p > 0)
        {
            var n = (int*)(*(int*)((int*)(f) + 3) + 4);
            var i = 0;
            do
            {
                ClearUserPresence((syncer.UserPresence*)n[i]);
                i = i + 1;
            } while (i < p);

            *(int*)((int*)(f) + 1) = 0;
        }
    }

    internal static void dws(google.protobuf.@internal.RepeatedPtrFieldBase* f, google.protobuf.@internal.RepeatedPtrFieldBase* other)
    {
        if ((int)(other) != (int)(f))
        {
            dwr(f);
            dzx(f, other);
        }
    }

    /// <summary>
    /// Copies the raw element pointer from a ayv iterator into an ata iterator.
    /// </summary>
    internal static google.protobuf.@internal.ata* dwt(google.protobuf.@internal.ata* f, google.protobuf.@internal.ayv* other)
    {
        *(int*)f = *(int*)other;
        return f;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool StringEquals(std.di* _Left, sbyte* _Right)
    {
        return dwg(_Left, _Right);
    }

    internal static std.ep* dwu(std.ep* _Arg)
    {
        return _Arg;
    }

    internal static proto.bridge.ToJs** dww(proto.bridge.ToJs** _Arg)
    {
        return _Arg;
    }

    internal static proto.api.SyncerResponse** dwz(proto.api.SyncerResponse** _Arg)
    {
        return _Arg;
    }

    internal static proto.handlers.GetElementFrame_Request** dxc(proto.handlers.GetElementFrame_Request** _Arg)
    {
        return _Arg;
    }

    internal static proto.handlers.GetElementFrame_Response** dxf(proto.handlers.GetElementFrame_Response** _Arg)
    {
        return _Arg;
    }

    internal static std.nb* dxj(std.nb* _Arg)
    {
        return _Arg;
    }

    internal static std.ng* dxk(std.ng* f, std._One_then_variadic_args_t _Alarg, std.nb* _Val1)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        *((int*)((int*)(f) + 2)) = 0;
        return f;
    }

    internal static void dxl(proto.section.Section_Type** _First, proto.section.Section_Type** _Last)
    {
    }

    internal static proto.section.Section_Type* dxm(proto.section.Section_Type* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Builds a node from _Val with eat, then inserts it near _Where with eau, which writes its
    /// result into n.
    /// </summary>
    internal static std.arb* EmplaceHintSectionType(std.asn* f, std.arb* n, std.arb _Where, proto.section.Section_Type* _Val)
    {
        var vp1 = eat((std.aua*)f, _Val);
        // The node's value begins 16 bytes in, past the four link words.
        eau(f, n, _Where, (proto.section.Section_Type*)((int*)(vp1) + 4), vp1);
        return n;
    }

    internal static std.fh* dxo(std.fh* _Arg)
    {
        return _Arg;
    }

    internal static std.att* dxq(std.att* _Arg)
    {
        return _Arg;
    }

    internal static std.awx* dxr(std.awx* f, std._Zero_then_variadic_args_t A_0)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        return f;
    }

    internal static void dxs(std.avy* __unnamed000, std.aty** _Ptr)
    {
    }

    internal static std.aub* dxt(std.aub* _Arg)
    {
        return _Arg;
    }

    internal static std.aup* dxu(std.aup* f, std._Zero_then_variadic_args_t A_0)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        return f;
    }

    internal static std.aus** dxv(std.aus** _Val)
    {
        return _Val;
    }

    internal static void dxw(std.awc* __unnamed000, std.aus** _Ptr)
    {
    }

    internal static std.auv** dxx(std.auv** _Val)
    {
        return _Val;
    }

    internal static void dxy(std.awf* __unnamed000, std.auv** _Ptr)
    {
    }

    internal static std.auy** dxz(std.auy** _Val)
    {
        return _Val;
    }

    internal static void dya(std.awi* __unnamed000, std.auy** _Ptr)
    {
    }

    internal static std.avc** dyb(std.avc** _Val)
    {
        return _Val;
    }

    internal static void dyc(std.awj* __unnamed000, std.avc** _Ptr)
    {
    }

    internal static std.avf** dyd(std.avf** _Val)
    {
        return _Val;
    }

    internal static void dye(std.awm* __unnamed000, std.avf** _Ptr)
    {
    }

    internal static std.avi** dyf(std.avi** _Val)
    {
        return _Val;
    }

    internal static void dyg(std.awp* __unnamed000, std.avi** _Ptr)
    {
    }

    internal static std.avp** dyh(std.avp** _Val)
    {
        return _Val;
    }

    internal static void dyi(std.awv* __unnamed000, std.avp** _Ptr)
    {
    }

    internal static void dyk(std.awy* __unnamed000, std.avu** _Ptr)
    {
    }

    internal static std.avu** dyl(std.avu** _Arg)
    {
        return _Arg;
    }

    internal static std.aty** dym(std.aty** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Counts 24-byte records between two pointers stored at _First and _Last; a 72-byte gap gives
    /// 3.
    /// </summary>
    internal static int dyo(std.di** _First, std.di** _Last)
    {
        return (*(int*)_Last - *(int*)_First) / 24;
    }

    /// <summary>
    /// Same bytewise compare as dwg, but over explicit pointers and sizes, so no string record or
    /// terminator is needed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CharRangesEqual(sbyte* _Left, uint _Left_size, sbyte* _Right, uint _Right_size)
    {
        if (_Left_size != _Right_size)
        {
            return false;
        }

        var _LScan = (byte*)_Left;
        var _RScan = (byte*)_Right;
        for (var _Count = _Left_size; _Count != 0; --_Count)
        {
            if (*_LScan != *_RScan)
            {
                return false;
            }

            ++_LScan;
            ++_RScan;
        }

        return true;
    }

    internal static void dyr(std.ep.sentry* _Ok)
    {
        dzk((std.ep._Sentry_base*)_Ok);
    }

    internal static void dyy(syncer.UserPresence* value)
    {
        ClearUserPresence(value);
    }

    internal static void dyz(syncer.Session* value)
    {
        ClearSession(value);
    }

    /// <summary>
    /// Only the word at byte 36 is reset; the other fields keep whatever they held. The atq, atr
    /// and atu overloads do the same.
    /// </summary>
    internal static std.atp* InitElementIterator(std.atp* f)
    {
        *((int*)((int*)(f) + 9)) = 0;
        return f;
    }

    internal static std.atq* InitElementIterator(std.atq* f)
    {
        *((int*)((int*)(f) + 9)) = 0;
        return f;
    }

    internal static std.atr* InitElementIterator(std.atr* f)
    {
        *((int*)((int*)(f) + 9)) = 0;
        return f;
    }

    /// <summary>
    /// Zeroes the two header words, so the tree starts with no head node and a size of 0.
    /// </summary>
    internal static std.avt* InitAvtTree(std.avt* f)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        return f;
    }

    internal static std.awy* InitAwyAllocator(std.awy* f)
    {
        return f;
    }

    internal static std.atu* InitElementIterator(std.atu* f)
    {
        *((int*)((int*)(f) + 9)) = 0;
        return f;
    }

    /// <summary>
    /// Zeroes both words so the pair starts empty.
    /// </summary>
    internal static std.atz* dzg(std.atz* f)
    {
        *((int*)(f)) = 0;
        *((int*)((int*)(f) + 1)) = 0;
        return f;
    }
}
