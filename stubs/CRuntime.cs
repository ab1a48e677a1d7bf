// Stand-in for the C runtime the module was linked with (msvcrt): the called memory, string,
// character and time functions, each handing on to Marshal, System.Text or System.DateTime.
using System.Runtime.InteropServices;

/// <summary>
/// C's struct tm, as _localtime64_s fills it.
/// </summary>
internal struct tm
{
    public int tm_sec;
    public int tm_min;
    public int tm_hour;
    public int tm_mday;
    public int tm_mon;
    public int tm_year;
    public int tm_wday;
    public int tm_yday;
    public int tm_isdst;
}

/// <summary>
/// C's FILE; the dump helpers that take it write nothing.
/// </summary>
internal struct _iobuf
{
    public long _ptr;
}

internal partial class Module1
{
    internal static unsafe void* malloc(ulong size)
    {
        return Marshal.AllocHGlobal((System.IntPtr)(long)size).ToPointer();
    }

    internal static unsafe void free(void* ptr)
    {
        if (ptr != null)
        {
            Marshal.FreeHGlobal((System.IntPtr)ptr);
        }
    }

    internal static unsafe void delete(void* ptr)
    {
        Module1.free(ptr);
    }

    internal static unsafe void* calloc(ulong items, ulong size)
    {
        void* result = Module1.malloc(items * size);
        Module1.memset(result, 0, items * size);
        return result;
    }

    internal static unsafe void* memset(void* dst, int val, ulong size)
    {
        for (ulong i = 0; i < size; i++)
        {
            ((byte*)dst)[i] = (byte)val;
        }
        return dst;
    }

    internal static unsafe void* memcpy(void* dst, void* src, ulong size)
    {
        System.Buffer.MemoryCopy(src, dst, (long)size, (long)size);
        return dst;
    }

    internal static unsafe int memcmp(void* a, void* b, ulong size)
    {
        for (ulong i = 0; i < size; i++)
        {
            int d = ((byte*)a)[i] - ((byte*)b)[i];
            if (d != 0)
            {
                return d;
            }
        }
        return 0;
    }

    internal static unsafe int strcmp(sbyte* a, sbyte* b)
    {
        while (*a != 0 && *a == *b)
        {
            a++;
            b++;
        }
        return (byte)*a - (byte)*b;
    }

    internal static unsafe int wcscmp(long a, long b)
    {
        return string.CompareOrdinal(new string((char*)a), new string((char*)b));
    }

    internal static unsafe ulong wcslen(char* s)
    {
        char* p = s;
        while (*p != '\0')
        {
            p++;
        }
        return (ulong)(p - s);
    }

    /// <summary>
    /// Copies with the terminator; 34 (ERANGE) leaves an empty string when it does not fit.
    /// </summary>
    internal static unsafe int wcscpy_s(char* dst, ulong size, char* src)
    {
        ulong len = Module1.wcslen(src);
        if (len >= size)
        {
            *dst = '\0';
            return 34;
        }
        Module1.memcpy(dst, src, (len + 1) * 2);
        return 0;
    }

    internal static ushort towlower(ushort c)
    {
        return char.ToLowerInvariant((char)c);
    }

    internal static ushort towupper(ushort c)
    {
        return char.ToUpperInvariant((char)c);
    }

    internal static unsafe sbyte* NativeStrStr(sbyte* str, sbyte* sub)
    {
        for (; ; str++)
        {
            sbyte* a = str;
            sbyte* b = sub;
            while (*b != 0 && *a == *b)
            {
                a++;
                b++;
            }
            if (*b == 0)
            {
                return str;
            }
            if (*str == 0)
            {
                return null;
            }
        }
    }

    internal static unsafe char* NativeWcsStr(char* str, char* sub)
    {
        int at = new string(str).IndexOf(new string(sub), System.StringComparison.Ordinal);
        return at < 0 ? null : str + at;
    }

    internal static unsafe long _time64(long* t)
    {
        long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (t != null)
        {
            *t = now;
        }
        return now;
    }

    internal static unsafe int _localtime64_s(tm* t, long* time)
    {
        if (t == null || time == null)
        {
            return 22;
        }
        System.DateTime d = System.DateTimeOffset.FromUnixTimeSeconds(*time).LocalDateTime;
        t->tm_sec = d.Second;
        t->tm_min = d.Minute;
        t->tm_hour = d.Hour;
        t->tm_mday = d.Day;
        t->tm_mon = d.Month - 1;
        t->tm_year = d.Year - 1900;
        t->tm_wday = (int)d.DayOfWeek;
        t->tm_yday = d.DayOfYear - 1;
        t->tm_isdst = d.IsDaylightSavingTime() ? 1 : 0;
        return 0;
    }

    /// <summary>
    /// An invalid parameter ends the process, as the runtime's report does.
    /// </summary>
    internal static unsafe void _invoke_watson(char* expression, char* function, char* file, uint line, ulong reserved)
    {
        System.Environment.FailFast("Invalid parameter: " + new string(expression) + " in " + new string(function));
    }
}

/// <summary>
/// Win32's EXCEPTION_POINTERS as the exception filters receive it; the module's own, so it does
/// not meet the framework's internal type of the same name.
/// </summary>
internal struct _EXCEPTION_POINTERS
{
    public long ExceptionRecord;
    public long ContextRecord;
}
