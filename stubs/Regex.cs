// Stand-in for the regex library the module was linked with (Henry Spencer's, wide-character):
// a compiled expression is a System.Text.RegularExpressions.Regex held through a GCHandle, and
// character vectors are plain blocks from malloc.
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

/// <summary>
/// A compiled expression: handle is a GCHandle to its Regex.
/// </summary>
internal struct TRex
{
    public long handle;
}

internal struct trvars
{
    public int err;
}

internal struct subre
{
    public int op;
}

internal struct nfa
{
    public int nstates;
}

internal struct cnfa
{
    public int nstates;
}

/// <summary>
/// A set of characters; chrs points just past the header, in the same block.
/// </summary>
internal unsafe struct cvec
{
    public int nchrs;
    public int chrspace;
    public char* chrs;
    public int nranges;
    public int rangespace;
    public char* ranges;
}

internal partial class Module1
{
    /// <summary>
    /// 0 when the string matches, 1 when it does not, 16 (REG_INVARG) without an expression.
    /// </summary>
    internal static unsafe int re_wexec(TRex* re, char* str, ulong len, long details, ulong nmatch, long pmatch, int flags)
    {
        if (re == null || re->handle == 0L)
        {
            return 16;
        }
        Regex regex = (Regex)GCHandle.FromIntPtr(new System.IntPtr(re->handle)).Target;
        return regex.IsMatch(new string(str, 0, (int)len)) ? 0 : 1;
    }

    /// <summary>
    /// One block for the header and room for nchrs characters and nranges ranges; freed with
    /// FreeCharVector.
    /// </summary>
    internal static unsafe cvec* GetCharVector(trvars* v, int nchrs, int nranges)
    {
        cvec* cv = (cvec*)Module1.calloc(1ul, (ulong)(sizeof(cvec) + (nchrs + nranges * 2) * 2));
        cv->chrspace = nchrs;
        cv->chrs = (char*)(cv + 1);
        cv->rangespace = nranges;
        cv->ranges = cv->chrs + nchrs;
        return cv;
    }

    internal static unsafe void AddChar(cvec* cv, char c)
    {
        cv->chrs[cv->nchrs] = c;
        cv->nchrs++;
    }
}
