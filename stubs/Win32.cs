// Stand-in for the Win32 API (kernel32, user32) that the module calls: memory handed on to
// Marshal, code pages to System.Text, files and folders to System.IO. Window messages, critical
// sections and activation contexts are host services: plain stand-ins that do nothing.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

internal struct HWND__
{
    public int unused;
}

internal unsafe struct tagMSG
{
    public HWND__* hwnd;
    public uint message;
    public ulong wParam;
    public long lParam;
    public uint time;
    public int x;
    public int y;
}

internal unsafe struct _SECURITY_ATTRIBUTES
{
    public uint nLength;
    public void* lpSecurityDescriptor;
    public int bInheritHandle;
}

internal struct _RTL_CRITICAL_SECTION
{
    public long DebugInfo;
    public int LockCount;
    public int RecursionCount;
    public long OwningThread;
    public long LockSemaphore;
    public ulong SpinCount;
}

internal partial class Module1
{
    /// <summary>
    /// 64 (GMEM_ZEROINIT) zeroes the block.
    /// </summary>
    internal static unsafe void* GlobalAlloc(uint flags, ulong bytes)
    {
        void* block = Module1.malloc(bytes);
        if ((flags & 64u) != 0u)
        {
            Module1.memset(block, 0, bytes);
        }
        return block;
    }

    internal static unsafe void* GlobalFree(void* block)
    {
        Module1.free(block);
        return null;
    }

    /// <summary>
    /// 0 is the ANSI code page and 1 the OEM one; both are the system's default here.
    /// </summary>
    private static Encoding CodePageEncoding(uint codePage)
    {
        return codePage <= 1u ? Encoding.Default : Encoding.GetEncoding((int)codePage);
    }

    /// <summary>
    /// A length of -1 reads up to and including the terminator. With no output buffer the
    /// needed size is returned; 0 means the buffer was too small.
    /// </summary>
    internal static unsafe int MultiByteToWideChar(uint codePage, uint flags, sbyte* src, int srcBytes, char* dst, int dstChars)
    {
        if (srcBytes < 0)
        {
            srcBytes = 0;
            while (src[srcBytes] != 0)
            {
                srcBytes++;
            }
            srcBytes++;
        }
        Encoding encoding = Module1.CodePageEncoding(codePage);
        int needed = encoding.GetCharCount((byte*)src, srcBytes);
        if (dst == null)
        {
            return needed;
        }
        return needed > dstChars ? 0 : encoding.GetChars((byte*)src, srcBytes, dst, dstChars);
    }

    internal static unsafe int WideCharToMultiByte(uint codePage, uint flags, char* src, int srcChars, sbyte* dst, int dstBytes, sbyte* defaultChar, int* usedDefaultChar)
    {
        if (srcChars < 0)
        {
            srcChars = (int)Module1.wcslen(src) + 1;
        }
        Encoding encoding = Module1.CodePageEncoding(codePage);
        int needed = encoding.GetByteCount(src, srcChars);
        if (dst == null)
        {
            return needed;
        }
        return needed > dstBytes ? 0 : encoding.GetBytes(src, srcChars, (byte*)dst, dstBytes);
    }

    internal static int AreFileApisANSI()
    {
        return 1;
    }

    internal static unsafe int DeleteFileW(char* fileName)
    {
        string path = new string(fileName);
        if (!File.Exists(path))
        {
            return 0;
        }
        File.Delete(path);
        return 1;
    }

    internal static unsafe int CreateDirectoryW(char* pathName, _SECURITY_ATTRIBUTES* securityAttributes)
    {
        string path = new string(pathName);
        if (Directory.Exists(path) || File.Exists(path))
        {
            return 0;
        }
        Directory.CreateDirectory(path);
        return 1;
    }

    internal static unsafe int SetCurrentDirectoryW(char* pathName)
    {
        string path = new string(pathName);
        if (!Directory.Exists(path))
        {
            return 0;
        }
        Directory.SetCurrentDirectory(path);
        return 1;
    }

    /// <summary>
    /// Returns the characters written, or the size needed with the terminator when the buffer
    /// is too small.
    /// </summary>
    internal static unsafe uint GetCurrentDirectoryW(uint bufferLength, char* buffer)
    {
        string path = Directory.GetCurrentDirectory();
        if (buffer == null || path.Length + 1 > bufferLength)
        {
            return (uint)path.Length + 1u;
        }
        fixed (char* p = path)
        {
            Module1.memcpy(buffer, p, (ulong)(path.Length + 1) * 2ul);
        }
        return (uint)path.Length;
    }

    /// <summary>
    /// Puts the system's text for a message number in the buffer; returns its length.
    /// </summary>
    internal static unsafe uint FormatMessageW(uint flags, void* source, uint messageId, uint languageId, char* buffer, uint size, ArgIterator* arguments)
    {
        string text = new System.ComponentModel.Win32Exception((int)messageId).Message;
        if (buffer == null || text.Length + 1 > size)
        {
            return 0u;
        }
        fixed (char* p = text)
        {
            Module1.memcpy(buffer, p, (ulong)(text.Length + 1) * 2ul);
        }
        return (uint)text.Length;
    }

    internal static unsafe long SendMessageW(HWND__* hWnd, uint msg, ulong wParam, long lParam)
    {
        return 0L;
    }

    internal static unsafe long DispatchMessageW(tagMSG* msg)
    {
        return 0L;
    }

    internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section)
    {
    }

    internal static void ReleaseActCtx(long context)
    {
    }
}
