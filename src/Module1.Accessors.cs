internal unsafe partial class Module1 {

    /// <summary>
    /// Returned by IdTypeFromChar for any character outside A-Z, a-z and 0-9. It lies above the
    /// 0..61 range that letters and digits map to, so it never matches one of them.
    /// </summary>
    private const int UnknownIdType = 97;

    /// <summary>
    /// Reinterprets the pointer without converting it, so both views address the same memory.
    /// ApqAsApl, AplFromApq and AprAsAph below do the same for their own type pairs.
    /// </summary>
    internal static std.apr* ApqAsApr(std.apq* f) {
        return (std.apr*)f;
    }

    internal static std.apl* ApqAsApl(std.apq* f) {
        return (std.apl*)f;
    }

    internal static std.apl* AplFromApq(std.apq* f) {
        return (std.apl*)f;
    }

    internal static std.aph* AprAsAph(std.apr* f) {
        return (std.aph*)f;
    }

    /// <summary>
    /// Hands its argument back unchanged. The other Forward helpers in this class behave the same
    /// way for their pointer types.
    /// </summary>
    internal static std.aot* ForwardAotValue(std.aot* _Val) {
        return _Val;
    }

    internal static std.aph* ForwardAph(std.aph* _Val) {
        return _Val;
    }

    /// <summary>
    /// Writes the facet pointer into the holder's first word and returns the holder, so the call
    /// can be used inside an expression.
    /// </summary>
    internal static std.fx* InitFacetHolder(std.fx* f, std._Facet_base* _Ptr) {
        *(int*)f = (int)_Ptr;
        return f;
    }

    internal static char* ForwardCharPointer(char* _Ptr) {
        return _Ptr;
    }

    /// <summary>
    /// Fills both words of the pair: offset 0 gets the request pointer and offset 4 gets the
    /// reference-count block. No count is changed here, so any increment is up to the caller.
    /// </summary>
    internal static void SetSharedRequest(std.aot* f, HttpRequest* _Px, std._Ref_count_base* _Rx) {
        *(int*)f = (int)_Px;
        *(int*)((byte*)f + 4) = (int)_Rx;
    }

    internal static std.fl* ForwardFl(std.fl* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Has an empty body, so a call changes nothing. DestroyRequestInPlace, DestroyRequestRange and
    /// SwapContainerBase are empty in the same way.
    /// </summary>
    internal static void DestroyAnxRange(std.anx* first, std.anx* last, std.co allocator) {
    }

    internal static std.aot* ForwardAotArgument(std.aot* _Arg) {
        return _Arg;
    }

    internal static std.aof* ForwardAof(std.aof* _Arg) {
        return _Arg;
    }

    internal static char** ForwardCharPointerPointer(char** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Loads the pointer held by each iterator and subtracts them as char pointers, so the result
    /// counts chars, not bytes. For example, iterators holding addresses 16 bytes apart give 8.
    /// </summary>
    internal static int CharDistance(char** _First, char** _Last, std.random_access_iterator_tag tag) {
        return (int)((char*)*(int*)_Last - (char*)*(int*)_First);
    }

    /// <summary>
    /// Returns the source pointer as is; the length argument is never read.
    /// </summary>
    internal static char* UnfancyCharPointer(char* _Src, int length) {
        return _Src;
    }

    internal static std._Really_trivial_ptr_iterator_tag* PointerIteratorTag(std._Really_trivial_ptr_iterator_tag* f, char** first, char** last) {
        return f;
    }

    /// <summary>
    /// The byte count is the raw address difference, so a range of 5 chars moves 10 bytes. memmove
    /// is used, so source and destination may overlap. The return value is the address just past
    /// the last char written.
    /// </summary>
    internal static char* CopyCharsTrivially(char* _First, char* _Last, char* _Dest, std.fl* allocator, std._Really_trivial_ptr_iterator_tag iteratorTag, std.ca category) {
        uint count = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, count);
        return (char*)((byte*)_Dest + count);
    }

    /// <summary>
    /// Replaces the pointer stored in the iterator with the plain pointer, which moves the iterator
    /// to that position.
    /// </summary>
    internal static void SeekCharIterator(char** _It, char* _UIt) {
        *(int*)_It = (int)_UIt;
    }

    /// <summary>
    /// Compares only the first 32-bit word of each object, as unsigned values, so the order follows
    /// whatever value is stored there.
    /// </summary>
    internal static bool AotLessThan(std.aot* _Left, std.aot* _Right) {
        return *(uint*)_Left < *(uint*)_Right;
    }

    /// <summary>
    /// Uses the same two-word layout as SetSharedRequest: offset 0 holds the object and offset 4
    /// holds the count block.
    /// </summary>
    internal static void SetSharedPointerParts(std.apb* f, HttpRequest* _Other_ptr, std._Ref_count_base* _Other_rep) {
        *(int*)f = (int)_Other_ptr;
        *(int*)((byte*)f + 4) = (int)_Other_rep;
    }

    /// <summary>
    /// Returns a fixed constant and never reads its argument. MaxSizeAps returns the same value.
    /// </summary>
    internal static uint MaxSizeAoz(std.aoz* f) {
        return 178956970u;
    }

    internal static uint MaxSizeAps(std.aps* f) {
        return 178956970u;
    }

    internal static std.aps* ApjAsAps(std.apj* f) {
        return (std.aps*)f;
    }

    internal static std.aps* AprAsAps(std.apr* f) {
        return (std.aps*)f;
    }

    /// <summary>
    /// Copies the facet pointer that n points at into the pair's first word. The tag argument only
    /// picks this overload.
    /// </summary>
    internal static std.fz* InitFacetPair(std.fz* f, std._Zero_then_variadic_args_t tag, std._Facet_base** n) {
        *(int*)f = *(int*)n;
        return f;
    }

    internal static void DestroyRequestInPlace(std.aot* _This, HttpRequest* _Ptr) {
    }

    /// <summary>
    /// Views the allocator as the other type and hands it, with the value, to cur. Whatever node
    /// cur returns is passed back.
    /// </summary>
    internal static std.apg* BuyNode(std.aoz* f, std._Not_a_node_tag tag, std.aot* _Val) {
        return cur((std.apj*)f, _Val);
    }

    internal static std.aof* ForwardAofArgument(std.aof* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Does the same byte-count memmove as CopyCharsTrivially, without its unused tag and allocator
    /// parameters.
    /// </summary>
    internal static char* CopyChars(char* _First, char* _Last, char* _Dest) {
        uint count = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, count);
        return (char*)((byte*)_Dest + count);
    }

    internal static std._Facet_base** ForwardFacetPointer(std._Facet_base** _Arg) {
        return _Arg;
    }

    internal static void DestroyRequestRange(std.aot* first, HttpRequest* last, std.co allocator) {
    }

    /// <summary>
    /// Hands the node to cpn through the reinterpreted container pointer.
    /// </summary>
    internal static void FreeTreeNode(std.apj* f, std.apg* _Pnode) {
        cpn((std.aps*)f, _Pnode);
    }

    internal static void SwapContainerBase(std._Container_base0* f, std._Container_base0* other) {
    }

    /// <summary>
    /// The first word of the ArenaStringPtr holds the string's address. That stored address is
    /// returned, not the address of the ArenaStringPtr itself.
    /// </summary>
    internal static std.di* GetArenaStringValue(google.protobuf.@internal.ArenaStringPtr* f) {
        return (std.di*)*(int*)f;
    }

    /// <summary>
    /// Layout read by these helpers: offset 0 holds the arena, offset 4 the current size, and
    /// offset 12 a rep block whose element pointers begin 4 bytes into it.
    /// </summary>
    internal static google.protobuf.Arena* GetRepeatedFieldArena(google.protobuf.@internal.RepeatedPtrFieldBase* f) {
        return (google.protobuf.Arena*)*(int*)f;
    }

    internal static int GetRepeatedFieldSize(google.protobuf.@internal.RepeatedPtrFieldBase* f) {
        return *(int*)((byte*)f + 4);
    }

    internal static void** GetRepeatedFieldElements(google.protobuf.@internal.RepeatedPtrFieldBase* f) {
        byte* rep = (byte*)*(int*)((byte*)f + 12);
        // A null rep pointer gives a null result, so callers must check the result before indexing
        // into it.
        return rep != null ? (void**)(rep + 4) : null;
    }

    internal static google.protobuf.Arena* GetChangesDataArena(syncer.ChangesData* f) {
        // Always returns null without reading the message. GetUpdateFromNetworkArena,
        // GetUpdateUnsavedChangesArena and GetToJsArena below do the same.
        return null;
    }

    /// <summary>
    /// Offset 8 holds the has-bits word, and bit 0 marks the first field as set. A word of 3 makes
    /// both this check and CompanyDataHasSecondField true.
    /// </summary>
    internal static bool CompanyDataHasFirstField(syncer.User_CompanyData* f) {
        return (*(int*)((byte*)f + 8) & 1) != 0;
    }

    /// <summary>
    /// Loads the string pointer at offset 16 whether or not the has-bit is set. Call
    /// CompanyDataHasFirstField first when presence matters.
    /// </summary>
    internal static std.di* GetCompanyDataFirstField(syncer.User_CompanyData* f) {
        return (std.di*)*(int*)((byte*)f + 16);
    }

    internal static bool CompanyDataHasSecondField(syncer.User_CompanyData* f) {
        // Shifts the has-bits right by one and tests the low bit, so only bit 1 (value 2) decides
        // the result.
        return (*(int*)((byte*)f + 8) >> 1 & 1) != 0;
    }

    internal static std.di* GetCompanyDataSecondField(syncer.User_CompanyData* f) {
        return (std.di*)*(int*)((byte*)f + 20);
    }

    internal static bool UserHasFieldAtBit29(syncer.User* f) {
        // Tests bit 29 of the has-bits word at offset 8, so a word of 0x20000000 gives true.
        return (*(int*)((byte*)f + 8) >> 29 & 1) != 0;
    }

    internal static proto.threads.ThreadEnum_Class GetThreadClass(syncer.Thread* f) {
        // Casts the raw int at offset 492 to the enum with no range check.
        return (proto.threads.ThreadEnum_Class)(*(int*)((byte*)f + 492));
    }

    internal static bool CompanyFirstFlag(syncer.Company* f) {
        // Reads the single byte at offset 612; any nonzero byte counts as true. CompanySecondFlag
        // reads the next byte, 613.
        return *((byte*)f + 612) != 0;
    }

    internal static bool CompanySecondFlag(syncer.Company* f) {
        return *((byte*)f + 613) != 0;
    }

    internal static bool TransientSectionsHasField(syncer.TransientSections* f) {
        return (*(int*)((byte*)f + 8) & 1) != 0;
    }

    internal static std.di* GetTransientSectionsField(syncer.TransientSections* f) {
        return (std.di*)*(int*)((byte*)f + 16);
    }

    internal static int GetPayloadFirstRepeatedSize(syncer.Payload* f) {
        // The repeated field begins at offset 176. Its size is read from 180, four bytes in, which
        // matches the size offset used by GetRepeatedFieldSize. The second field follows the same
        // pattern at 192 and 196.
        return *(int*)((byte*)f + 180);
    }

    internal static google.protobuf.vr* MutablePayloadFirstRepeated(syncer.Payload* f) {
        // The mutable and read-only accessors return the same address, and neither sets a has-bit.
        return (google.protobuf.vr*)((byte*)f + 176);
    }

    internal static google.protobuf.vr* PayloadFirstRepeated(syncer.Payload* f) {
        return (google.protobuf.vr*)((byte*)f + 176);
    }

    internal static int GetPayloadSecondRepeatedSize(syncer.Payload* f) {
        return *(int*)((byte*)f + 196);
    }

    internal static google.protobuf.vs* MutablePayloadSecondRepeated(syncer.Payload* f) {
        return (google.protobuf.vs*)((byte*)f + 192);
    }

    internal static google.protobuf.vs* PayloadSecondRepeated(syncer.Payload* f) {
        return (google.protobuf.vs*)((byte*)f + 192);
    }

    internal static bool PayloadHasSecondField(syncer.Payload* f) {
        return (*(int*)((byte*)f + 8) >> 1 & 1) != 0;
    }

    internal static int GetPayloadIntField(syncer.Payload* f) {
        // Reads the int at offset 420 without checking any has-bit.
        return *(int*)((byte*)f + 420);
    }

    internal static syncer.Payload* MutableChangesPayload(syncer.ChangesData* f) {
        *(int*)((byte*)f + 8) |= 1;
        syncer.Payload** payload = (syncer.Payload**)((byte*)f + 128);
        // A zero slot means no Payload exists yet. One is created with a null arena and stored, so
        // later calls return that same instance.
        if (*(int*)payload == 0) {
            *(int*)payload = (int)NewPayloadMessage(null);
        }
        return (syncer.Payload*)*(int*)payload;
    }

    internal static std.di* GetNotificationMessageText(syncer.Notification_Message* f) {
        return (std.di*)*(int*)((byte*)f + 16);
    }

    internal static std.di* GetNotificationStringAt16(syncer.Notification* f) {
        return (std.di*)*(int*)((byte*)f + 16);
    }

    internal static int GetNotificationIntField(syncer.Notification* f) {
        return *(int*)((byte*)f + 44);
    }

    internal static syncer.Notification_Type GetNotificationType(syncer.Notification* f) {
        // The enum value comes raw from offset 52 and is not range-checked.
        return (syncer.Notification_Type)(*(int*)((byte*)f + 52));
    }

    internal static std.di* GetNotificationStringAt20(syncer.Notification* f) {
        return (std.di*)*(int*)((byte*)f + 20);
    }

    internal static std.di* GetNotificationStringAt24(syncer.Notification* f) {
        return (std.di*)*(int*)((byte*)f + 24);
    }

    internal static std.di* GetNotificationStringAt28(syncer.Notification* f) {
        return (std.di*)*(int*)((byte*)f + 28);
    }

    internal static std.di* GetNotificationStringAt32(syncer.Notification* f) {
        return (std.di*)*(int*)((byte*)f + 32);
    }

    internal static syncer.LogMessage_Level GetLogLevel(syncer.LogMessage* f) {
        return (syncer.LogMessage_Level)(*(int*)((byte*)f + 28));
    }

    internal static void SetLogLevel(syncer.LogMessage* f, syncer.LogMessage_Level value) {
        *(int*)((byte*)f + 8) |= 8;
        *(int*)((byte*)f + 28) = (int)value;
    }

    internal static std.di* GetLogMessageText(syncer.LogMessage* f) {
        return (std.di*)*(int*)((byte*)f + 16);
    }

    internal static int GetLogIntField(syncer.LogMessage* f) {
        return *(int*)((byte*)f + 32);
    }

    internal static void SetLogIntField(syncer.LogMessage* f, int value) {
        *(int*)((byte*)f + 8) |= 16;
        *(int*)((byte*)f + 32) = value;
    }

    internal static std.di* GetLogSecondString(syncer.LogMessage* f) {
        return (std.di*)*(int*)((byte*)f + 24);
    }

    internal static void SetLogTimestamp(syncer.LogMessage* f, long value) {
        *(int*)((byte*)f + 8) |= 32;
        *(long*)((byte*)f + 40) = value;
    }

    internal static std.di* GetHostStringAt32(syncer.Host* f) {
        return (std.di*)*(int*)((byte*)f + 32);
    }

    internal static std.di* GetHostStringAt36(syncer.Host* f) {
        return (std.di*)*(int*)((byte*)f + 36);
    }

    internal static std.di* GetHostStringAt40(syncer.Host* f) {
        return (std.di*)*(int*)((byte*)f + 40);
    }

    internal static std.di* GetHostStringAt72(syncer.Host* f) {
        return (std.di*)*(int*)((byte*)f + 72);
    }

    internal static leveldb.Slice* InitSliceFromString(leveldb.Slice* f, std.di* s) {
        // When the word at offset 20 is below 16, the characters are stored inside the string
        // object. Otherwise the first word points to them. The slice keeps only this address and
        // the length from offset 16, so it is valid only while the string is alive and unchanged.
        sbyte* data = 16u > *(uint*)((byte*)s + 20) ? (sbyte*)s : *(sbyte**)s;
        *(int*)f = (int)data;
        *(int*)((byte*)f + 4) = *(int*)((byte*)s + 16);
        return f;
    }

    internal static sbyte* GetSliceData(leveldb.Slice* f) {
        return (sbyte*)*(int*)f;
    }

    internal static uint GetSliceSize(leveldb.Slice* f) {
        return *(uint*)((byte*)f + 4);
    }

    internal static void Abort() {
        // Calls the C runtime abort, which ends the process and does not return.
        abort();
    }

    internal static syncer.Handlers* GetApplicationHandlers(syncer.Application* f) {
        // Loads the handlers pointer stored at offset 28 of the application object.
        return (syncer.Handlers*)*(int*)((byte*)f + 28);
    }

    /// <summary>
    /// The three Delegate callbacks here have empty bodies, so calling them has no effect.
    /// </summary>
    internal static void OnSavingPayloadsChanged(syncer.Delegate* f, bool saving_payloads) {
    }

    internal static void OnNotifications(syncer.Delegate* f, google.protobuf.wg* notifications) {
    }

    internal static void OnUnsavedChanges(syncer.Delegate* f, syncer.UnsavedChanges* status) {
    }

    internal static syncer.Presence* GetDatabasePresence(syncer.Database* f) {
        return (syncer.Presence*)*(int*)((byte*)f + 104);
    }

    internal static syncer.LocalIndexes* GetDatabaseLocalIndexes(syncer.Database* f) {
        return (syncer.LocalIndexes*)*(int*)((byte*)f + 108);
    }

    internal static std.di* GetDatabaseString(syncer.Database* f) {
        // Unlike the getters around it, this returns the address of the string stored at offset 4,
        // not a pointer loaded from that offset.
        return (std.di*)((byte*)f + 4);
    }

    internal static void DestroyArt(std.art* f) {
        // Routes to DestroyTree through a cast; DestroyAsw below calls the same routine.
        DestroyTree((std.asw*)f);
    }

    internal static google.protobuf.Arena* GetUpdateFromNetworkArena(proto.bridge.ToJs_UpdateFromNetwork* f) {
        return null;
    }

    internal static google.protobuf.Arena* GetUpdateUnsavedChangesArena(proto.bridge.ToJs_UpdateUnsavedChanges* f) {
        return null;
    }

    internal static google.protobuf.Arena* GetToJsArena(proto.bridge.ToJs* f) {
        return null;
    }

    internal static syncer.ChangesData* MutableNetworkChangesData(proto.bridge.ToJs_UpdateFromNetwork* f) {
        *(int*)((byte*)f + 8) |= 1;
        syncer.ChangesData** changes = (syncer.ChangesData**)((byte*)f + 16);
        if (*(int*)changes == 0) {
            *(int*)changes = (int)NewChangesDataMessage(null);
        }
        return (syncer.ChangesData*)*(int*)changes;
    }

    internal static syncer.UnsavedChanges* MutableUnsavedChanges(proto.bridge.ToJs_UpdateUnsavedChanges* f) {
        *(int*)((byte*)f + 8) |= 1;
        syncer.UnsavedChanges** changes = (syncer.UnsavedChanges**)((byte*)f + 16);
        if (*(int*)changes == 0) {
            *(int*)changes = (int)NewUnsavedChangesMessage(null);
        }
        return (syncer.UnsavedChanges*)*(int*)changes;
    }

    internal static void SetToJsOp(proto.bridge.ToJs* f, proto.bridge.ToJs_Op value) {
        *(int*)((byte*)f + 16) |= 64;
        *(int*)((byte*)f + 304) = (int)value;
    }

    internal static proto.bridge.ToJs_UpdateFromNetwork* MutableUpdateFromNetwork(proto.bridge.ToJs* f) {
        *(int*)((byte*)f + 12) |= 32;
        proto.bridge.ToJs_UpdateFromNetwork** update = (proto.bridge.ToJs_UpdateFromNetwork**)((byte*)f + 172);
        if (*(int*)update == 0) {
            *(int*)update = (int)NewUpdateFromNetworkMessage(null);
        }
        return (proto.bridge.ToJs_UpdateFromNetwork*)*(int*)update;
    }

    internal static syncer.TransientSections* ReleaseTransientSections(proto.bridge.ToJs* f) {
        *(int*)((byte*)f + 12) &= ~1024;
        syncer.TransientSections** slot = (syncer.TransientSections**)((byte*)f + 192);
        syncer.TransientSections* sections = (syncer.TransientSections*)*(int*)slot;
        *(int*)slot = 0;
        return sections;
    }

    internal static proto.bridge.ToJs_UpdateUnsavedChanges* MutableUpdateUnsavedChanges(proto.bridge.ToJs* f) {
        *(int*)((byte*)f + 12) |= 16384;
        proto.bridge.ToJs_UpdateUnsavedChanges** update = (proto.bridge.ToJs_UpdateUnsavedChanges**)((byte*)f + 208);
        if (*(int*)update == 0) {
            *(int*)update = (int)NewUpdateUnsavedChangesMessage(null);
        }
        return (proto.bridge.ToJs_UpdateUnsavedChanges*)*(int*)update;
    }

    internal static leveldb.Status* InitOkStatus(leveldb.Status* f) {
        *(int*)f = 0;
        return f;
    }

    internal static void DestroyStatus(leveldb.Status* f) {
        DeleteArray((sbyte*)*(int*)f);
    }

    internal static bool StatusIsOk(leveldb.Status* f) {
        return *(int*)f == 0;
    }

    internal static leveldb.Status* CopyStatus(leveldb.Status* f, leveldb.Status* s) {
        sbyte* state = (sbyte*)*(int*)s;
        *(int*)f = state == null ? 0 : (int)fls(state);
        return f;
    }

    internal static void SetFrameRequestElement(proto.handlers.GetElementFrame_Request* f, std.di* value) {
        // These three setters pass different field offsets (32, 16 and 48) to flo along with the
        // value. None of them sets a has-bit, unlike SetFrameType.
        flo((google.protobuf.amd*)((byte*)f + 32), value);
    }

    internal static void SetParentFrameId(proto.handlers.GetElementFrame_Request* f, std.di* value) {
        flo((google.protobuf.amd*)((byte*)f + 16), value);
    }

    internal static void SetStartFrame(proto.handlers.GetElementFrame_Request* f, std.di* value) {
        flo((google.protobuf.amd*)((byte*)f + 48), value);
    }

    internal static void SetFrameType(proto.handlers.GetElementFrame_Request* f, proto.handlers.GetElementFrame_Request_FrameType value) {
        *(int*)((byte*)f + 8) |= 512;
        *(int*)((byte*)f + 100) = (int)value;
    }

    internal static std.di* GetResponseFrameId(proto.handlers.GetElementFrame_Response* f) {
        return (std.di*)*(int*)((byte*)f + 16);
    }

    internal static std.di* GetResponseElementId(proto.handlers.GetElementFrame_Response* f) {
        return (std.di*)*(int*)((byte*)f + 20);
    }

    internal static bool ChangesFirstFlag(syncer.Changes* f) {
        // Reads the byte at offset 132. ChangesSecondFlag reads byte 133, and ChangesIsEmpty
        // checks the same two bytes.
        return *((byte*)f + 132) != 0;
    }

    internal static bool ChangesSecondFlag(syncer.Changes* f) {
        return *((byte*)f + 133) != 0;
    }

    internal static bool ChangesIsEmpty(syncer.Changes* f, bool ignore_presence) {
        byte* p = (byte*)f;
        // Every listed word must be zero, the int at offset 556 must not be positive, and both
        // flag bytes must be clear. Any other value makes the result false.
        if (*(int*)(p + 88) == 0 && *(int*)(p + 36) == 0 && *(int*)(p + 44) == 0 && *(p + 132) == 0 && *(int*)(p + 556) <= 0 && *(int*)(p + 96) == 0 && *(uint*)(p + 52) == 0u && *(p + 133) == 0) {
            // With ignore_presence set, the four words checked below are skipped. For example, if
            // only the word at offset 104 is nonzero, the result is true here and false when
            // ignore_presence is off.
            if (ignore_presence) {
                return true;
            }
            return *(int*)(p + 104) == 0 && *(int*)(p + 112) == 0 && *(int*)(p + 120) == 0 && *(int*)(p + 128) == 0;
        }
        return false;
    }

    internal static bool ChangesIsEmptyIgnoringPresence(syncer.Changes* f) {
        return ChangesIsEmpty(f, true);
    }

    internal static proto.id.Type IdTypeFromChar(sbyte n) {
        // Letters and digits map to consecutive values: A-Z become 0-25, a-z become 26-51 and 0-9
        // become 52-61. For example, 'c' gives 2 + 26 = 28, and '3' gives 55.
        if (n >= 'A' && n <= 'Z') {
            return (proto.id.Type)(n - 'A');
        }
        if (n >= 'a' && n <= 'z') {
            return (proto.id.Type)(n - 'a' + 26);
        }
        if (n >= '0' && n <= '9') {
            return (proto.id.Type)(n - '0' + 52);
        }
        return (proto.id.Type)UnknownIdType;
    }

    internal static void* DestroyDatabase(syncer.Database* f, uint flags) {
        // fkz always runs first. Bit 0 of flags then decides whether the 168 bytes are also freed.
        // f is returned in both cases, so it must not be dereferenced once bit 0 was set.
        fkz(f);
        if ((flags & 1u) != 0u) {
            delete(f, 168u);
        }
        return f;
    }

    internal static proto.handlers.GetElementFrame_Response* ResponseIteratorCurrent(std.ash* f) {
        // Each iterator accessor loads the element pointer stored at offset 40. The const and
        // non-const versions have the same bodies.
        return (proto.handlers.GetElementFrame_Response*)*(int*)((byte*)f + 40);
    }

    internal static proto.handlers.GetElementFrame_Response* ResponseIteratorCurrentConst(std.ash* f) {
        return (proto.handlers.GetElementFrame_Response*)*(int*)((byte*)f + 40);
    }

    internal static proto.handlers.GetElementFrame_Request* RequestIteratorCurrent(std.asi* f) {
        return (proto.handlers.GetElementFrame_Request*)*(int*)((byte*)f + 40);
    }

    internal static proto.handlers.GetElementFrame_Request* RequestIteratorCurrentConst(std.asi* f) {
        return (proto.handlers.GetElementFrame_Request*)*(int*)((byte*)f + 40);
    }

    internal static proto.api.SyncerResponse* SyncerResponseIteratorCurrent(std.asj* f) {
        return (proto.api.SyncerResponse*)*(int*)((byte*)f + 40);
    }

    internal static proto.api.SyncerResponse* SyncerResponseIteratorCurrentConst(std.asj* f) {
        return (proto.api.SyncerResponse*)*(int*)((byte*)f + 40);
    }

    internal static proto.bridge.ToJs* ToJsIteratorCurrent(std.ask* f) {
        return (proto.bridge.ToJs*)*(int*)((byte*)f + 40);
    }

    internal static proto.bridge.ToJs* ToJsIteratorCurrentConst(std.ask* f) {
        return (proto.bridge.ToJs*)*(int*)((byte*)f + 40);
    }

    internal static void ReleaseAsgResource(std.asg* f) {
        // A zero word at offset 4 means there is nothing to release. Otherwise the word is handed
        // to cgw. ReleaseLockResource follows the same rule.
        uint n = *(uint*)((byte*)f + 4);
        if (n != 0u) {
            cgw(n);
        }
    }

    internal static std.aqu* InitSectionTypeRange(std.aqu* f, proto.section.Section_Type* _First_arg, proto.section.Section_Type* _Last_arg) {
        *(int*)f = (int)_First_arg;
        *(int*)((byte*)f + 4) = (int)_Last_arg;
        return f;
    }

    internal static bool SectionIteratorsDiffer(std.arb* f, std.arb* _Right) {
        // Compares only the stored positions, so two iterators are unequal exactly when their
        // first words differ.
        return *(int*)f != *(int*)_Right;
    }

    internal static bool AsoIsEmpty(std.aso* f) {
        // A zero word at offset 4 counts as empty; AssIsEmpty, AstIsEmpty and AtbIsEmpty use the
        // same test.
        return *(int*)((byte*)f + 4) == 0;
    }

    internal static uint GetAsrValue(std.asr* f) {
        return *(uint*)((byte*)f + 4);
    }

    internal static bool AssIsEmpty(std.ass* f) {
        return *(int*)((byte*)f + 4) == 0;
    }

    internal static bool AstIsEmpty(std.ast* f) {
        return *(int*)((byte*)f + 4) == 0;
    }

    internal static sbyte* ReleaseStaticHeapBuffer(msclr.interop.details.asu* f) {
        // Takes the buffer and clears the holder, so the caller owns the returned pointer and a
        // later FreeStaticHeapBuffer on this holder passes null.
        sbyte* buffer = (sbyte*)*(int*)f;
        *(int*)f = 0;
        return buffer;
    }

    internal static sbyte* GetStaticHeapBuffer(msclr.interop.details.asu* f) {
        return (sbyte*)*(int*)f;
    }

    internal static void FreeStaticHeapBuffer(msclr.interop.details.asu* f) {
        DeleteArray((sbyte*)*(int*)f);
    }

    internal static msclr.interop.details.asu* AllocateStaticHeapBuffer(msclr.interop.details.asu* f, uint _size) {
        *(int*)f = (int)NewArray(_size);
        return f;
    }

    internal static std.aqt* InitAqtProxy(std.aqt* f) {
        *(int*)f = 0;
        *(int*)((byte*)f + 4) = 0;
        *(int*)f = (int)dmv((std.auk*)f);
        return f;
    }

    internal static void DestroyAsw(std.asw* f) {
        DestroyTree(f);
    }

    internal static syncer.Handlers* GetHandlersIteratorCurrent(std.asy* f) {
        return (syncer.Handlers*)*(int*)f;
    }

    internal static bool TrailingIteratorsDiffer(google.protobuf.@internal.ata* f, google.protobuf.@internal.ata* x) {
        return *(int*)f != *(int*)x;
    }

    internal static google.protobuf.@internal.ata* AdvanceTrailingIterator(google.protobuf.@internal.ata* f) {
        *(int*)f += 4;
        return f;
    }

    internal static bool AtbIsEmpty(std.atb* f) {
        return *(int*)((byte*)f + 4) == 0;
    }

    internal static uint* GetMjElement(google.protobuf.@internal.mj* f, int index) {
        // The index counts 32-bit units, so index 3 lands 12 bytes past f. There is no bounds
        // check.
        return (uint*)f + index;
    }

    internal static uint* GetMjElementConst(google.protobuf.@internal.mj* f, int index) {
        return (uint*)f + index;
    }

    internal static uint* GetMlElement(google.protobuf.@internal.ml* f, int index) {
        return (uint*)f + index;
    }

    internal static std.di* GetStringAt(std.mn* f, uint _Pos) {
        // Elements are 24 bytes each and start at the buffer address held in word 0. _Pos 2 is 48
        // bytes in, and there is no bounds check.
        return (std.di*)((byte*)*(int*)f + _Pos * 24u);
    }

    internal static uint GetStringCount(std.mn* f) {
        // Word 0 holds begin, word 4 holds end and word 8 holds capacity end. The count is the
        // byte difference divided by 24, so 72 bytes gives 3.
        return (uint)((*(int*)((byte*)f + 4) - *(int*)f) / 24);
    }

    internal static void PushBackString(std.mn* f, std.di* _Val) {
        EmplaceBackString(f, _Val);
    }

    internal static void EmplaceBackString(std.mn* f, std.di* n) {
        uint last = *(uint*)((byte*)f + 4);
        // When end differs from capacity end there is room: foq builds the element at end and end
        // moves forward 24 bytes. Otherwise dsx receives the vector and the end address to handle
        // the full case.
        if (*(int*)((byte*)f + 8) != (int)last) {
            foq(last, n);
            *(int*)((byte*)f + 4) += 24;
        } else {
            dsx(f, last, n);
        }
    }

    internal static void AppendStringUnchecked(std.mn* f, std.di* n) {
        // Skips the capacity check, so the caller must already know that there is room for one
        // more 24-byte element.
        foq(*(uint*)((byte*)f + 4), n);
        *(int*)((byte*)f + 4) += 24;
    }

    internal static void PushBackStringMove(std.mn* f, std.di* _Val) {
        EmplaceBackStringMove(f, _Val);
    }

    internal static void EmplaceBackStringMove(std.mn* f, std.di* n) {
        uint last = *(uint*)((byte*)f + 4);
        // Follows the same room test as EmplaceBackString, but uses caf for the in-place case and
        // dta when the vector is full.
        if (*(int*)((byte*)f + 8) != (int)last) {
            caf(last, n);
            *(int*)((byte*)f + 4) += 24;
        } else {
            dta(f, last, n);
        }
    }

    internal static void DestroyStringVector(std.mn* f) {
        dfr(f);
    }

    internal static std.mn* MoveStringVector(std.mn* f, std.mn* _Right) {
        *(int*)f = *(int*)_Right;
        *(int*)((byte*)f + 4) = *(int*)((byte*)_Right + 4);
        *(int*)((byte*)f + 8) = *(int*)((byte*)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        *(int*)((byte*)_Right + 8) = 0;
        return f;
    }

    internal static std.mn* InitStringVector(std.mn* f) {
        *(int*)f = 0;
        *(int*)((byte*)f + 4) = 0;
        *(int*)((byte*)f + 8) = 0;
        return f;
    }

    internal static void ResizeString(std.di* f, uint _Newsize, sbyte _Ch) {
        // The current length is at offset 16. A new size that is equal or smaller goes to dfu. A
        // larger one appends the difference, so growing from 5 to 8 appends 3 copies of _Ch.
        uint n = *(uint*)((byte*)f + 16);
        if (_Newsize <= n) {
            dfu(f, _Newsize);
        } else {
            StringAppend(f, _Newsize - n, _Ch);
        }
    }

    internal static sbyte* StringCharAt(std.di* f, uint _Off) {
        // Picks inline or pointed-to characters with the same offset-20 test as
        // InitSliceFromString and adds _Off with no bounds check.
        sbyte* data = 16u > *(uint*)((byte*)f + 20) ? (sbyte*)f : *(sbyte**)f;
        return data + _Off;
    }

    internal static void OpenWithPath(std.aov* f, std.di* _Str, int _Mode, int _Prot) {
        // Turns the string into a raw char pointer by the same inline-or-pointer rule before
        // passing it to dcz with the mode and protection arguments.
        sbyte* path = 16u > *(uint*)((byte*)_Str + 20) ? (sbyte*)_Str : *(sbyte**)_Str;
        dcz(f, path, _Mode, _Prot);
    }

    internal static void IncrementAtc(std.atc* f) {
        // The Increment wrappers each forward, through a cast, to one of dga, dgd, dgg or dgm. The
        // groups repeat in that order across the atc..ato types.
        dga((std.atp*)f);
    }

    internal static void IncrementAtd(std.atd* f) {
        dgd((std.atq*)f);
    }

    internal static void IncrementAte(std.ate* f) {
        dgg((std.atr*)f);
    }

    internal static void IncrementAtf(std.atf* f) {
        dgm((std.atu*)f);
    }

    internal static std.atg* InitLockPair(std.atg* f) {
        *(int*)f = 0;
        *(int*)((byte*)f + 4) = 0;
        return f;
    }

    internal static void IncrementAth(std.ath* f) {
        dga((std.atp*)f);
    }

    internal static void IncrementAti(std.ati* f) {
        dgd((std.atq*)f);
    }

    internal static void IncrementAtj(std.atj* f) {
        dgg((std.atr*)f);
    }

    internal static void IncrementAtk(std.atk* f) {
        dgm((std.atu*)f);
    }

    internal static void IncrementAtl(std.atl* f) {
        dga((std.atp*)f);
    }

    internal static void IncrementAtm(std.atm* f) {
        dgd((std.atq*)f);
    }

    internal static void IncrementAtn(std.atn* f) {
        dgg((std.atr*)f);
    }

    internal static void IncrementAto(std.ato* f) {
        dgm((std.atu*)f);
    }

    internal static void ReleaseLockResource(std.atg* f) {
        uint n = *(uint*)((byte*)f + 4);
        if (n != 0u) {
            cgw(n);
        }
    }

    internal static void IncrementAtp(std.atp* f) {
        dga(f);
    }

    internal static proto.handlers.GetElementFrame_Response** ResponseSlotPointer(std.atc* f) {
        // Returns the address of the slot at offset 40, not its contents, so the caller can read
        // or replace the element pointer. The Request and SyncerResponse slot helpers below work
        // the same way.
        return (proto.handlers.GetElementFrame_Response**)((byte*)f + 40);
    }

    internal static std.atl* AtcAsAtl(std.atc* f) {
        return (std.atl*)f;
    }

    internal static void IncrementAtq(std.atq* f) {
        dgd(f);
    }

    internal static proto.handlers.GetElementFrame_Request** RequestSlotPointer(std.atd* f) {
        return (proto.handlers.GetElementFrame_Request**)((byte*)f + 40);
    }

    internal static std.atm* AtdAsAtm(std.atd* f) {
        return (std.atm*)f;
    }

    internal static proto.handlers.GetElementFrame_Request* RequestIteratorValue(std.asi* f) {
        return (proto.handlers.GetElementFrame_Request*)*(int*)((byte*)f + 40);
    }

    internal static void IncrementAtr(std.atr* f) {
        dgg(f);
    }

    internal static proto.api.SyncerResponse** SyncerResponseSlotPointer(std.ate* f) {
        return (proto.api.SyncerResponse**)((byte*)f + 40);
    }

    internal static std.atn* AteAsAtn(std.ate* f) {
        return (std.atn*)f;
    }

    internal static proto.api.SyncerResponse* SyncerResponseIteratorValue(std.asj* f) {
        return (proto.api.SyncerResponse*)*(int*)((byte*)f + 40);
    }

    internal static std.ats* InitAtsProxy(std.ats* f, std.att* _Parg) {
        *(int*)f = 0;
        *(int*)((byte*)f + 4) = 0;
        *(int*)f = (int)dmv((std.auk*)f);
        return f;
    }
}
