// Stand-in for the zip library the module was linked with (zip/unzip utilities over zlib):
// archives are System.IO.Compression's ZipArchive, each kept through a GCHandle. A source or
// target "handle" is a GCHandle to a Stream. The traditional zip encryption keys are computed
// here as the zip format defines them; System.IO.Compression neither writes nor reads encrypted
// entries, so the password an archive is opened or created with is not applied.
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;

/// <summary>
/// The handle the callers see; flag 1 is an unzip handle, 2 a zip handle.
/// </summary>
internal unsafe struct HZIP__
{
    public int flag;
    public TUnzip* unz;
    public TZip* zip;
}

/// <summary>
/// archive, output and input are GCHandles (to the ZipArchive and to the streams written and
/// read).
/// </summary>
internal struct TZip
{
    public long archive;
    public long output;
    public long input;
}

internal struct TUnzip
{
    public long archive;
}

internal unsafe struct TState
{
    public TZip* zip;
}

/// <summary>
/// An unzip cursor: the archive's GCHandle and the current entry's index.
/// </summary>
internal struct unz_s
{
    public long archive;
    public int current;
}

internal struct unz_file_info_s
{
    public uint version;
    public uint version_needed;
    public uint flag;
    public uint compression_method;
    public uint dosDate;
    public uint crc;
    public uint compressed_size;
    public uint uncompressed_size;
    public uint size_filename;
    public uint size_file_extra;
    public uint size_file_comment;
}

internal partial class Module1
{
    internal static uint lasterrorU;
    internal static uint lasterrorZ;
    internal static bool has_seeded;
    internal static long inflate_copyright;
    internal static long inflateCopyrightText;
    internal static long fsc;
    internal static long ftt;
    internal static uint fue;
    internal static uint ftv;
    private static uint[] crcTable;

    private static long NewHandle(object target)
    {
        return GCHandle.ToIntPtr(GCHandle.Alloc(target)).ToInt64();
    }

    private static object HandleTarget(long handle)
    {
        return handle == 0L ? null : GCHandle.FromIntPtr(new IntPtr(handle)).Target;
    }

    private static void DropHandle(long handle)
    {
        if (handle != 0L)
        {
            GCHandle.FromIntPtr(new IntPtr(handle)).Free();
        }
    }

    /// <summary>
    /// The stream a source or target names: kind 1 a handle, 2 a file name, 3 a memory block.
    /// </summary>
    private static unsafe Stream KindStream(void* z, uint len, uint kind, bool write)
    {
        if (kind == 1u)
        {
            return (Stream)Module1.HandleTarget((long)z);
        }
        if (kind == 2u)
        {
            string path = new string((char*)z);
            return write ? File.Create(path) : File.OpenRead(path);
        }
        return new UnmanagedMemoryStream((byte*)z, write ? 0 : len, len, write ? FileAccess.Write : FileAccess.Read);
    }

    internal static unsafe HZIP__* CreateZipInternal(void* z, uint len, uint kind, sbyte* password)
    {
        try
        {
            Stream output = Module1.KindStream(z, len, kind, true);
            TZip* zip = (TZip*)Module1.calloc(1ul, (ulong)sizeof(TZip));
            zip->output = Module1.NewHandle(output);
            zip->archive = Module1.NewHandle(new ZipArchive(output, ZipArchiveMode.Create, kind == 1u));
            HZIP__* hz = (HZIP__*)Module1.calloc(1ul, (ulong)sizeof(HZIP__));
            hz->flag = 2;
            hz->zip = zip;
            Module1.lasterrorZ = 0u;
            return hz;
        }
        catch (Exception)
        {
            Module1.lasterrorZ = 0x200u;
            return null;
        }
    }

    internal static unsafe HZIP__* OpenZipInternal(void* z, uint len, uint kind, sbyte* password)
    {
        try
        {
            Stream input = Module1.KindStream(z, len, kind, false);
            TUnzip* unz = (TUnzip*)Module1.calloc(1ul, (ulong)sizeof(TUnzip));
            unz->archive = Module1.NewHandle(new ZipArchive(input, ZipArchiveMode.Read, kind == 1u));
            HZIP__* hz = (HZIP__*)Module1.calloc(1ul, (ulong)sizeof(HZIP__));
            hz->flag = 1;
            hz->unz = unz;
            Module1.lasterrorU = 0u;
            return hz;
        }
        catch (Exception)
        {
            Module1.lasterrorU = 0x200u;
            return null;
        }
    }

    /// <summary>
    /// Adds the source of the given kind as entry dstzn; kind 4 adds a folder. Returns 0, or
    /// 0x10000 (bad arguments) or 0x200 (the source could not be read).
    /// </summary>
    internal static unsafe uint ZipAddInternal(HZIP__* hz, char* dstzn, void* src, uint len, uint kind)
    {
        if (!Module1.IsZipHandleZ(hz))
        {
            return 0x10000u;
        }
        ZipArchive archive = (ZipArchive)Module1.HandleTarget(hz->zip->archive);
        string name = new string(dstzn).Replace('\\', '/');
        try
        {
            if (kind == 4u)
            {
                archive.CreateEntry(name.TrimEnd('/') + "/");
                return 0u;
            }
            using (Stream entry = archive.CreateEntry(name).Open())
            {
                Stream source = Module1.KindStream(src, len, kind, false);
                hz->zip->input = Module1.NewHandle(source);
                byte[] buffer = new byte[16384];
                fixed (byte* b = buffer)
                {
                    for (uint n; (n = Module1.ZipRead(hz->zip, (sbyte*)b, (uint)buffer.Length)) != 0u;)
                    {
                        entry.Write(buffer, 0, (int)n);
                    }
                }
                Module1.DropHandle(hz->zip->input);
                hz->zip->input = 0L;
                if (kind != 1u)
                {
                    source.Dispose();
                }
            }
            return 0u;
        }
        catch (Exception)
        {
            return 0x200u;
        }
    }

    /// <summary>
    /// Extracts entry index to the target of the given kind. Returns 0, or 0x10000 (bad
    /// arguments) or 0x400 (the target could not be written).
    /// </summary>
    internal static unsafe uint UnzipItemInternal(HZIP__* hz, int index, void* dst, uint len, uint kind)
    {
        if (!Module1.IsZipHandleU(hz))
        {
            return 0x10000u;
        }
        ZipArchive archive = (ZipArchive)Module1.HandleTarget(hz->unz->archive);
        if (index < 0 || index >= archive.Entries.Count)
        {
            return 0x10000u;
        }
        ZipArchiveEntry entry = archive.Entries[index];
        try
        {
            if (kind == 2u && entry.FullName.EndsWith("/"))
            {
                Directory.CreateDirectory(new string((char*)dst));
                return 0u;
            }
            if (kind == 2u)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(new string((char*)dst))));
            }
            Stream target = Module1.KindStream(dst, len, kind, true);
            using (Stream source = entry.Open())
            {
                source.CopyTo(target);
            }
            if (kind != 1u)
            {
                target.Dispose();
            }
            return 0u;
        }
        catch (Exception)
        {
            return 0x400u;
        }
    }

    /// <summary>
    /// Fills the current entry's details and copies its name (and an empty comment). Returns 0,
    /// -102 (bad arguments) or -100 (no current entry).
    /// </summary>
    internal static unsafe int unzlocal_GetCurrentFileInfoInternal(unz_s* file, unz_file_info_s* info, void* internalInfo, sbyte* szFileName, uint fileNameBufferSize, void* extraField, uint extraFieldBufferSize, sbyte* szComment, uint commentBufferSize)
    {
        if (file == null || file->archive == 0L)
        {
            return -102;
        }
        ZipArchive archive = (ZipArchive)Module1.HandleTarget(file->archive);
        if (file->current < 0 || file->current >= archive.Entries.Count)
        {
            return -100;
        }
        ZipArchiveEntry entry = archive.Entries[file->current];
        byte[] name = System.Text.Encoding.UTF8.GetBytes(entry.FullName);
        if (info != null)
        {
            System.DateTime t = entry.LastWriteTime.DateTime;
            info->dosDate = (uint)((t.Year - 1980) << 25 | t.Month << 21 | t.Day << 16 | t.Hour << 11 | t.Minute << 5 | t.Second / 2);
            info->compressed_size = (uint)entry.CompressedLength;
            info->uncompressed_size = (uint)entry.Length;
            info->size_filename = (uint)name.Length;
        }
        if (szFileName != null && fileNameBufferSize > 0u)
        {
            uint n = Math.Min((uint)name.Length, fileNameBufferSize - 1u);
            Marshal.Copy(name, 0, (IntPtr)szFileName, (int)n);
            szFileName[n] = 0;
        }
        if (szComment != null && commentBufferSize > 0u)
        {
            *szComment = 0;
        }
        return 0;
    }

    internal static unsafe int strcmpcasenosensitive_internal(sbyte* a, sbyte* b)
    {
        for (; ; a++, b++)
        {
            int c1 = char.ToLowerInvariant((char)(byte)*a);
            int c2 = char.ToLowerInvariant((char)(byte)*b);
            if (c1 != c2 || c1 == 0)
            {
                return c1 - c2;
            }
        }
    }

    private static uint Crc32Byte(uint crc, byte b)
    {
        if (Module1.crcTable == null)
        {
            uint[] table = new uint[256];
            for (uint n = 0u; n < 256u; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1u) != 0u ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            Module1.crcTable = table;
        }
        return Module1.crcTable[(crc ^ b) & 0xFFu] ^ (crc >> 8);
    }

    /// <summary>
    /// The zip format's traditional encryption: three keys stirred by each plain byte.
    /// </summary>
    internal static unsafe void update_keys(uint* keys, sbyte c)
    {
        keys[0] = Module1.Crc32Byte(keys[0], (byte)c);
        keys[1] = (keys[1] + (keys[0] & 0xFFu)) * 134775813u + 1u;
        keys[2] = Module1.Crc32Byte(keys[2], (byte)(keys[1] >> 24));
    }

    internal static unsafe int decrypt_byte(uint* keys)
    {
        uint temp = (keys[2] & 0xFFFFu) | 2u;
        return (int)(((temp * (temp ^ 1u)) >> 8) & 0xFFu);
    }

    internal static unsafe void Uupdate_keys(uint* keys, sbyte c)
    {
        Module1.update_keys(keys, c);
    }

    internal static unsafe int Udecrypt_byte(uint* keys)
    {
        return Module1.decrypt_byte(keys);
    }

    /// <summary>
    /// Writes to the zip's output; 0 on success, 0x400 when the write fails.
    /// </summary>
    internal static unsafe uint ZipWrite(TZip* _this, sbyte* buf, uint size)
    {
        try
        {
            byte[] data = new byte[size];
            Marshal.Copy((IntPtr)buf, data, 0, (int)size);
            ((Stream)Module1.HandleTarget(_this->output)).Write(data, 0, (int)size);
            return 0u;
        }
        catch (Exception)
        {
            return 0x400u;
        }
    }

    /// <summary>
    /// Reads from the source being added; returns the bytes read, 0 at the end.
    /// </summary>
    internal static unsafe uint ZipRead(TZip* _this, sbyte* buf, uint size)
    {
        byte[] data = new byte[size];
        int n = ((Stream)Module1.HandleTarget(_this->input)).Read(data, 0, (int)size);
        Marshal.Copy(data, 0, (IntPtr)buf, n);
        return (uint)n;
    }

    /// <summary>
    /// Closes the archive (writing its directory) and the output it owns.
    /// </summary>
    internal static unsafe void DestroyZip(TZip* _this)
    {
        ((IDisposable)Module1.HandleTarget(_this->archive))?.Dispose();
        Module1.DropHandle(_this->archive);
        Module1.DropHandle(_this->output);
        Module1.DropHandle(_this->input);
        _this->archive = 0L;
        _this->output = 0L;
        _this->input = 0L;
    }

    internal static unsafe void DestroyUnzip(TUnzip* _this)
    {
        ((IDisposable)Module1.HandleTarget(_this->archive))?.Dispose();
        Module1.DropHandle(_this->archive);
        _this->archive = 0L;
    }
}
