using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Threading;
using teldatec;
using System.Reflection;
using Microsoft.VisualC;

internal partial class Module1
{
    internal unsafe static void StrBufferFinalize(sqlite3_context* context)
    {
        // The 8-byte aggregate context holds only the string pointer. If no row was stepped,
        // SQLite hands back zeroed memory, so the result is NULL text and freeing a zero pointer
        // does nothing.
        StrBuffer* agg = (StrBuffer*)Module1.sqlite3_aggregate_context(context, 8);
        // Length -1 makes SQLite read up to the terminating null. Destructor -1 makes SQLite copy
        // the text, which is required because the next line frees the buffer.
        Module1.sqlite3_result_text(context, *(long*)agg, -1, -1L);
        Module1.sqlite3_free(*(long*)agg);
    }


    internal static void InitGlobal1()
    {
        Module1.fgn = 0;
    }


    internal static void InitGlobal2()
    {
        Module1.fhu = 1;
    }


    internal unsafe static void InitGlobal3()
    {
        Module1.fml = 0L;
    }


    internal static void InitGlobal4()
    {
        Module1.fkp = 0;
    }


    internal unsafe static void InitGlobal5()
    {
        Module1.fia = 0L;
    }


    internal unsafe static void ReturnStaticText(sqlite3_context* context, int argc, Mem** argv)
    {
        // Destructor 0 tells SQLite to use the text at fia without copying, so that memory must
        // stay valid for as long as the result is used. The arguments are ignored.
        Module1.sqlite3_result_text(context, Module1.fia, -1, 0L);
    }


    internal static void InitGlobal6()
    {
        Module1.fji = Module1.eyn;
    }


    internal static void InitGlobal7()
    {
        Module1.fle = Module1.fet;
    }


    /// <summary>
    /// Each annotation initializer stores one fixed enum value in its own static. The same set
    /// repeats for each group.
    /// </summary>
    internal static void InitAnnotationYes1()
    {
        Module1.fpt = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo1()
    {
        Module1.fpy = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe1()
    {
        Module1.fpw = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess1()
    {
        Module1.fpp = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead1()
    {
        Module1.fpx = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite1()
    {
        Module1.fpn = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite1()
    {
        Module1.fpr = vc_attributes.AccessType.ReadWrite;
    }


    internal static void InitAnnotationYes2()
    {
        Module1.fqj = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo2()
    {
        Module1.fqo = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe2()
    {
        Module1.fqm = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess2()
    {
        Module1.fqf = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead2()
    {
        Module1.fqn = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite2()
    {
        Module1.fqe = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite2()
    {
        Module1.fqh = vc_attributes.AccessType.ReadWrite;
    }


    internal static void InitAnnotationYes3()
    {
        Module1.fuc = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo3()
    {
        Module1.fuo = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe3()
    {
        Module1.ful = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess3()
    {
        Module1.fty = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead3()
    {
        Module1.fun = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite3()
    {
        Module1.ftr = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite3()
    {
        Module1.fua = vc_attributes.AccessType.ReadWrite;
    }


    internal unsafe static int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        // Returns the Win32 BOOL, which is non-zero on success.
        int num = Module1.CreateDirectoryW(lpPathName, lpSecurityAttributes);
        return num;
    }


    internal static void InitGlobal8()
    {
        Module1.fue = 9U;
    }


    internal static void InitGlobal9()
    {
        Module1.ftv = 5U;
    }


    internal static void InitInflateCopyright()
    {
        Module1.inflate_copyright = Module1.frk;
    }


    /// <summary>
    /// Decryption XORs the keystream byte first, then feeds the recovered plain byte into the keys.
    /// The encoder feeds the same plain byte, which keeps both sides' keys in step.
    /// </summary>
    internal unsafe static sbyte zdecode(uint* keys, sbyte c)
    {
        c = (sbyte)(c ^ Module1.Udecrypt_byte(keys));
        Module1.Uupdate_keys(keys, c);
        sbyte result = c;
        return result;
    }


    internal unsafe static void* zcalloc(void* opaque, uint items, uint size)
    {
        if (opaque != null)
        {
            items += size - size;
        }
        // calloc returns zero-filled memory for items times size, or null when allocation fails.
        void* result = Module1.calloc(items, size);
        return result;
    }


    internal unsafe static void zcfree(void* opaque, void* ptr)
    {
        Module1.free(ptr);
    }


    internal static void InitGlobal10()
    {
        Module1.ftt = Module1.fsc;
    }


    /// <summary>
    /// Only 1 means case-sensitive; any other value compares without case. The result has strcmp's
    /// sign.
    /// </summary>
    internal unsafe static int unzStringFileNameCompare(sbyte* fileName1, sbyte* fileName2, int iCaseSensitivity)
    {
        int num;
        if (iCaseSensitivity == 1)
        {
            num = Module1.strcmp(fileName1, fileName2);
        }
        else
        {
            num = Module1.strcmpcasenosensitive_internal(fileName1, fileName2);
        }
        return num;
    }


    internal unsafe static int unzGetCurrentFileInfo(unz_s* file, unz_file_info_s* pfile_info, sbyte* szFileName, uint fileNameBufferSize, void* extraField, uint extraFieldBufferSize, sbyte* szComment, uint commentBufferSize)
    {
        // The public form passes null for the internal file-info argument.
        int result = Module1.unzlocal_GetCurrentFileInfoInternal(file, pfile_info, null, szFileName, fileNameBufferSize, extraField, extraFieldBufferSize, szComment, commentBufferSize);
        return result;
    }


    internal static void InitLastErrorU()
    {
        Module1.lasterrorU = 0U;
    }


    /// <summary>
    /// Cleanup through irh always runs. The memory itself is freed only when bit 0 of flags is set.
    /// The returned pointer is the same address and must not be used after a free.
    /// </summary>
    internal unsafe static void* DeleteUnzip(TUnzip* _this, uint flags)
    {
        Module1.irh(_this);
        if ((flags & 1U) != 0U)
        {
            Module1.delete((void*)_this);
        }
        void* result = (void*)_this;
        return result;
    }


    /// <summary>
    /// The last two arguments are a length and a source kind: 1 means a handle, 2 a file name, 3 a
    /// memory block of len bytes. The handle and name forms pass length 0.
    /// </summary>
    internal unsafe static HZIP__* OpenZipHandle(void* h, sbyte* password)
    {
        HZIP__* result = Module1.OpenZipInternal(h, 0U, 1U, password);
        return result;
    }


    internal unsafe static HZIP__* OpenZip(char* fn, sbyte* password)
    {
        HZIP__* result = Module1.OpenZipInternal((void*)fn, 0U, 2U, password);
        return result;
    }


    internal unsafe static HZIP__* OpenZip(void* z, uint len, sbyte* password)
    {
        HZIP__* result = Module1.OpenZipInternal(z, len, 3U, password);
        return result;
    }


    internal unsafe static uint UnzipItemHandle(HZIP__* hz, int index, void* h)
    {
        uint result = Module1.UnzipItemInternal(hz, index, h, 0U, 1U);
        return result;
    }


    internal unsafe static uint UnzipItem(HZIP__* hz, int index, char* fn)
    {
        uint result = Module1.UnzipItemInternal(hz, index, (void*)fn, 0U, 2U);
        return result;
    }


    internal unsafe static uint UnzipItem(HZIP__* hz, int index, void* z, uint len)
    {
        uint result = Module1.UnzipItemInternal(hz, index, z, len, 3U);
        return result;
    }


    /// <summary>
    /// The first int of a handle tags its kind, 1 for unzip and 2 for zip. Null is rejected before
    /// the read, but any non-null pointer must be readable.
    /// </summary>
    internal unsafe static bool IsZipHandleU(HZIP__* hz)
    {
        bool result = hz != null && *(int*)hz == 1;
        return result;
    }


    internal static void InitAnnotationYes4()
    {
        Module1.fyd = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo4()
    {
        Module1.fyn = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe4()
    {
        Module1.fyi = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess4()
    {
        Module1.fxz = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead4()
    {
        Module1.fyk = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite4()
    {
        Module1.fxw = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite4()
    {
        Module1.fyb = vc_attributes.AccessType.ReadWrite;
    }


    /// <summary>
    /// Reverses the low len bits of code. For example, code 6 (binary 110) with len 3 gives 3
    /// (binary 011). The loop shifts once too many, and the final shift undoes that. The body
    /// always runs once, so len 0 behaves like len 1.
    /// </summary>
    internal static uint bi_reverse(uint code, int len)
    {
        uint num = 0U;
        do
        {
            num |= (code & 1U);
            code >>= 1;
            num <<= 1;
        }
        while (--len > 0);
        uint result = num >> 1;
        return result;
    }


    /// <summary>
    /// The keystream byte must be read before update_keys changes the keys. Swapping these two
    /// steps would break step with zdecode.
    /// </summary>
    internal unsafe static sbyte zencode(uint* keys, sbyte c)
    {
        int num = Module1.decrypt_byte(keys);
        Module1.update_keys(keys, c);
        sbyte result = (sbyte)(num ^ c);
        return result;
    }


    /// <summary>
    /// A zero size returns 0 without calling isk. A non-zero result from isk also sets *size to 0.
    /// </summary>
    internal unsafe static uint WriteZipBufferRef(void* param, sbyte* buf, uint* size)
    {
        uint result = 0U;
        if (*size != 0U)
        {
            TZip* _this = (TZip*)param;
            uint num = Module1.isk(_this, buf, *size);
            if (num != 0U)
            {
                *size = 0U;
            }
            result = num;
        }
        return result;
    }


    internal unsafe static uint WriteZipBuffer(void* param, sbyte* buf, uint size)
    {
        return ((size == 0U) ? 0U : Module1.isk((TZip*)param, buf, size));
    }


    internal unsafe static uint ReadStateZip(TState* s, sbyte* buf, uint size)
    {
        // The first field of TState holds the TZip pointer.
        TZip* psrc = *(TZip**)s;
        uint result = Module1.ist(psrc, buf, size);
        return result;
    }


    internal static void InitHasSeeded()
    {
        Module1.has_seeded = false;
    }


    internal static void InitLastErrorZ()
    {
        Module1.lasterrorZ = 0U;
    }


    /// <summary>
    /// Cleanup through isg always runs. Memory is freed only when bit 0 of flags is set, as in
    /// DeleteUnzip.
    /// </summary>
    internal unsafe static void* DeleteZip(TZip* _this, uint flags)
    {
        Module1.isg(_this);
        if ((flags & 1U) != 0U)
        {
            Module1.delete((void*)_this);
        }
        void* result = (void*)_this;
        return result;
    }


    internal unsafe static HZIP__* CreateZipHandle(void* h, sbyte* password)
    {
        HZIP__* result = Module1.CreateZipInternal(h, 0U, 1U, password);
        return result;
    }


    internal unsafe static HZIP__* CreateZip(char* fn, sbyte* password)
    {
        HZIP__* result = Module1.CreateZipInternal((void*)fn, 0U, 2U, password);
        return result;
    }


    internal unsafe static HZIP__* CreateZip(void* z, uint len, sbyte* password)
    {
        HZIP__* result = Module1.CreateZipInternal(z, len, 3U, password);
        return result;
    }


    internal unsafe static uint ZipAdd(HZIP__* hz, char* dstzn, char* fn)
    {
        uint result = Module1.ZipAddInternal(hz, dstzn, (void*)fn, 0U, 2U);
        return result;
    }


    internal unsafe static uint ZipAdd(HZIP__* hz, char* dstzn, void* src, uint len)
    {
        uint result = Module1.ZipAddInternal(hz, dstzn, src, len, 3U);
        return result;
    }


    internal unsafe static uint ZipAddHandle(HZIP__* hz, char* dstzn, void* h)
    {
        uint result = Module1.ZipAddInternal(hz, dstzn, h, 0U, 1U);
        return result;
    }


    /// <summary>
    /// This still uses kind 1, the handle kind, but passes an explicit length.
    /// </summary>
    internal unsafe static uint ZipAddHandle(HZIP__* hz, char* dstzn, void* h, uint len)
    {
        uint result = Module1.ZipAddInternal(hz, dstzn, h, len, 1U);
        return result;
    }


    /// <summary>
    /// Kind 4 adds a folder entry, so there is no source and no length.
    /// </summary>
    internal unsafe static uint ZipAddFolder(HZIP__* hz, char* dstzn)
    {
        uint result = Module1.ZipAddInternal(hz, dstzn, null, 0U, 4U);
        return result;
    }


    internal unsafe static bool IsZipHandleZ(HZIP__* hz)
    {
        bool result = hz != null && *(int*)hz == 2;
        return result;
    }


    internal static void InitAnnotationYes5()
    {
        Module1.fzh = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo5()
    {
        Module1.fzq = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe5()
    {
        Module1.fzl = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess5()
    {
        Module1.fzb = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead5()
    {
        Module1.fzn = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite5()
    {
        Module1.fyw = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite5()
    {
        Module1.fzd = vc_attributes.AccessType.ReadWrite;
    }


    internal static void InitInfinity()
    {
        // 1.0 / 0.0 is positive infinity. InitGlobal11 copies it into fza, so it must run after
        // this.
        Module1.fyv = 1.0 / 0.0;
    }


    internal static void InitGlobal11()
    {
        Module1.fza = Module1.fyv;
    }


    internal static void InitGlobal12()
    {
        Module1.fzy = 0;
    }


    internal static void InitGlobal13()
    {
        Module1.fzw = 0;
    }


    internal static void InitGlobal14()
    {
        Module1.fzf = false;
    }


    internal static void InitProgress1()
    {
        Module1.fyy = Progress.State.NotStarted;
    }


    internal static void InitProgress2()
    {
        Module1.fzs = Progress.State.NotStarted;
    }


    internal static void InitProgress3()
    {
        Module1.gaa = Progress.State.NotStarted;
    }


    internal static void InitProgress4()
    {
        Module1.fzo = Progress.State.NotStarted;
    }


    /// <summary>
    /// -1 marks "no context". itx runs before the release, and writing -1 afterwards turns a second
    /// call into a no-op.
    /// </summary>
    internal unsafe static void ReleaseActivationContext(ActivationContext* _this)
    {
        if (*(long*)_this != -1L)
        {
            Module1.itx(_this);
            Module1.ReleaseActCtx(*(long*)_this);
            *(long*)_this = -1L;
        }
    }


    /// <summary>
    /// The message is switched to the unload text before the handler is registered, so a failure
    /// here reports the right step.
    /// </summary>
    internal unsafe static void RegisterUnloadEvents(LanguageSupport* _this)
    {
        Module1.SetHandleMessage((ajj*)_this, "The C++ module failed to load during registration for the unload events.\n");
        Module1.iyc(new EventHandler(Module1.DomainExitHandler));
    }


    internal static void InvokeAppExitCallback()
    {
        Module1._app_exit_callback();
    }


    /// <summary>
    /// Exceptions thrown by the exit callback go to iyb together with the original exception. The
    /// untyped catch covers throws that are not Exception and passes null instead.
    /// </summary>
    internal unsafe static void CleanupInitialization(LanguageSupport* param0, Exception nativeException)
    {
        try
        {
            Module1.InvokeAppExitCallback();
        }
        catch (Exception ex)
        {
            Module1.iyb(nativeException, ex);
        }
        catch
        {
            Module1.iyb(nativeException, null);
        }
    }


    /// <summary>
    /// Interlocked.Exchange on fzw lets the exit callback run at most once, even when several exit
    /// events fire. It runs only when fzy is non-zero. The attributes prepare the method ahead of
    /// time so it can run during unload.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void DomainExitHandler(object A_0, EventArgs A_1)
    {
        if (Module1.fzy != 0 && Interlocked.Exchange(ref Module1.fzw, 1) == 0)
        {
            Module1._app_exit_callback();
        }
    }


    /// <summary>
    /// The failure message is set before iuc runs, so ixz can read it back if loading throws.
    /// Cleanup runs first, then ixz receives the original exception.
    /// </summary>
    internal unsafe static void InitializeModule(LanguageSupport* _this)
    {
        try
        {
            Module1.SetHandleMessage((ajj*)_this, "The C++ module failed to load.\n");
            Module1.iuc(_this);
        }
        catch (Exception ex)
        {
            Module1.CleanupInitialization(_this, ex);
            Module1.ixz(Module1.GetHandleMessage((ajj*)_this), ex);
        }
        catch
        {
            Module1.CleanupInitialization(_this, null);
            Module1.ixz(Module1.GetHandleMessage((ajj*)_this), (Exception)null);
        }
    }



    internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* _this)
    {
        Module1.AllocHandle((ajj*)_this);
        return _this;
    }


    internal unsafe static void DestructLanguageSupport(LanguageSupport* _this)
    {
        Module1.FreeHandle((ajj*)_this);
    }


    /// <summary>
    /// The GCHandle starts with a null target and is kept as an int64 in the first 8 bytes of the
    /// struct. SetHandleMessage later retargets it to a string.
    /// </summary>
    internal unsafe static ajj* AllocHandle(ajj* _this)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)_this = handle.ToInt64();
        return _this;
    }


    /// <summary>
    /// Zeroing the slot after Free marks the handle as released.
    /// </summary>
    internal unsafe static void FreeHandle(ajj* _this)
    {
        IntPtr intPtr = new IntPtr(*(long*)_this);
        ((GCHandle)intPtr).Free();
        *(long*)_this = 0L;
    }


    internal unsafe static ajj* SetHandleMessage(ajj* _this, string t)
    {
        IntPtr intPtr = new IntPtr(*(long*)_this);
        GCHandle handle = (GCHandle)intPtr;
        handle.Target = t;
        return _this;
    }


    internal unsafe static string GetHandleMessage(ajj* _this)
    {
        IntPtr intPtr = new IntPtr(*(long*)_this);
        return (string)((GCHandle)intPtr).Target;
    }


    internal static void InitAnnotationYes6()
    {
        Module1.gaj = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo6()
    {
        Module1.gao = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe6()
    {
        Module1.gam = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess6()
    {
        Module1.gaf = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead6()
    {
        Module1.gan = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite6()
    {
        Module1.gae = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite6()
    {
        Module1.gah = vc_attributes.AccessType.ReadWrite;
    }


    /// <summary>
    /// The result is a boxed GCHandle when gar is non-zero and null otherwise, so check for null
    /// before unboxing.
    /// </summary>
    internal unsafe static ValueType GetLockHandle()
    {
        if (Module1.gar != 0L)
        {
            return GCHandle.FromIntPtr(new IntPtr(Module1.gar));
        }
        return null;
    }


    /// <summary>
    /// gar is cleared before iuw stores the new object.
    /// </summary>
    internal unsafe static void SetLockObject(object value)
    {
        Module1.gar = 0L;
        Module1.iuw(value);
    }


    internal static bool LockExists()
    {
        return Module1.iux() != null;
    }


    /// <summary>
    /// The lock object is created only on the first reference. The count is reset to 0 there so
    /// that the increment below leaves it at 1.
    /// </summary>
    internal unsafe static void AddLockReference()
    {
        if (!Module1.LockExists())
        {
            object value = new object();
            Module1.gar = 0L;
            Module1.iuw(value);
            Module1.gaq = 0;
        }
        Module1.gaq++;
    }


    /// <summary>
    /// iuy runs only when the count returns to 0. Adds and releases must therefore pair up exactly.
    /// </summary>
    internal static void ReleaseLockReference()
    {
        Module1.gaq--;
        if (Module1.gaq == 0)
        {
            Module1.iuy();
        }
    }



    /// <summary>
    /// EnterLock and ExitLock expect the lock to exist, because Monitor.Enter and Monitor.Exit
    /// throw on a null object.
    /// </summary>
    internal static void EnterLock()
    {
        Monitor.Enter(Module1.iux());
    }


    internal static void ExitLock()
    {
        Monitor.Exit(Module1.iux());
    }


    /// <summary>
    /// This checks LockExists first and reports whether the monitor was actually entered.
    /// </summary>
    internal static bool TryEnterLock()
    {
        bool flag = false;
        if (Module1.LockExists())
        {
            Monitor.Enter(Module1.iux());
            flag = true;
        }
        return flag;
    }


    internal static bool TryExitLock()
    {
        bool flag = false;
        if (Module1.LockExists())
        {
            Monitor.Exit(Module1.iux());
            flag = true;
        }
        return flag;
    }


    internal static bool InitializeLock()
    {
        Module1.AddLockReference();
        return Module1.LockExists();
    }


    /// <summary>
    /// This is the same release step as ReleaseLockReference, pairing with InitializeLock.
    /// </summary>
    internal static void UninitializeLock()
    {
        Module1.gaq--;
        if (Module1.gaq == 0)
        {
            Module1.iuy();
        }
    }


    /// <summary>
    /// The list gets 256 bytes for 32 entries, 8 bytes per pointer. Begin equal to end means the
    /// list is empty, and the begin pointer is stored encoded. The method returns 1 even when the
    /// lock could not be set up, in which case the list is left alone.
    /// </summary>
    internal unsafe static int _initatexit_app_domain()
    {
        bool flag = Module1.InitializeLock();
        if (flag)
        {
            Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1._encode_pointer(Marshal.AllocHGlobal(256).ToPointer());
            Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
            Module1.__exit_list_size_app_domain = 32UL;
            Module1._atexit_m_appdomain(&Module1.__clean_type_info_names);
        }
        return 1;
    }


    internal static void InitAnnotationYes7()
    {
        Module1.gaz = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo7()
    {
        Module1.gbe = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe7()
    {
        Module1.gbc = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess7()
    {
        Module1.gav = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead7()
    {
        Module1.gbd = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite7()
    {
        Module1.gau = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite7()
    {
        Module1.gax = vc_attributes.AccessType.ReadWrite;
    }


    internal static void InitAnnotationYes8()
    {
        Module1.gbn = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo8()
    {
        Module1.gbs = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe8()
    {
        Module1.gbq = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess8()
    {
        Module1.gbj = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead8()
    {
        Module1.gbr = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite8()
    {
        Module1.gbi = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite8()
    {
        Module1.gbl = vc_attributes.AccessType.ReadWrite;
    }


    internal static void InitForceCrtManifest()
    {
        Module1._forceCRTManifestRTM = 0;
    }


    internal static void InitAnnotationYes9()
    {
        Module1.gcc = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo9()
    {
        Module1.gch = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe9()
    {
        Module1.gcf = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess9()
    {
        Module1.gby = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead9()
    {
        Module1.gcg = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite9()
    {
        Module1.gbx = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite9()
    {
        Module1.gca = vc_attributes.AccessType.ReadWrite;
    }


    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }


    internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        // The value is taken as a method token in this module and resolved to a callable function
        // pointer.
        IntPtr intPtr = Module1.GetThisModuleHandle().ResolveMethodHandle((int)((void*)methodToken)).GetFunctionPointer();
        return (delegate*<void*>)intPtr.ToPointer();
    }


    internal static void InitAnnotationYes10()
    {
        Module1.gcq = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo10()
    {
        Module1.gcv = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe10()
    {
        Module1.gct = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess10()
    {
        Module1.gcm = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead10()
    {
        Module1.gcu = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite10()
    {
        Module1.gcl = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite10()
    {
        Module1.gco = vc_attributes.AccessType.ReadWrite;
    }


    internal static int ___CxxQueryExceptionSize()
    {
        return 32;
    }


    internal static void InitAnnotationYes11()
    {
        Module1.gdl = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo11()
    {
        Module1.gdr = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe11()
    {
        Module1.gdo = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess11()
    {
        Module1.gdh = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead11()
    {
        Module1.gdq = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite11()
    {
        Module1.gdf = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite11()
    {
        Module1.gdj = vc_attributes.AccessType.ReadWrite;
    }


    internal unsafe static void _invoke_watson_if_error(int _ExpressionError, char* _Expression, char* _Function, char* _File, uint _Line, ulong _Reserved)
    {
        // _invoke_watson is reached only for a non-zero error code.
        if (_ExpressionError != 0)
        {
            Module1._invoke_watson(_Expression, _Function, _File, _Line, _Reserved);
        }
    }


    internal unsafe static sbyte* GetTypeInfoName(type_info* _this, __type_info_node* __ptype_info_node)
    {
        return Module1.ixk(_this, __ptype_info_node);
    }


    internal static void InitAnnotationYes12()
    {
        Module1.gef = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo12()
    {
        Module1.gek = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe12()
    {
        Module1.gei = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess12()
    {
        Module1.geb = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead12()
    {
        Module1.gej = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite12()
    {
        Module1.gea = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite12()
    {
        Module1.ged = vc_attributes.AccessType.ReadWrite;
    }
}
