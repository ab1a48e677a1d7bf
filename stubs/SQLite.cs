// Stand-in for the SQLite amalgamation the module was linked with: the public API is Debian's
// libsqlite3 through DllImport ("sqlite3", mapped to libsqlite3.so.0 in app.config), and the
// internals the module calls hand on to the nearest public call.
using System;
using System.Runtime.InteropServices;
using System.Text;

internal struct sqlite3
{
    public long unused;
}

internal struct sqlite3_context
{
    public long unused;
}

/// <summary>
/// sqlite3_value.
/// </summary>
internal struct Mem
{
    public long unused;
}

internal struct sqlite3_mutex
{
    public long unused;
}

internal unsafe struct sqlite3_io_methods
{
    public int iVersion;
    public delegate* unmanaged[Cdecl]<sqlite3_file*, int> xClose;
}

internal unsafe struct sqlite3_file
{
    public sqlite3_io_methods* pMethods;
}

internal unsafe struct sqlite3_vfs
{
    public int iVersion;
    public int szOsFile;
    public int mxPathname;
    public sqlite3_vfs* pNext;
    public sbyte* zName;
}

/// <summary>
/// The date functions' working value: iJD is the Julian day number times 86400000.
/// </summary>
internal struct DateTime
{
    public long iJD;
    public int Y;
    public int M;
    public int D;
    public int h;
    public int m;
    public int tz;
    public double s;
    public sbyte validYMD;
    public sbyte validHMS;
    public sbyte validJD;
    public sbyte validTZ;
}

internal partial class Module1
{
    internal static int memoryConfig;
    internal static int defaultMemoryConfig;
    internal static int coreEnabled;
    internal static int pendingByteOffset;
    internal static int primaryMethods;
    internal static int defaultPrimaryMethods;
    internal static int secondaryMethods;
    internal static int defaultSecondaryMethods;
    internal static int platformType;
    internal static int mutexState;
    internal static int mutexLock;
    internal static unsafe sqlite3_vfs* vfsList;
    internal static unsafe sbyte* sqlite3_temp_directory;

    [DllImport("sqlite3")]
    internal static extern int sqlite3_initialize();

    [DllImport("sqlite3")]
    internal static extern unsafe int sqlite3_close(sqlite3* db);

    [DllImport("sqlite3")]
    internal static extern void sqlite3_free(long p);

    [DllImport("sqlite3")]
    internal static extern unsafe void sqlite3_free(void* p);

    [DllImport("sqlite3")]
    internal static extern long sqlite3_memory_used();

    [DllImport("sqlite3")]
    internal static extern unsafe void sqlite3_result_text(sqlite3_context* context, long text, int n, long destructor);

    [DllImport("sqlite3")]
    internal static extern unsafe void* sqlite3_aggregate_context(sqlite3_context* context, int nBytes);

    [DllImport("sqlite3")]
    internal static extern unsafe void sqlite3_mutex_enter(sqlite3_mutex* mutex);

    [DllImport("sqlite3")]
    internal static extern unsafe void sqlite3_mutex_leave(sqlite3_mutex* mutex);

    [DllImport("sqlite3")]
    internal static extern unsafe int sqlite3_open_v2(byte[] filename, sqlite3** db, int flags, IntPtr vfs);

    [DllImport("sqlite3")]
    internal static extern unsafe int sqlite3_prepare_v2(sqlite3* db, byte[] sql, int nBytes, out IntPtr stmt, IntPtr tail);

    [DllImport("sqlite3")]
    internal static extern int sqlite3_bind_text(IntPtr stmt, int index, byte[] text, int nBytes, IntPtr destructor);

    [DllImport("sqlite3")]
    internal static extern int sqlite3_bind_int64(IntPtr stmt, int index, long value);

    [DllImport("sqlite3")]
    internal static extern int sqlite3_step(IntPtr stmt);

    [DllImport("sqlite3")]
    internal static extern int sqlite3_column_count(IntPtr stmt);

    [DllImport("sqlite3")]
    internal static extern IntPtr sqlite3_column_text(IntPtr stmt, int column);

    [DllImport("sqlite3")]
    internal static extern int sqlite3_column_bytes(IntPtr stmt, int column);

    [DllImport("sqlite3")]
    internal static extern int sqlite3_finalize(IntPtr stmt);

    [DllImport("sqlite3", EntryPoint = "sqlite3_mutex_alloc")]
    internal static extern unsafe sqlite3_mutex* MutexAlloc(int id);

    [DllImport("sqlite3", EntryPoint = "sqlite3_malloc")]
    internal static extern unsafe void* MallocInternal(int n);

    [DllImport("sqlite3", EntryPoint = "sqlite3_realloc")]
    internal static extern unsafe void* ReallocInternal(void* p, int n);

    [DllImport("sqlite3", EntryPoint = "sqlite3_soft_heap_limit64")]
    private static extern long SoftHeapLimit64(long n);

    [DllImport("sqlite3", EntryPoint = "sqlite3_value_text")]
    private static extern unsafe sbyte* ValueText(Mem* value);

    /// <summary>
    /// The db argument is ignored here, unlike SQLite's sqlite3DbMallocRaw, which can use the
    /// connection's lookaside memory and marks the connection when an allocation fails.
    /// </summary>
    internal static unsafe void* DbMallocRaw(sqlite3* db, int n)
    {
        return Module1.MallocInternal(n);
    }

    internal static unsafe void* DbRealloc(sqlite3* db, void* p, int n)
    {
        return Module1.ReallocInternal(p, n);
    }

    internal static unsafe void DbFree(sqlite3* db, void* p)
    {
        // db is ignored, where SQLite's sqlite3DbFree hands lookaside slots back to the
        // connection.
        Module1.sqlite3_free(p);
    }

    internal static unsafe int StringLength(sbyte* z)
    {
        // A null pointer is read here, unlike SQLite's sqlite3Strlen30, which gives 0 for it.
        int n = 0;
        while (z[n] != 0)
        {
            n++;
        }
        return n & 0x3fffffff;
    }

    /// <summary>
    /// The library's alarm is the soft heap limit; its own release step stands in for the
    /// callback.
    /// </summary>
    internal static unsafe int SetMemoryAlarm(delegate*<void*, long, int, void> callback, void* arg, long threshold)
    {
        Module1.SoftHeapLimit64(threshold);
        return 0;
    }

    internal static unsafe int CloseFile(sqlite3_file* file)
    {
        int result = 0;
        if (file->pMethods != null)
        {
            result = file->pMethods->xClose(file);
            file->pMethods = null;
        }
        return result;
    }

    /// <summary>
    /// Removes pVfs from the module's list of registered file systems, if it is there.
    /// </summary>
    internal static unsafe void UnlinkVfs(sqlite3_vfs* vfs)
    {
        if (vfs == null)
        {
            return;
        }
        if (Module1.vfsList == vfs)
        {
            Module1.vfsList = vfs->pNext;
            return;
        }
        for (sqlite3_vfs* p = Module1.vfsList; p != null; p = p->pNext)
        {
            if (p->pNext == vfs)
            {
                p->pNext = vfs->pNext;
                return;
            }
        }
    }

    /// <summary>
    /// 210866760000000 is the Unix epoch as a Julian day in milliseconds.
    /// </summary>
    private static unsafe System.DateTime JulianToDate(DateTime* p)
    {
        return new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddMilliseconds(p->iJD - 210866760000000L);
    }

    internal static unsafe void ComputeDate(DateTime* p)
    {
        if (p->validYMD != 0)
        {
            return;
        }
        // iJD is converted even when validJD is 0; in that case SQLite's computeYMD sets the date
        // to 2000-01-01 instead.
        System.DateTime date = Module1.JulianToDate(p);
        p->Y = date.Year;
        p->M = date.Month;
        p->D = date.Day;
        p->validYMD = 1;
    }

    internal static unsafe void ComputeTime(DateTime* p)
    {
        if (p->validHMS != 0)
        {
            return;
        }
        // iJD is read as it stands, while SQLite's computeHMS first computes it from the other
        // fields when validJD is 0.
        System.DateTime date = Module1.JulianToDate(p);
        p->h = date.Hour;
        p->m = date.Minute;
        p->s = date.Second + date.Millisecond / 1000.0;
        p->validHMS = 1;
    }

    /// <summary>
    /// The moment the arguments name: now with none, else the first argument's text.
    /// </summary>
    private static unsafe System.DateTime DateArgument(int argc, Mem** argv)
    {
        if (argc == 0)
        {
            return System.DateTime.UtcNow;
        }
        // Only the first argument is read, and .NET parses it, throwing on text it cannot parse.
        // SQLite's date functions apply the following arguments as modifiers and give NULL for an
        // invalid date.
        return System.DateTime.Parse(new string(Module1.ValueText(argv[0])), System.Globalization.CultureInfo.InvariantCulture);
    }

    private static unsafe void ResultText(sqlite3_context* context, string text)
    {
        fixed (byte* p = Encoding.UTF8.GetBytes(text + "\0"))
        {
            Module1.sqlite3_result_text(context, (long)p, -1, -1L);
        }
    }

    internal static unsafe void TimeFunc(sqlite3_context* context, int argc, Mem** argv)
    {
        Module1.ResultText(context, Module1.DateArgument(argc, argv).ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
    }

    internal static unsafe void DateFunc(sqlite3_context* context, int argc, Mem** argv)
    {
        Module1.ResultText(context, Module1.DateArgument(argc, argv).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
    }

    internal static unsafe void DateTimeFunc(sqlite3_context* context, int argc, Mem** argv)
    {
        Module1.ResultText(context, Module1.DateArgument(argc, argv).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
    }
}
