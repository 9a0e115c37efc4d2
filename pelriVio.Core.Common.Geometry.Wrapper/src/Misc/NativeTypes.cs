// Native C++ types of the geometry library that the wrapper only handles by pointer.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal enum Action
{
    const_4,
    Coplanar,
    Coincident,
}

internal enum Flag
{
    const_6,
    Intersection,
    Relation,
}

internal enum Orientation
{
    Clockwise,
    CounterClockwise,
    CollinearInside,
    CollinearOutside,
}

internal enum SignPolicy
{
    Lower,
    Upper,
}

internal enum ak8
{
    BelowRange,
    AboveRange,
    InRange,
}

[NativeCppClass] internal struct a2h { private long data; }
[NativeCppClass] internal struct a2p { private long data; }
[NativeCppClass] internal struct a2t { private long data; }
[NativeCppClass] internal struct a32 { private long data; }
[NativeCppClass] internal struct a35 { private long data; }
[NativeCppClass] internal struct a38 { private long data; }
[NativeCppClass] internal struct a39 { private long data; }
[NativeCppClass] internal struct a3e { private long data; }
[NativeCppClass] internal struct a3g { private long data; }
[NativeCppClass] internal struct a3j { private long data; }
[NativeCppClass] internal struct a3l { private long data; }
[NativeCppClass] internal struct a3n { private long data; }
[NativeCppClass] internal struct a3o { private long data; }
[NativeCppClass] internal struct a3p { private long data; }
[NativeCppClass] internal struct a3s { private long data; }
[NativeCppClass] internal struct a3w { private long data; }
[NativeCppClass] internal struct a40 { private long data; }
[NativeCppClass] internal struct a41 { private long data; }
[NativeCppClass] internal struct a43 { private long data; }
[NativeCppClass] internal struct a46 { private long data; }
[NativeCppClass] internal struct a48 { private long data; }
[NativeCppClass] internal struct a49 { private long data; }
[NativeCppClass] internal struct a4b { private long data; }
[NativeCppClass] internal struct a4c { private long data; }
[NativeCppClass] internal struct a4d { private long data; }
[NativeCppClass] internal struct a4g { private long data; }
[NativeCppClass] internal struct a4h { private long data; }
[NativeCppClass] internal struct a4i { private long data; }
[NativeCppClass] internal struct a4j { private long data; }
[NativeCppClass] internal struct a4l { private long data; }
[NativeCppClass] internal struct a4m { private long data; }
[NativeCppClass] internal struct a4n { private long data; }
[NativeCppClass] internal struct a4o { private long data; }
[NativeCppClass] internal struct a4p { private long data; }
[NativeCppClass] internal struct a4q { private long data; }
[NativeCppClass] internal struct a4r { private long data; }
[NativeCppClass] internal struct a4t { private long data; }
[NativeCppClass] internal struct a4u { private long data; }
[NativeCppClass] internal struct a4v { private long data; }
[NativeCppClass] internal struct a4x { private long data; }
[NativeCppClass] internal struct a4y { private long data; }
[NativeCppClass] internal struct a4z { private long data; }
[NativeCppClass] internal struct a50 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 40)] [NativeCppClass] internal struct a53 { private long data; }
[NativeCppClass] internal struct a56 { private long data; }
[NativeCppClass] internal struct a5d { private long data; }
[NativeCppClass] internal struct a5e { private long data; }
[NativeCppClass] internal struct a5i { private long data; }
[NativeCppClass] internal struct a5k { private long data; }
[NativeCppClass] internal struct a5m { private long data; }
[NativeCppClass] internal struct a5r { private long data; }
[NativeCppClass] internal struct a5s { private long data; }
[NativeCppClass] internal struct a5t { private long data; }
[NativeCppClass] internal struct a5v { private long data; }
[NativeCppClass] internal struct a5x { private long data; }
[NativeCppClass] internal struct a5z { private long data; }
[NativeCppClass] internal struct a60 { private long data; }
[NativeCppClass] internal struct a6a { private long data; }
[NativeCppClass] internal struct a6b { private long data; }
[NativeCppClass] internal struct a6c { private long data; }
[NativeCppClass] internal struct a6d { private long data; }
[NativeCppClass] internal struct a6e { private long data; }
[NativeCppClass] internal struct a6f { private long data; }
[NativeCppClass] internal struct a6g { private long data; }
[NativeCppClass] internal struct a6h { private long data; }
[NativeCppClass] internal struct a6j { private long data; }
[NativeCppClass] internal struct a6k { private long data; }
[NativeCppClass] internal struct a6l { private long data; }
[NativeCppClass] internal struct a6m { private long data; }
[NativeCppClass] internal struct a6n { private long data; }
[NativeCppClass] internal struct a6o { private long data; }
[NativeCppClass] internal struct a6q { private long data; }
[NativeCppClass] internal struct a6r { private long data; }
[NativeCppClass] internal struct a6y { private long data; }
[NativeCppClass] internal struct a70 { private long data; }
[NativeCppClass] internal struct a71 { private long data; }
[NativeCppClass] internal struct a72 { private long data; }
[NativeCppClass] internal struct a73 { private long data; }
[NativeCppClass] internal struct a77 { private long data; }
[NativeCppClass] internal struct a78 { private long data; }
[NativeCppClass] internal struct a79 { private long data; }
[NativeCppClass] internal struct a7a { private long data; }
[NativeCppClass] internal struct a7c { private long data; }
[NativeCppClass] internal struct a7d { private long data; }
[NativeCppClass] internal struct a7f { private long data; }
[NativeCppClass] internal struct a7h { private long data; }
[NativeCppClass] internal struct a7k { private long data; }
[NativeCppClass] internal struct a7l { private long data; }
[NativeCppClass] internal struct a7n { private long data; }
[NativeCppClass] internal struct a7p { private long data; }
[NativeCppClass] internal struct a7q { private long data; }
[NativeCppClass] internal struct a7r { private long data; }
[NativeCppClass] internal struct a7s { private long data; }
[NativeCppClass] internal struct a7v { private long data; }
[NativeCppClass] internal struct a7w { private long data; }
[NativeCppClass] internal struct a7y { private long data; }
[NativeCppClass] internal struct a7z { private long data; }
[NativeCppClass] internal struct a80 { private long data; }
[NativeCppClass] internal struct a82 { private long data; }
[NativeCppClass] internal struct a84 { private long data; }
[NativeCppClass] internal struct a85 { private long data; }
[NativeCppClass] internal struct a86 { private long data; }
[NativeCppClass] internal struct a88 { private long data; }
[NativeCppClass] internal struct a89 { private long data; }
[NativeCppClass] internal struct a8a { private long data; }
[NativeCppClass] internal struct a8d { private long data; }
[NativeCppClass] internal struct a8e { private long data; }
[NativeCppClass] internal struct a8i { private long data; }
[NativeCppClass] internal struct a8j { private long data; }
[NativeCppClass] internal struct a8n { private long data; }
[NativeCppClass] internal struct a8p { private long data; }
[NativeCppClass] internal struct a8y { private long data; }
[NativeCppClass] internal struct a90 { private long data; }
[NativeCppClass] internal struct a91 { private long data; }
[NativeCppClass] internal struct a93 { private long data; }
[NativeCppClass] internal struct a99 { private long data; }
[NativeCppClass] internal struct a9c { private long data; }
[NativeCppClass] internal struct a9e { private long data; }
[NativeCppClass] internal struct a9f { private long data; }
[NativeCppClass] internal struct a9g { private long data; }
[NativeCppClass] internal struct a9i { private long data; }
[NativeCppClass] internal struct a9j { private long data; }
[NativeCppClass] internal struct a9o { private long data; }
[NativeCppClass] internal struct a9p { private long data; }
[NativeCppClass] internal struct a9r { private long data; }
[NativeCppClass] internal struct a9s { private long data; }
[NativeCppClass] internal struct a9w { private long data; }
[NativeCppClass]
internal struct a9x
{
    private long data;

    [NativeCppClass] internal struct a { private long data; }
}

[NativeCppClass] internal struct a9y { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct PointVector_Native { private long data; }
[NativeCppClass] internal struct am2 { private long data; }
[NativeCppClass] internal struct am4 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] public struct Point3D_Native { private long data; }
[NativeCppClass] internal struct amh { private long data; }
[NativeCppClass] internal struct amm { private long data; }
[NativeCppClass] internal struct amn { private long data; }
[NativeCppClass] internal struct ams { private long data; }
[NativeCppClass] internal struct amt { private long data; }
[NativeCppClass] internal struct amw { private long data; }
[NativeCppClass] internal struct amy { private long data; }
[NativeCppClass] internal struct an1 { private long data; }
[NativeCppClass] internal struct an3 { private long data; }
[NativeCppClass]
internal struct an5
{
    private long data;

    [NativeCppClass] internal struct a { private long data; }

    [NativeCppClass] internal struct c { private long data; }
}

[NativeCppClass] internal struct an6 { private long data; }
[NativeCppClass] internal struct an7 { private long data; }
[NativeCppClass] internal struct anc { private long data; }
[NativeCppClass] internal struct ane { private long data; }
[NativeCppClass] internal struct anf { private long data; }
[NativeCppClass] internal struct ang { private long data; }
[NativeCppClass] internal struct ani { private long data; }
[NativeCppClass] internal struct ank { private long data; }
[NativeCppClass] internal struct ao7 { private long data; }
[NativeCppClass] internal struct aoa { private long data; }
[NativeCppClass] internal struct aob { private long data; }
[NativeCppClass] internal struct aoc { private long data; }
[NativeCppClass] internal struct aof { private long data; }
[NativeCppClass] internal struct aog { private long data; }
[NativeCppClass] internal struct aoh { private long data; }
[NativeCppClass] internal struct aoo { private long data; }
[NativeCppClass] internal struct aot { private long data; }
[NativeCppClass] internal struct aou { private long data; }
[NativeCppClass] internal struct apa { private long data; }
[NativeCppClass]
internal struct apb
{
    private long data;

    [NativeCppClass] internal struct a { private long data; }
}

[NativeCppClass] internal struct apd { private long data; }
[NativeCppClass] internal struct apv { private long data; }
[NativeCppClass] internal struct aqg { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct aqr { private long data; }
[NativeCppClass] internal struct aqu { private long data; }
[NativeCppClass] internal struct aqx { private long data; }
[NativeCppClass] internal struct aqz { private long data; }
[NativeCppClass] internal struct ar1 { private long data; }
[NativeCppClass] internal struct ar7 { private long data; }
[NativeCppClass] internal struct aro { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct Array { private long data; }
[NativeCppClass] internal struct ArrayInfo { private long data; }
[NativeCppClass] internal struct ars { private long data; }
[NativeCppClass] internal struct as4 { private long data; }
[NativeCppClass] internal struct asb { private long data; }
[NativeCppClass] internal struct asc { private long data; }
[NativeCppClass] internal struct asn { private long data; }
[NativeCppClass] internal struct ast { private long data; }
[NativeCppClass] internal struct at0 { private long data; }
[NativeCppClass] internal struct at1 { private long data; }
[NativeCppClass] internal struct at2 { private long data; }
[NativeCppClass] internal struct at3 { private long data; }
[NativeCppClass] internal struct at5 { private long data; }
[NativeCppClass] internal struct at7 { private long data; }
[NativeCppClass] internal struct atd { private long data; }
[NativeCppClass] internal struct ate { private long data; }
[NativeCppClass] internal struct atf { private long data; }
[NativeCppClass] internal struct ath { private long data; }
[NativeCppClass]
internal struct ato
{
    private long data;

    [NativeCppClass] internal struct b { private long data; }
}

[NativeCppClass] internal struct atq { private long data; }
[NativeCppClass] internal struct atr { private long data; }
[NativeCppClass] internal struct ats { private long data; }
[NativeCppClass] internal struct att { private long data; }
[NativeCppClass] internal struct atu { private long data; }
[NativeCppClass] internal struct atv { private long data; }
[NativeCppClass] internal struct atx { private long data; }
[NativeCppClass] internal struct aty { private long data; }
[NativeCppClass] internal struct atz { private long data; }
[NativeCppClass] internal struct auc { private long data; }
[NativeCppClass] internal struct aue { private long data; }
[NativeCppClass] internal struct aui { private long data; }
[NativeCppClass] internal struct auj { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 40)] [NativeCppClass] internal struct auk { private long data; }
[NativeCppClass] internal struct aum { private long data; }
[NativeCppClass] internal struct aup { private long data; }
[NativeCppClass] internal struct aus { private long data; }
[NativeCppClass] internal struct aut { private long data; }
[NativeCppClass] internal struct auw { private long data; }
[NativeCppClass] internal struct auz { private long data; }
[NativeCppClass] internal struct av1 { private long data; }
[NativeCppClass] internal struct av2 { private long data; }
[NativeCppClass] internal struct av3 { private long data; }
[NativeCppClass] internal struct av4 { private long data; }
[NativeCppClass] internal struct av5 { private long data; }
[NativeCppClass] internal struct av6 { private long data; }
[NativeCppClass] internal struct av8 { private long data; }
[NativeCppClass] internal struct avc { private long data; }
[NativeCppClass] internal struct avd { private long data; }
[NativeCppClass] internal struct avf { private long data; }
[NativeCppClass] internal struct avi { private long data; }
[NativeCppClass] internal struct avj { private long data; }
[NativeCppClass] internal struct avn { private long data; }
[NativeCppClass] internal struct avo { private long data; }
[NativeCppClass] internal struct avp { private long data; }
[NativeCppClass] internal struct avt { private long data; }
[NativeCppClass] internal struct avu { private long data; }
[NativeCppClass] internal struct avv { private long data; }
[NativeCppClass] internal struct avw { private long data; }
[NativeCppClass] internal struct avy { private long data; }
[NativeCppClass] internal struct avz { private long data; }
[NativeCppClass] internal struct aw0 { private long data; }
[NativeCppClass] internal struct aw1 { private long data; }
[NativeCppClass] internal struct aw2 { private long data; }
[NativeCppClass] internal struct aw5 { private long data; }
[NativeCppClass] internal struct aw7 { private long data; }
[NativeCppClass] internal struct aw9 { private long data; }
[NativeCppClass] internal struct awa { private long data; }
[NativeCppClass] internal struct awb { private long data; }
[NativeCppClass] internal struct awf { private long data; }
[NativeCppClass] internal struct awl { private long data; }
[NativeCppClass] internal struct awn { private long data; }
[NativeCppClass] internal struct awx { private long data; }
[NativeCppClass] internal struct awz { private long data; }
[NativeCppClass] internal struct ax1 { private long data; }
[NativeCppClass] internal struct ax3 { private long data; }
[NativeCppClass] internal struct ax6 { private long data; }
[NativeCppClass] internal struct ax8 { private long data; }
[NativeCppClass] internal struct axb { private long data; }
[NativeCppClass] internal struct axd { private long data; }
[NativeCppClass] internal struct AxisSet { private long data; }
[NativeCppClass] internal struct axk { private long data; }
[NativeCppClass] internal struct axl { private long data; }
[NativeCppClass] internal struct axm { private long data; }
[NativeCppClass] internal struct axo { private long data; }
[NativeCppClass] internal struct axp { private long data; }
[NativeCppClass] internal struct axv { private long data; }
[NativeCppClass] internal struct axw { private long data; }
[NativeCppClass] internal struct axx { private long data; }
[NativeCppClass] internal struct axy { private long data; }
[NativeCppClass] internal struct axz { private long data; }
[NativeCppClass] internal struct ay1 { private long data; }
[NativeCppClass] internal struct ay4 { private long data; }
[NativeCppClass] internal struct ay5 { private long data; }
[NativeCppClass] internal struct ayc { private long data; }
[NativeCppClass] internal struct ayu { private long data; }
[NativeCppClass] internal struct ayz { private long data; }
[NativeCppClass] internal struct az2 { private long data; }
[NativeCppClass] internal struct az3 { private long data; }
[NativeCppClass] internal struct az5 { private long data; }
[NativeCppClass] internal struct az7 { private long data; }
[NativeCppClass] internal struct aza { private long data; }
[NativeCppClass] internal struct aze { private long data; }
[NativeCppClass] internal struct azf { private long data; }
[NativeCppClass] internal struct azg { private long data; }
[NativeCppClass] internal struct azj { private long data; }
[NativeCppClass] internal struct azl { private long data; }
[NativeCppClass] internal struct azm { private long data; }
[NativeCppClass] internal struct azp { private long data; }
[NativeCppClass] internal struct ba1 { private long data; }
[NativeCppClass] internal struct bad { private long data; }
[NativeCppClass] internal struct baf { private long data; }
[NativeCppClass]
internal struct bai
{
    private long data;

    [NativeCppClass] internal struct a { private long data; }
}

[NativeCppClass] internal struct baj { private long data; }
[NativeCppClass] internal struct bak { private long data; }
[NativeCppClass] internal struct bap { private long data; }
[NativeCppClass] internal struct baq { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 40)] [NativeCppClass] internal struct bbw { private long data; }
[NativeCppClass] internal struct bbx { private long data; }
[NativeCppClass] internal struct bby { private long data; }
[NativeCppClass] internal struct bbz { private long data; }
[NativeCppClass] internal struct bc0 { private long data; }
[NativeCppClass] internal struct bc2 { private long data; }
[NativeCppClass] internal struct bc3 { private long data; }
[NativeCppClass] internal struct bc4 { private long data; }
[NativeCppClass] internal struct bc7 { private long data; }
[NativeCppClass] internal struct bc9 { private long data; }
[NativeCppClass] internal struct bca { private long data; }
[NativeCppClass] internal struct bci { private long data; }
[NativeCppClass] internal struct bcj { private long data; }
[NativeCppClass] internal struct bcl { private long data; }
[NativeCppClass] internal struct bcm { private long data; }
[NativeCppClass] internal struct bcp { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct bcq { private long data; }
[NativeCppClass] internal struct bcr { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 80)] [NativeCppClass] internal struct bcs { private long data; }
[NativeCppClass] internal struct bct { private long data; }
[NativeCppClass] internal struct bcu { private long data; }
[NativeCppClass] internal struct bcy { private long data; }
[NativeCppClass] internal struct bcz { private long data; }
[NativeCppClass] internal struct bd0 { private long data; }
[NativeCppClass] internal struct bd2 { private long data; }
[NativeCppClass] internal struct bd3 { private long data; }
[NativeCppClass] internal struct bd4 { private long data; }
[NativeCppClass] internal struct bd5 { private long data; }
[NativeCppClass] internal struct bd6 { private long data; }
[NativeCppClass] internal struct bd7 { private long data; }
[NativeCppClass] internal struct bda { private long data; }
[NativeCppClass] internal struct bdb { private long data; }
[NativeCppClass] internal struct bde { private long data; }
[NativeCppClass] internal struct bdg { private long data; }
[NativeCppClass] internal struct bdi { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct bdj { private long data; }
[NativeCppClass] internal struct bdk { private long data; }
[NativeCppClass] internal struct bdn { private long data; }
[NativeCppClass] internal struct bdo { private long data; }
[NativeCppClass] internal struct bdr { private long data; }
[NativeCppClass] internal struct bdu { private long data; }
[NativeCppClass] internal struct bdw { private long data; }
[NativeCppClass] internal struct bdz { private long data; }
[NativeCppClass] internal struct bea { private long data; }
[NativeCppClass] internal struct beb { private long data; }
[NativeCppClass] internal struct beh { private long data; }
[NativeCppClass] internal struct bei { private long data; }
[NativeCppClass] internal struct bej { private long data; }
[NativeCppClass] internal struct ber { private long data; }
[NativeCppClass] internal struct bf1 { private long data; }
[NativeCppClass] internal struct bf3 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct bf4 { private long data; }
[NativeCppClass] internal struct bfh { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 56)] [NativeCppClass] internal struct bfj { private long data; }
[NativeCppClass] internal struct bfl { private long data; }
[NativeCppClass] internal struct bfp { private long data; }
[NativeCppClass] internal struct bfr { private long data; }
[NativeCppClass] internal struct bfu { private long data; }
[NativeCppClass] internal struct bg2 { private long data; }
[NativeCppClass] internal struct bg7 { private long data; }
[NativeCppClass] internal struct bg9 { private long data; }
[NativeCppClass] internal struct bgc { private long data; }
[NativeCppClass] internal struct bgf { private long data; }
[NativeCppClass] internal struct bgh { private long data; }
[NativeCppClass] internal struct bgi { private long data; }
[NativeCppClass] internal struct bgj { private long data; }
[NativeCppClass] internal struct bgl { private long data; }
[NativeCppClass] internal struct bgn { private long data; }
[NativeCppClass] internal struct bgo { private long data; }
[NativeCppClass] internal struct bgp { private long data; }
[NativeCppClass] internal struct bgq { private long data; }
[NativeCppClass] internal struct bgs { private long data; }
[NativeCppClass] internal struct bgt { private long data; }
[NativeCppClass] internal struct bgw { private long data; }
[NativeCppClass] internal struct bgx { private long data; }
[NativeCppClass] internal struct bh0 { private long data; }
[NativeCppClass] internal struct bh2 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct bh3 { private long data; }
[NativeCppClass] internal struct bh4 { private long data; }
[NativeCppClass] internal struct bh5 { private long data; }
[NativeCppClass] internal struct bh8 { private long data; }
[NativeCppClass] internal struct bh9 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 64)] [NativeCppClass] internal struct bha { private long data; }
[NativeCppClass] internal struct bhb { private long data; }
[NativeCppClass] internal struct bhd { private long data; }
[NativeCppClass] internal struct bhg { private long data; }
[NativeCppClass] internal struct bhi { private long data; }
[NativeCppClass] internal struct bhj { private long data; }
[NativeCppClass] internal struct bhl { private long data; }
[NativeCppClass] internal struct bhn { private long data; }
[NativeCppClass] internal struct bhq { private long data; }
[NativeCppClass] internal struct bhr { private long data; }
[NativeCppClass] internal struct bhs { private long data; }
[NativeCppClass] internal struct bhu { private long data; }
[NativeCppClass] internal struct bhz { private long data; }
[NativeCppClass] internal struct bi0 { private long data; }
[NativeCppClass] internal struct bi5 { private long data; }
[NativeCppClass] internal struct bi6 { private long data; }
[NativeCppClass] internal struct bi9 { private long data; }
[NativeCppClass] internal struct bic { private long data; }
[NativeCppClass] internal struct bif { private long data; }
[NativeCppClass] internal struct bij { private long data; }
[NativeCppClass] internal struct bik { private long data; }
[NativeCppClass] internal struct bim { private long data; }
[NativeCppClass] internal struct bin { private long data; }
[NativeCppClass] internal struct BinPool { private long data; }
[NativeCppClass] internal struct bio { private long data; }
[NativeCppClass] internal struct bip { private long data; }
[NativeCppClass] internal struct biq { private long data; }
[NativeCppClass] internal struct bir { private long data; }
[NativeCppClass] internal struct bit { private long data; }
[NativeCppClass] internal struct biu { private long data; }
[NativeCppClass] internal struct biz { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct bj0 { private long data; }
[NativeCppClass] internal struct bj1 { private long data; }
[NativeCppClass] internal struct bj2 { private long data; }
[NativeCppClass] internal struct bj3 { private long data; }
[NativeCppClass] internal struct bj4 { private long data; }
[NativeCppClass] internal struct bj5 { private long data; }
[NativeCppClass] internal struct bj6 { private long data; }
[NativeCppClass] internal struct bj7 { private long data; }
[NativeCppClass] internal struct bj8 { private long data; }
[NativeCppClass] internal struct bjf { private long data; }
[NativeCppClass] internal struct bji { private long data; }
[NativeCppClass] internal struct bjj { private long data; }
[NativeCppClass] internal struct bjk { private long data; }
[NativeCppClass] internal struct bjl { private long data; }
[NativeCppClass] internal struct bjn { private long data; }
[NativeCppClass] internal struct bjo { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct bjp { private long data; }
[NativeCppClass] internal struct bjq { private long data; }
[NativeCppClass] internal struct bjr { private long data; }
[NativeCppClass] internal struct bjs { private long data; }
[NativeCppClass] internal struct bju { private long data; }
[NativeCppClass] internal struct bjv { private long data; }
[NativeCppClass] internal struct bjw { private long data; }
[NativeCppClass] internal struct bjx { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct bjy { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 48)] [NativeCppClass] internal struct bjz { private long data; }
[NativeCppClass] internal struct bk0 { private long data; }
[NativeCppClass] internal struct bk3 { private long data; }
[NativeCppClass] internal struct bk4 { private long data; }
[NativeCppClass] internal struct bk9 { private long data; }
[NativeCppClass] internal struct bkc { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 40)] [NativeCppClass] internal struct bkd { private long data; }
[NativeCppClass] internal struct bkf { private long data; }
[NativeCppClass] internal struct bkg { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct bkh { private long data; }
[NativeCppClass] internal struct bki { private long data; }
[NativeCppClass] internal struct bkj { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct bkk { private long data; }
[NativeCppClass] internal struct bkm { private long data; }
[NativeCppClass] internal struct bkn { private long data; }
[NativeCppClass] internal struct bko { private long data; }
[NativeCppClass] internal struct bkp { private long data; }
[NativeCppClass] internal struct bkq { private long data; }
[NativeCppClass] internal struct bkr { private long data; }
[NativeCppClass] internal struct bks { private long data; }
[NativeCppClass] internal struct bku { private long data; }
[NativeCppClass] internal struct bkv { private long data; }
[NativeCppClass] internal struct bkw { private long data; }
[NativeCppClass] internal struct bkx { private long data; }
[NativeCppClass] internal struct bky { private long data; }
[NativeCppClass] internal struct bkz { private long data; }
[NativeCppClass] internal struct bl5 { private long data; }
[NativeCppClass] internal struct bld { private long data; }
[NativeCppClass] internal struct bli { private long data; }
[NativeCppClass] internal struct blj { private long data; }
[NativeCppClass] internal struct blk { private long data; }
[NativeCppClass] internal struct blm { private long data; }
[NativeCppClass] internal struct bln { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 256)] [NativeCppClass] internal struct Block { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 72)] [NativeCppClass] internal struct Block2 { private long data; }
[NativeCppClass] internal struct BlockPool { private long data; }
[NativeCppClass] internal struct BlockPool2 { private long data; }
[NativeCppClass]
internal struct blr
{
    private long data;

    public static bool operator ==(blr left, blr right) => left.data == right.data;

    public static bool operator !=(blr left, blr right) => left.data != right.data;
}

[NativeCppClass] internal struct blt { private long data; }
[NativeCppClass] internal struct blu { private long data; }
[NativeCppClass] internal struct blv { private long data; }
[NativeCppClass] internal struct BorderBuilder { private long data; }
[NativeCppClass] internal struct BorderIterator { private long data; }
[NativeCppClass]
internal struct BorderList
{
    private long data;

    [NativeCppClass] internal struct Node { private long data; }
}

[NativeCppClass] internal struct BorderNodeAllocator { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 48)] [NativeCppClass] public struct BoundingBox3D_Native { private long data; }
[NativeCppClass] internal struct Bounds { private long data; }
[NativeCppClass] internal struct BoundsArgs { private long data; }
[NativeCppClass] internal struct BoundsArgs2 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 200)] [NativeCppClass] internal struct BoundsBuilder { private long data; }
[NativeCppClass] internal struct BoundsBuilderAllocator { private long data; }
[NativeCppClass] internal struct BoundsPlusVector { private long data; }
[NativeCppClass] internal struct BoundsVector { private long data; }
[NativeCppClass] internal struct Buffer { private long data; }
[NativeCppClass] internal struct BufferBase { private long data; }
[NativeCppClass] internal struct BufferHeader { private long data; }
[NativeCppClass] internal struct BuilderBase { private long data; }
[NativeCppClass] internal struct BuilderPointerAllocator { private long data; }
[NativeCppClass] internal struct BuilderQueue { private long data; }
[NativeCppClass] internal struct BuilderVector { private long data; }
[NativeCppClass] internal struct Cell2 { private long data; }
[NativeCppClass] internal struct CellInfo { private long data; }
[NativeCppClass] internal struct CellInfo2 { private long data; }
[NativeCppClass] internal struct CellIterator { private long data; }
[NativeCppClass] internal struct CellPart { private long data; }
[NativeCppClass]
internal struct Clipper
{
    private long data;

    [NativeCppClass] internal struct Span { private long data; }
}

[NativeCppClass] internal struct Comparison { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 432)] [NativeCppClass] internal struct Context { private long data; }
[NativeCppClass] internal struct Context2 { private long data; }
[NativeCppClass] internal struct Contour { private long data; }
[NativeCppClass] internal struct ContourPointerAllocator { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] public struct Ring2D_Native { private long data; }
[NativeCppClass] internal struct Cursor { private long data; }
[NativeCppClass] internal struct Cursor2 { private long data; }
[NativeCppClass] internal struct CutData { private long data; }
[NativeCppClass] internal struct DataInfo { private long data; }
[NativeCppClass] internal struct DataRef { private long data; }
[NativeCppClass] internal struct DerivedBuilder { private long data; }
[NativeCppClass] internal struct DualOperand { private long data; }
[NativeCppClass] internal struct DuplicateData { private long data; }
[NativeCppClass] internal struct Edge { private long data; }
[NativeCppClass] internal struct Edge2 { private long data; }
[NativeCppClass] internal struct Edge3 { private long data; }
[NativeCppClass] internal struct Edge4 { private long data; }
[NativeCppClass] internal struct EdgeInfo { private long data; }
[NativeCppClass] internal struct EdgeInfo2 { private long data; }
[NativeCppClass] internal struct EdgePart { private long data; }
[NativeCppClass] internal struct EdgePart2 { private long data; }
[NativeCppClass] internal struct EmitSink { private long data; }
[NativeCppClass] internal struct EmitState { private long data; }
[NativeCppClass] internal struct EntryMeta { private long data; }
[NativeCppClass] internal struct Face { private long data; }
[NativeCppClass] internal struct FaceInfo { private long data; }
[NativeCppClass] internal struct FacePart { private long data; }
[NativeCppClass] internal struct FastResults { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct FlagArray { private long data; }
[NativeCppClass] internal struct FlagPool { private long data; }
[NativeCppClass] internal struct Geometry { private long data; }
[NativeCppClass] internal struct GeometryCopy { private long data; }
[NativeCppClass] internal struct HandleIntersection { private long data; }
[NativeCppClass] internal struct HandleResult { private long data; }
[NativeCppClass] internal struct Header { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 120)] [NativeCppClass] internal struct HoleCut { private long data; }
[NativeCppClass] internal struct HoleCutAllocator { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct Id { private long data; }
[NativeCppClass] internal struct Index2 { private long data; }
[NativeCppClass] internal struct Index3 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct IndexArray { private long data; }
[NativeCppClass] internal struct IndexPool { private long data; }
[NativeCppClass] internal struct IndexVertexData { private long data; }
[NativeCppClass] internal struct Instance { private long data; }
[NativeCppClass] internal struct InstancePoint { private long data; }
[NativeCppClass] internal struct IntersectResults { private long data; }
[NativeCppClass] internal struct Interval { private long data; }
[NativeCppClass] internal struct IterationData { private long data; }
[NativeCppClass] internal struct IteratorOwner { private long data; }
[NativeCppClass] internal struct Key3 { private long data; }
[NativeCppClass] internal struct LargeRecordVector { private long data; }
[NativeCppClass] internal struct Limits { private long data; }
[NativeCppClass] internal struct Link { private long data; }
[NativeCppClass] internal struct ListResults { private long data; }
[NativeCppClass] internal struct LongRef { private long data; }
[NativeCppClass] internal struct Marker { private long data; }
[NativeCppClass] internal struct Matcher { private long data; }
[NativeCppClass] internal struct Meta { private long data; }
[NativeCppClass] internal struct NativeSurfaceHandle { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 120)] [NativeCppClass] internal struct Node { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 112)] [NativeCppClass] internal struct Node2 { private long data; }
[NativeCppClass] internal struct NodePool { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 64)] [NativeCppClass] internal struct OctreeModel_Native { private long data; }
[NativeCppClass] internal struct Offset { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct OffsetArray { private long data; }
[NativeCppClass] internal struct OffsetBase { private long data; }
[NativeCppClass] internal struct OffsetPool { private long data; }
[NativeCppClass] internal struct OperandResult { private long data; }
[NativeCppClass] internal struct OperationArgs { private long data; }
[NativeCppClass]
internal struct OperationResults
{
    private long data;

    [NativeCppClass] internal struct Entry { private long data; }
}

[NativeCppClass] internal struct OperationResultsAllocator { private long data; }
[NativeCppClass] internal struct Pair { private long data; }
[NativeCppClass] internal struct PartialIntersection { private long data; }
[NativeCppClass] internal struct PassInitResults { private long data; }
[NativeCppClass] internal struct PassIntersection { private long data; }
[NativeCppClass] internal struct PassResult { private long data; }
[NativeCppClass] internal struct Plane { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct Point { private long data; }
[NativeCppClass] internal struct PointBuffer { private long data; }
[NativeCppClass] internal struct PointComparer { private long data; }
[NativeCppClass] internal struct Points { private long data; }
[NativeCppClass] internal struct Polygon { private long data; }
[NativeCppClass] internal struct PolygonBase { private long data; }
[NativeCppClass] internal struct PolygonBuffer { private long data; }
[NativeCppClass] internal struct PolygonBuilderBase { private long data; }
[NativeCppClass] internal struct Polyline { private long data; }
[NativeCppClass] internal struct PolylinePlus { private long data; }
[NativeCppClass] internal struct PrecisionDigit { private long data; }
[NativeCppClass] internal struct Range { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 48)] [NativeCppClass] public struct RayIntersector_Native { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 120)] [NativeCppClass] internal struct Record { private long data; }
[NativeCppClass] internal struct RecordPool { private long data; }
[NativeCppClass]
internal struct RegionSurface
{
    private long data;

    [NativeCppClass] internal struct Info { private long data; }
}

[NativeCppClass] internal struct RegionSurfaceVector { private long data; }
[NativeCppClass] internal struct RetrievalData { private long data; }
[NativeCppClass] internal struct ReturnData { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct RTreeMem_Native { private long data; }
[NativeCppClass] internal struct Scalar { private long data; }
[NativeCppClass] internal struct Scale { private long data; }
[NativeCppClass] internal struct Segment { private long data; }
[NativeCppClass] internal struct SegmentInfo { private long data; }
[NativeCppClass] internal struct SegmentPart { private long data; }
[NativeCppClass] internal struct SegmentPool { private long data; }
[NativeCppClass] internal struct Segments { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct Selector { private long data; }
[NativeCppClass] internal struct SelfResults { private long data; }
[NativeCppClass] internal struct ShapeDefinition { private long data; }
[NativeCppClass] internal struct ShapeDefinitionData { private long data; }
[NativeCppClass] internal struct SheetPool { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 48)] [NativeCppClass] public struct Polygon2D_Native { private long data; }
[NativeCppClass] internal struct SlotPool { private long data; }
[NativeCppClass] internal struct StandardIntersection { private long data; }
[NativeCppClass] internal struct StorageInfo { private long data; }
[NativeCppClass] internal struct TaggedHandle { private long data; }
[NativeCppClass] internal struct Tolerance { private long data; }
[NativeCppClass]
internal struct Transform
{
    private long data;

    [NativeCppClass] internal struct a { private long data; }
}

[NativeCppClass] internal struct Triangle { private long data; }
[NativeCppClass] internal struct Value { private long data; }
[NativeCppClass] internal struct Value2 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] public struct Point2D_Native { private long data; }
[NativeCppClass] internal struct VecHolder { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] public struct BoundingBox2D_Native { private long data; }
[NativeCppClass] internal struct Vertex2 { private long data; }
[NativeCppClass] internal struct VertexPool { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct WeightArray { private long data; }
[NativeCppClass] internal struct WeightPool { private long data; }