// Stand-in declarations of the C++ library, protobuf, leveldb, C++/CLI and Windows types that the
// routines use only as pointers to raw memory.

namespace google.protobuf {
    internal struct amd { }
    internal struct Arena { }
    internal struct Message { }
    internal struct MessageLite { }
    internal struct vr { }
    internal struct vs { }
    internal struct wf { }
    internal struct wg { }
}

namespace google.protobuf.@internal {
    internal struct ArenaStringPtr { }
    internal struct ata { }
    internal struct ayv { }
    internal struct mj { }
    internal struct ml { }
    internal struct mm { }
    internal struct RepeatedPtrFieldBase { }
}

namespace leveldb {
    /// <summary>
    /// leveldb's Slice holds a data pointer and a length, but this one is empty, so only pointers
    /// to it mean anything and its size says nothing of that layout.
    /// </summary>
    internal struct Slice { }
    internal struct Status { }
}

namespace msclr.interop.details {
    internal struct asu { }
}

namespace std {
    internal struct _Container_base0 { }
    internal struct _Container_base12 { }
    internal struct _Facet_base { }
    internal struct _Iterator_base0 { }
    internal struct _Iterator_base12 { }
    internal struct _Not_a_node_tag { }
    internal struct _One_then_variadic_args_t { }
    internal struct _Really_trivial_ptr_iterator_tag { }
    internal struct _Ref_count_base { }
    internal struct _Zero_then_variadic_args_t { }
    internal struct akz { }
    internal struct anx { }
    internal struct aof { }
    internal struct aot { }
    internal struct aou { }
    internal struct aov { }
    internal struct aox { }
    internal struct aoy { }
    internal struct aoz { }
    internal struct apa { }
    internal struct apb { }
    internal struct apg { }
    internal struct aph { }
    internal struct apj { }
    internal struct apl { }
    internal struct apq { }
    internal struct apr { }
    internal struct aps { }
    internal struct aqt { }
    internal struct aqu { }
    internal struct arb { }
    internal struct arf { }
    internal struct arg { }
    internal struct arh { }
    internal struct ari { }
    internal struct arj { }
    internal struct art { }
    internal struct asg { }
    internal struct ash { }
    internal struct asi { }
    internal struct asj { }
    internal struct ask { }
    internal struct asn { }
    internal struct aso { }
    internal struct asr { }
    internal struct ass { }
    internal struct ast { }
    internal struct asw { }
    internal struct asy { }
    internal struct atb { }
    internal struct atc { }
    internal struct atd { }
    internal struct ate { }
    internal struct atf { }
    internal struct atg { }
    internal struct ath { }
    internal struct ati { }
    internal struct atj { }
    internal struct atk { }
    internal struct atl { }
    internal struct atm { }
    internal struct atn { }
    internal struct ato { }
    internal struct atp { }
    internal struct atq { }
    internal struct atr { }
    internal struct ats { }
    internal struct att { }
    internal struct atu { }
    internal struct aty { }
    internal struct atz { }
    internal struct aua { }
    internal struct aub { }
    internal struct aug { }
    internal struct auk { }
    internal struct auo { }
    internal struct aup { }
    internal struct aur { }
    internal struct aus { }
    internal struct auu { }
    internal struct auv { }
    internal struct aux { }
    internal struct auy { }
    internal struct avc { }
    internal struct ave { }
    internal struct avf { }
    internal struct avh { }
    internal struct avi { }
    internal struct avo { }
    internal struct avp { }
    internal struct avt { }
    internal struct avu { }
    internal struct avy { }
    internal struct awc { }
    internal struct awf { }
    internal struct awi { }
    internal struct awj { }
    internal struct awl { }
    internal struct awm { }
    internal struct awo { }
    internal struct awp { }
    internal struct awu { }
    internal struct awv { }
    internal struct aww { }
    internal struct awx { }
    internal struct awy { }
    internal struct axa { }
    internal struct axb { }
    internal struct axc { }
    internal struct axd { }
    internal struct axe { }
    internal struct axf { }
    internal struct axg { }
    internal struct axh { }
    internal struct aye { }
    internal struct ayg { }
    internal struct ayi { }
    internal struct ayk { }
    internal struct aym { }
    internal struct ayo { }
    internal struct ays { }
    internal struct ayu { }
    internal struct ayw { }
    internal struct ca { }
    internal struct co { }
    internal struct codecvt_base { }
    internal struct di { }
    internal struct ds { }
    internal struct dw { }
    internal struct eb { }
    internal struct el { }
    internal struct em { }
    internal struct eo {
        internal struct sentry { }
    }
    internal struct ep {
        internal struct _Sentry_base { }
        internal struct sentry { }
    }
    internal struct eq { }
    internal struct er { }
    internal struct ev { }
    /// <summary>
    /// The library's exception_ptr holds a reference to a stored exception, but this stub holds
    /// nothing.
    /// </summary>
    internal struct exception_ptr { }
    internal struct ez { }
    internal struct fd {
        internal struct _Bxty { }
    }
    internal struct fh { }
    internal struct fl { }
    internal struct fx { }
    internal struct fz { }
    internal struct jy { }
    internal struct locale { }
    internal struct mc { }
    internal struct mn { }
    internal struct mr { }
    internal struct ms { }
    internal struct mt { }
    internal struct mu { }
    internal struct mv { }
    internal struct na { }
    internal struct nb { }
    internal struct ng { }
    internal struct nh { }
    internal struct ni { }
    internal struct random_access_iterator_tag { }
}

namespace std.ao.__l2 {
    internal struct aoe { }
}

internal struct _variant_t { }
internal struct tagVARIANT { }
internal struct _iobuf { }
internal struct type_info { }
/// <summary>
/// The Windows critical section holds lock and recursion counts, an owning thread and a semaphore,
/// but this one is empty; the monitor stubs keep only a GCHandle at its start.
/// </summary>
internal struct _RTL_CRITICAL_SECTION { }
