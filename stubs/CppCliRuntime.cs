// Stand-in for the C++/CLI runtime support (the CRT's managed start-up code): module
// initialization through LanguageSupport, the per-domain atexit list, the lock object and
// type_info names. Activation contexts are a host service and only a plain stand-in here.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// A slot holding a GCHandle as a long.
/// </summary>
internal struct gcroot
{
    public long handle;
}

/// <summary>
/// The module's load state; its first field is the message handle (read as gcroot*).
/// </summary>
internal struct LanguageSupport
{
    public gcroot message;
}

internal struct ActivationContext
{
    public long context;
}

internal unsafe struct type_info
{
    public long vftable;
    public sbyte* undecoratedName;
    public sbyte decoratedName;
}

internal unsafe struct __type_info_node
{
    public long memPtr;
    public __type_info_node* next;
}

internal class Progress
{
    internal enum State
    {
        NotStarted,
        Started,
        Finished
    }
}

/// <summary>
/// Names this module for GetThisModuleHandle.
/// </summary>
internal class ThisModule
{
}

internal partial class Module1
{
    internal static long lockHandle;
    internal static int lockReferenceCount;
    // Encoded pointers to the exit list's first and next free entries. Typed void*: Mono
    // cannot load a field typed as a pointer to a function pointer.
    internal static unsafe void* __onexitbegin_app_domain;
    internal static unsafe void* __onexitend_app_domain;
    internal static ulong __exit_list_size_app_domain;
    internal static int _forceCRTManifestRTM;
    internal static int moduleInitialized;
    internal static int exitCallbackStarted;
    internal static bool fzf;
    internal static Progress.State fyy;
    internal static Progress.State fzs;
    internal static Progress.State gaa;
    internal static Progress.State fzo;
    internal static double positiveInfinity;
    internal static double fza;
    private static readonly long pointerCookie = (System.Diagnostics.Process.GetCurrentProcess().Id * 0x9E3779B9L) | 1L;

    /// <summary>
    /// Runs the module's initializers: the atexit list first, then every parameterless void
    /// Init* method of Module1 once, in the order written, then the unload events.
    /// </summary>
    internal static unsafe void RunInitializers(LanguageSupport* _this)
    {
        Module1._initatexit_app_domain();
        foreach (MethodInfo method in typeof(Module1).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).OrderBy(m => m.MetadataToken))
        {
            if (method.Name.StartsWith("Init", StringComparison.Ordinal) && method.ReturnType == typeof(void) && method.GetParameters().Length == 0)
            {
                method.Invoke(null, null);
            }
        }
        Module1.moduleInitialized = 1;
        Module1.RegisterUnloadEvents(_this);
    }

    internal static void ThrowModuleLoadException(string message, Exception inner)
    {
        throw new InvalidOperationException(message, inner);
    }

    internal static void ThrowNestedModuleLoadException(Exception nativeException, Exception nested)
    {
        throw new InvalidOperationException("The C++ module failed to clean up after a load failure.\n", nested ?? nativeException);
    }

    internal static void RegisterUnloadHandler(EventHandler handler)
    {
        AppDomain.CurrentDomain.ProcessExit += handler;
        AppDomain.CurrentDomain.DomainUnload += handler;
    }

    internal static void StoreLockObject(object value)
    {
        Module1.lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToInt64();
    }

    internal static object GetLockObject()
    {
        return Module1.lockHandle == 0L ? null : GCHandle.FromIntPtr(new IntPtr(Module1.lockHandle)).Target;
    }

    internal static void FreeLockObject()
    {
        if (Module1.lockHandle != 0L)
        {
            GCHandle.FromIntPtr(new IntPtr(Module1.lockHandle)).Free();
            Module1.lockHandle = 0L;
        }
    }

    internal static unsafe void* _encode_pointer(void* ptr)
    {
        return (void*)((long)ptr ^ Module1.pointerCookie);
    }

    internal static unsafe void* _decode_pointer(void* ptr)
    {
        return (void*)((long)ptr ^ Module1.pointerCookie);
    }

    /// <summary>
    /// Appends a function to the domain's exit list, doubling the list when it is full.
    /// Returns 0, or -1 when there is no list.
    /// </summary>
    internal static unsafe int _atexit_m_appdomain(delegate*<void> function)
    {
        bool locked = Module1.TryEnterLock();
        try
        {
            void** begin = (void**)Module1._decode_pointer(Module1.__onexitbegin_app_domain);
            void** end = (void**)Module1._decode_pointer(Module1.__onexitend_app_domain);
            if (begin == null)
            {
                return -1;
            }
            ulong count = (ulong)(end - begin);
            if (count >= Module1.__exit_list_size_app_domain)
            {
                Module1.__exit_list_size_app_domain *= 2;
                begin = (void**)Marshal.ReAllocHGlobal((IntPtr)begin, (IntPtr)(long)(Module1.__exit_list_size_app_domain * 8)).ToPointer();
                end = begin + count;
            }
            *end = function;
            end++;
            Module1.__onexitbegin_app_domain = Module1._encode_pointer(begin);
            Module1.__onexitend_app_domain = Module1._encode_pointer(end);
            return 0;
        }
        finally
        {
            if (locked)
            {
                Module1.TryExitLock();
            }
        }
    }

    /// <summary>
    /// Runs the exit list last-in first-out, frees it and drops the lock reference.
    /// </summary>
    internal static unsafe void _app_exit_callback()
    {
        void** begin = (void**)Module1._decode_pointer(Module1.__onexitbegin_app_domain);
        void** end = (void**)Module1._decode_pointer(Module1.__onexitend_app_domain);
        if (begin == null)
        {
            return;
        }
        Module1.__onexitbegin_app_domain = Module1._encode_pointer(null);
        Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
        while (--end >= begin)
        {
            ((delegate*<void>)(*end))();
        }
        Marshal.FreeHGlobal((IntPtr)begin);
        Module1.__exit_list_size_app_domain = 0UL;
        Module1.UninitializeLock();
    }

    /// <summary>
    /// GetTypeInfoNameInternal hands out the names type_info already holds, so there are no copies to free.
    /// </summary>
    internal static void __clean_type_info_names()
    {
    }

    internal static unsafe sbyte* GetTypeInfoNameInternal(type_info* _this, __type_info_node* node)
    {
        return _this->undecoratedName != null ? _this->undecoratedName : &_this->decoratedName;
    }

    internal static unsafe void itx(ActivationContext* _this)
    {
    }
}
