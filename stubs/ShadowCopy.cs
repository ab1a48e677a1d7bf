// Stand-in for the Volume Shadow Copy Service, a Windows host service: this host has no
// shadow-copy writers, so no writer names any file.
using System.IO;

internal static class ShadowCopyWriters
{
    internal static FileInfo[] Files(string writerName)
    {
        return new FileInfo[0];
    }
}
