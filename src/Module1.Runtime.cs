/*
 * Runtime support for a module that mixes native and managed code: SQLite callbacks, thin zip and
 * unzip entry points, module load and unload handling, a reference-counted lock and many one-line
 * field initializers. The zip and unzip entry points differ only in the source-kind code they pass
 * to shared internal routines: 1 for a handle, 2 for a file name, 3 for a memory block with a
 * length, and 4 for a folder entry. Load-failure messages live in a GCHandle whose value is kept
 * inside LanguageSupport, so AllocHandle must run before a message is set or read. The lock
 * helpers share lockHandle and lockReferenceCount, so every reference added needs exactly one
 * release.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Threading;
using teldatec;
using System.Reflection;
using Microsoft.VisualC;

internal partial class Module1
{
    /// <summary>
    /// The 8-byte aggregate context holds a pointer to the accumulated NUL-terminated text. Length
    /// -1 makes SQLite read up to the terminator, and destructor -1 makes SQLite take its own copy,
    /// which is why the buffer can be freed on the next line. If the aggregate saw no rows, SQLite
    /// returns zeroed context memory, so the pointer is 0, the result is SQL NULL and freeing 0
    /// does nothing.
    /// </summary>
    internal unsafe static void StrBufferFinalize(sqlite3_context* context)
    {
        StrBuffer* agg = (StrBuffer*)Module1.sqlite3_aggregate_context(context, 8);
        Module1.sqlite3_result_text(context, *(long*)agg, -1, -1L);
        Module1.sqlite3_free(*(long*)agg);
    }


    /// <summary>
    /// Each of these initializers stores one constant and has no other effect, so calling one again
    /// restores that field's starting value.
    /// </summary>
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


    /// <summary>
    /// staticText starts as a null pointer, and ReturnStaticText hands that pointer to SQLite,
    /// which reports SQL NULL until another address is stored here.
    /// </summary>
    internal unsafe static void InitStaticText()
    {
        Module1.staticText = 0L;
    }


    internal unsafe static void ReturnStaticText(sqlite3_context* context, int argc, Mem** argv)
    {
        // Destructor 0 tells SQLite to use the text at staticText without copying, so that memory must
        // stay valid for as long as the result is used. The arguments are ignored.
        Module1.sqlite3_result_text(context, Module1.staticText, -1, 0L);
    }


    /// <summary>
    /// fji gets the value eyn holds at the moment of the call, so this must run after eyn is set; a
    /// later assignment to eyn does not reach fji.
    /// </summary>
    internal static void InitGlobal6()
    {
        Module1.fji = Module1.eyn;
    }


    /// <summary>
    /// The same copy-at-call-time rule applies to fle and fet.
    /// </summary>
    internal static void InitGlobal7()
    {
        Module1.fle = Module1.fet;
    }


    /// <summary>
    /// Twelve numbered groups each set seven fields, one for every YesNoMaybe value and every
    /// AccessType value; each call only stores its constant, and the calls do not depend on one
    /// another.
    /// </summary>
    internal static void InitAnnotationYes1()
    {
        Module1.annotationYes1 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo1()
    {
        Module1.annotationNo1 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe1()
    {
        Module1.annotationMaybe1 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess1()
    {
        Module1.annotationNoAccess1 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead1()
    {
        Module1.annotationRead1 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite1()
    {
        Module1.annotationWrite1 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite1()
    {
        Module1.annotationReadWrite1 = vc_attributes.AccessType.ReadWrite;
    }


    internal static void InitAnnotationYes2()
    {
        Module1.annotationYes2 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo2()
    {
        Module1.annotationNo2 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe2()
    {
        Module1.annotationMaybe2 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess2()
    {
        Module1.annotationNoAccess2 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead2()
    {
        Module1.annotationRead2 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite2()
    {
        Module1.annotationWrite2 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite2()
    {
        Module1.annotationReadWrite2 = vc_attributes.AccessType.ReadWrite;
    }


    internal static void InitAnnotationYes3()
    {
        Module1.annotationYes3 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo3()
    {
        Module1.annotationNo3 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe3()
    {
        Module1.annotationMaybe3 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess3()
    {
        Module1.annotationNoAccess3 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead3()
    {
        Module1.annotationRead3 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite3()
    {
        Module1.annotationWrite3 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite3()
    {
        Module1.annotationReadWrite3 = vc_attributes.AccessType.ReadWrite;
    }


    /// <summary>
    /// Forwards to the wide-character Win32 CreateDirectoryW, so the path is UTF-16 and the result
    /// is nonzero on success and zero on failure, with the cause left for GetLastError.
    /// </summary>
    internal unsafe static int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        return Module1.CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }


    internal static void InitGlobal8()
    {
        Module1.fue = 9U;
    }


    internal static void InitGlobal9()
    {
        Module1.ftv = 5U;
    }


    /// <summary>
    /// Copies inflateCopyrightText as it stands at call time, so run this after that field has its
    /// value.
    /// </summary>
    internal static void InitInflateCopyright()
    {
        Module1.inflate_copyright = Module1.inflateCopyrightText;
    }


    /// <summary>
    /// The key byte is taken from the current keys before they change, then the keys are updated
    /// with the recovered plain byte. zencode also feeds the plain byte into its update, so a
    /// writer and a reader that start from the same keys stay in step byte by byte; swapping the
    /// two calls would break that.
    /// </summary>
    internal unsafe static sbyte zdecode(uint* keys, sbyte c)
    {
        c = (sbyte)(c ^ Module1.Udecrypt_byte(keys));
        Module1.Uupdate_keys(keys, c);
        return c;
    }


    /// <summary>
    /// Memory comes from calloc and is therefore zero-filled; release it through zcfree, which
    /// passes it to free.
    /// </summary>
    internal unsafe static void* zcalloc(void* opaque, uint items, uint size)
    {
        if (opaque != null)
        {
            items += size - size;
        }
        return Module1.calloc(items, size);
    }


    internal unsafe static void zcfree(void* opaque, void* ptr)
    {
        Module1.free(ptr);
    }


    /// <summary>
    /// The same copy-at-call-time rule: ftt takes fsc's current value.
    /// </summary>
    internal static void InitGlobal10()
    {
        Module1.ftt = Module1.fsc;
    }


    /// <summary>
    /// Only the value 1 selects the case-sensitive strcmp, and 0, 2 or any other value takes the
    /// other comparison. The result follows the strcmp convention, 0 for equal names and otherwise
    /// negative or positive by order; with 1, "A.TXT" and "a.txt" differ because strcmp compares
    /// raw byte values.
    /// </summary>
    internal unsafe static int unzStringFileNameCompare(sbyte* fileName1, sbyte* fileName2, int iCaseSensitivity)
    {
        int comparison;
        if (iCaseSensitivity == 1)
        {
            comparison = Module1.strcmp(fileName1, fileName2);
        }
        else
        {
            comparison = Module1.strcmpcasenosensitive_internal(fileName1, fileName2);
        }
        return comparison;
    }


    /// <summary>
    /// Forwards to the internal routine with null as its third argument; the name, extra-field and
    /// comment buffers and their sizes pass through unchanged.
    /// </summary>
    internal unsafe static int unzGetCurrentFileInfo(unz_s* file, unz_file_info_s* pfile_info, sbyte* szFileName, uint fileNameBufferSize, void* extraField, uint extraFieldBufferSize, sbyte* szComment, uint commentBufferSize)
    {
        return Module1.unzlocal_GetCurrentFileInfoInternal(file, pfile_info, null, szFileName, fileNameBufferSize, extraField, extraFieldBufferSize, szComment, commentBufferSize);
    }


    /// <summary>
    /// lasterrorU and lasterrorZ are separate fields, so clearing one leaves the other untouched.
    /// </summary>
    internal static void InitLastErrorU()
    {
        Module1.lasterrorU = 0U;
    }


    /// <summary>
    /// Cleanup through DestroyUnzip always runs. The memory itself is freed only when bit 0 of flags is set.
    /// The returned pointer is the same address and must not be used after a free.
    /// </summary>
    internal unsafe static void* DeleteUnzip(TUnzip* _this, uint flags)
    {
        // DestroyUnzip runs before delete so the object is torn down while its memory is still
        // valid.
        Module1.DestroyUnzip(_this);
        if ((flags & 1U) != 0U)
        {
            Module1.delete(_this);
        }
        return _this;
    }


    /// <summary>
    /// The three OpenZip overloads share OpenZipInternal and differ only in the kind code: 1 for an
    /// open handle, 2 for a UTF-16 file name, and 3 for a memory block of len bytes. The length is
    /// 0 whenever the kind carries none.
    /// </summary>
    internal unsafe static HZIP__* OpenZipHandle(void* h, sbyte* password)
    {
        return Module1.OpenZipInternal(h, 0U, 1U, password);
    }


    internal unsafe static HZIP__* OpenZip(char* fn, sbyte* password)
    {
        return Module1.OpenZipInternal(fn, 0U, 2U, password);
    }


    internal unsafe static HZIP__* OpenZip(void* z, uint len, sbyte* password)
    {
        return Module1.OpenZipInternal(z, len, 3U, password);
    }


    /// <summary>
    /// The same kind codes name where the item chosen by index is written: a handle, a file name,
    /// or len bytes of memory.
    /// </summary>
    internal unsafe static uint UnzipItemHandle(HZIP__* hz, int index, void* h)
    {
        return Module1.UnzipItemInternal(hz, index, h, 0U, 1U);
    }


    internal unsafe static uint UnzipItem(HZIP__* hz, int index, char* fn)
    {
        return Module1.UnzipItemInternal(hz, index, fn, 0U, 2U);
    }


    internal unsafe static uint UnzipItem(HZIP__* hz, int index, void* z, uint len)
    {
        return Module1.UnzipItemInternal(hz, index, z, len, 3U);
    }


    /// <summary>
    /// Reads the first int of the handle, where 1 marks an unzip handle; IsZipHandleZ looks for 2,
    /// so both checks never pass for one handle. A null handle gives false without a read, and any
    /// other pointer must point at readable memory.
    /// </summary>
    internal unsafe static bool IsZipHandleU(HZIP__* hz)
    {
        return hz != null && *(int*)hz == 1;
    }


    internal static void InitAnnotationYes4()
    {
        Module1.annotationYes4 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo4()
    {
        Module1.annotationNo4 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe4()
    {
        Module1.annotationMaybe4 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess4()
    {
        Module1.annotationNoAccess4 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead4()
    {
        Module1.annotationRead4 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite4()
    {
        Module1.annotationWrite4 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite4()
    {
        Module1.annotationReadWrite4 = vc_attributes.AccessType.ReadWrite;
    }


    /// <summary>
    /// Reverses the low len bits of code. Each pass moves the lowest bit of code into reversed and
    /// then shifts reversed left, so the result ends one shift too far and the final &gt;&gt; 1
    /// undoes it. For code 6 (binary 110) and len 3, reversed goes 0, 2, 6, and 6 &gt;&gt; 1 gives
    /// 3 (binary 011). The do-while always runs once, so len 0 or less acts as 1, and bits of code
    /// above len are ignored.
    /// </summary>
    internal static uint bi_reverse(uint code, int len)
    {
        uint reversed = 0U;
        do
        {
            reversed |= (code & 1U);
            code >>= 1;
            reversed <<= 1;
        }
        while (--len > 0);
        return reversed >> 1;
    }


    /// <summary>
    /// The key byte is read before update_keys changes the keys, and the update uses the plain byte
    /// c rather than the output, which mirrors zdecode.
    /// </summary>
    internal unsafe static sbyte zencode(uint* keys, sbyte c)
    {
        int keyByte = Module1.decrypt_byte(keys);
        Module1.update_keys(keys, c);
        return (sbyte)(keyByte ^ c);
    }


    /// <summary>
    /// A zero size returns 0 without calling ZipWrite. A non-zero result from ZipWrite also sets *size to 0.
    /// </summary>
    internal unsafe static uint WriteZipBufferRef(void* param, sbyte* buf, uint* size)
    {
        uint result = 0U;
        if (*size != 0U)
        {
            TZip* _this = (TZip*)param;
            uint error = Module1.ZipWrite(_this, buf, *size);
            if (error != 0U)
            {
                *size = 0U;
            }
            result = error;
        }
        return result;
    }


    /// <summary>
    /// A zero size returns 0 without writing; any other size returns ZipWrite's result directly,
    /// with no size to clear on error.
    /// </summary>
    internal unsafe static uint WriteZipBuffer(void* param, sbyte* buf, uint size)
    {
        return ((size == 0U) ? 0U : Module1.ZipWrite((TZip*)param, buf, size));
    }


    /// <summary>
    /// The first field of TState is read as a TZip pointer, so s must already hold the archive to
    /// read from.
    /// </summary>
    internal unsafe static uint ReadStateZip(TState* s, sbyte* buf, uint size)
    {
        TZip* psrc = *(TZip**)s;
        return Module1.ZipRead(psrc, buf, size);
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
    /// Cleanup through DestroyZip always runs. Memory is freed only when bit 0 of flags is set, as in
    /// DeleteUnzip.
    /// </summary>
    internal unsafe static void* DeleteZip(TZip* _this, uint flags)
    {
        Module1.DestroyZip(_this);
        if ((flags & 1U) != 0U)
        {
            Module1.delete(_this);
        }
        return _this;
    }


    /// <summary>
    /// CreateZip overloads pass the same kind codes, 1, 2 and 3, to CreateZipInternal.
    /// </summary>
    internal unsafe static HZIP__* CreateZipHandle(void* h, sbyte* password)
    {
        return Module1.CreateZipInternal(h, 0U, 1U, password);
    }


    internal unsafe static HZIP__* CreateZip(char* fn, sbyte* password)
    {
        return Module1.CreateZipInternal(fn, 0U, 2U, password);
    }


    internal unsafe static HZIP__* CreateZip(void* z, uint len, sbyte* password)
    {
        return Module1.CreateZipInternal(z, len, 3U, password);
    }


    /// <summary>
    /// ZipAdd variants pass the name inside the archive, dstzn, together with the source kind: 2
    /// for a file name, 3 for len bytes of memory, 1 for a handle, and 4 with a null source for a
    /// folder entry. Both ZipAddHandle overloads use kind 1, one passing len and the other 0.
    /// </summary>
    internal unsafe static uint ZipAdd(HZIP__* hz, char* dstzn, char* fn)
    {
        return Module1.ZipAddInternal(hz, dstzn, fn, 0U, 2U);
    }


    internal unsafe static uint ZipAdd(HZIP__* hz, char* dstzn, void* src, uint len)
    {
        return Module1.ZipAddInternal(hz, dstzn, src, len, 3U);
    }


    internal unsafe static uint ZipAddHandle(HZIP__* hz, char* dstzn, void* h)
    {
        return Module1.ZipAddInternal(hz, dstzn, h, 0U, 1U);
    }


    internal unsafe static uint ZipAddHandle(HZIP__* hz, char* dstzn, void* h, uint len)
    {
        return Module1.ZipAddInternal(hz, dstzn, h, len, 1U);
    }


    internal unsafe static uint ZipAddFolder(HZIP__* hz, char* dstzn)
    {
        return Module1.ZipAddInternal(hz, dstzn, null, 0U, 4U);
    }


    internal unsafe static bool IsZipHandleZ(HZIP__* hz)
    {
        return hz != null && *(int*)hz == 2;
    }


    internal static void InitAnnotationYes5()
    {
        Module1.annotationYes5 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo5()
    {
        Module1.annotationNo5 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe5()
    {
        Module1.annotationMaybe5 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess5()
    {
        Module1.annotationNoAccess5 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead5()
    {
        Module1.annotationRead5 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite5()
    {
        Module1.annotationWrite5 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite5()
    {
        Module1.annotationReadWrite5 = vc_attributes.AccessType.ReadWrite;
    }


    /// <summary>
    /// 1.0 / 0.0 evaluates to IEEE positive infinity; floating-point division by zero raises no
    /// exception.
    /// </summary>
    internal static void InitInfinity()
    {
        Module1.positiveInfinity = 1.0 / 0.0;
    }


    /// <summary>
    /// Run this after InitInfinity, otherwise fza takes whatever positiveInfinity held before.
    /// </summary>
    internal static void InitGlobal11()
    {
        Module1.fza = Module1.positiveInfinity;
    }


    /// <summary>
    /// While this is 0, DomainExitHandler does nothing, so the exit callback stays off until
    /// something sets it to a non-zero value.
    /// </summary>
    internal static void InitModuleInitialized()
    {
        Module1.moduleInitialized = 0;
    }


    /// <summary>
    /// Resetting this to 0 re-arms the one-time guard in DomainExitHandler.
    /// </summary>
    internal static void InitExitCallbackStarted()
    {
        Module1.exitCallbackStarted = 0;
    }


    internal static void InitGlobal14()
    {
        Module1.fzf = false;
    }


    /// <summary>
    /// Each of the four progress fields starts at NotStarted.
    /// </summary>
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
    /// -1 in the first 8 bytes means no context is held. After itx and ReleaseActCtx run, the field
    /// is set back to -1, so a second call returns without releasing the same handle twice.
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
    /// The message is stored first, so a failure while registering can be reported with it; after
    /// registration DomainExitHandler runs on unload.
    /// </summary>
    internal unsafe static void RegisterUnloadEvents(LanguageSupport* _this)
    {
        Module1.SetHandleMessage((gcroot*)_this, "The C++ module failed to load during registration for the unload events.\n");
        Module1.RegisterUnloadHandler(new EventHandler(Module1.DomainExitHandler));
    }


    /// <summary>
    /// Unlike DomainExitHandler, this has no guard, so the callback runs on every call;
    /// CleanupInitialization uses it after a failed load.
    /// </summary>
    internal static void InvokeAppExitCallback()
    {
        Module1._app_exit_callback();
    }


    /// <summary>
    /// Exceptions thrown by the exit callback go to ThrowNestedModuleLoadException together with the original exception. The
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
            Module1.ThrowNestedModuleLoadException(nativeException, ex);
        }
        catch
        {
            Module1.ThrowNestedModuleLoadException(nativeException, null);
        }
    }


    /// <summary>
    /// Interlocked.Exchange on exitCallbackStarted lets the exit callback run at most once, even when several exit
    /// events fire. It runs only when moduleInitialized is non-zero. The attributes prepare the method ahead of
    /// time so it can run during unload.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void DomainExitHandler(object A_0, EventArgs A_1)
    {
        if (Module1.moduleInitialized != 0 && Interlocked.Exchange(ref Module1.exitCallbackStarted, 1) == 0)
        {
            Module1._app_exit_callback();
        }
    }


    /// <summary>
    /// The failure message is set before RunInitializers runs, so ThrowModuleLoadException can read it back if loading throws.
    /// Cleanup runs first, then ThrowModuleLoadException receives the original exception.
    /// </summary>
    internal unsafe static void InitializeModule(LanguageSupport* _this)
    {
        try
        {
            Module1.SetHandleMessage((gcroot*)_this, "The C++ module failed to load.\n");
            Module1.RunInitializers(_this);
        }
        catch (Exception ex)
        {
            Module1.CleanupInitialization(_this, ex);
            Module1.ThrowModuleLoadException(Module1.GetHandleMessage((gcroot*)_this), ex);
        }
        catch
        {
            Module1.CleanupInitialization(_this, null);
            Module1.ThrowModuleLoadException(Module1.GetHandleMessage((gcroot*)_this), (Exception)null);
        }
    }



    /// <summary>
    /// Must run before SetHandleMessage or GetHandleMessage, which read the handle from the first 8
    /// bytes of _this.
    /// </summary>
    internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* _this)
    {
        Module1.AllocHandle((gcroot*)_this);
        return _this;
    }


    internal unsafe static void DestructLanguageSupport(LanguageSupport* _this)
    {
        Module1.FreeHandle((gcroot*)_this);
    }


    /// <summary>
    /// A normal GCHandle is created with a null target, and its value is stored as 64 bits in the
    /// first 8 bytes of _this. Because of that handle, the string set later stays reachable even
    /// though _this lives in unmanaged memory.
    /// </summary>
    internal unsafe static gcroot* AllocHandle(gcroot* _this)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)_this = handle.ToInt64();
        return _this;
    }


    /// <summary>
    /// The slot is set to 0 after the free. A second call converts 0 to a GCHandle, which throws
    /// InvalidOperationException.
    /// </summary>
    internal unsafe static void FreeHandle(gcroot* _this)
    {
        IntPtr intPtr = new IntPtr(*(long*)_this);
        ((GCHandle)intPtr).Free();
        *(long*)_this = 0L;
    }


    /// <summary>
    /// Replaces the handle's target, so only the newest message is kept; returning _this lets calls
    /// be chained.
    /// </summary>
    internal unsafe static gcroot* SetHandleMessage(gcroot* _this, string t)
    {
        IntPtr intPtr = new IntPtr(*(long*)_this);
        GCHandle handle = (GCHandle)intPtr;
        handle.Target = t;
        return _this;
    }


    /// <summary>
    /// Returns null if no message was set, because AllocHandle starts the target as null.
    /// </summary>
    internal unsafe static string GetHandleMessage(gcroot* _this)
    {
        IntPtr intPtr = new IntPtr(*(long*)_this);
        return (string)((GCHandle)intPtr).Target;
    }


    internal static void InitAnnotationYes6()
    {
        Module1.annotationYes6 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo6()
    {
        Module1.annotationNo6 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe6()
    {
        Module1.annotationMaybe6 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess6()
    {
        Module1.annotationNoAccess6 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead6()
    {
        Module1.annotationRead6 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite6()
    {
        Module1.annotationWrite6 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite6()
    {
        Module1.annotationReadWrite6 = vc_attributes.AccessType.ReadWrite;
    }


    /// <summary>
    /// The result is a boxed GCHandle when lockHandle is non-zero and null otherwise, so check for null
    /// before unboxing.
    /// </summary>
    internal unsafe static ValueType GetLockHandle()
    {
        if (Module1.lockHandle != 0L)
        {
            return GCHandle.FromIntPtr(new IntPtr(Module1.lockHandle));
        }
        return null;
    }


    /// <summary>
    /// lockHandle is cleared before StoreLockObject stores the new object.
    /// </summary>
    internal unsafe static void SetLockObject(object value)
    {
        Module1.lockHandle = 0L;
        Module1.StoreLockObject(value);
    }


    /// <summary>
    /// The answer comes from GetLockObject; lockHandle is not checked here.
    /// </summary>
    internal static bool LockExists()
    {
        return Module1.GetLockObject() != null;
    }


    /// <summary>
    /// On the first reference no lock exists, so a new object is made, lockHandle is cleared before
    /// StoreLockObject as in SetLockObject, and the count restarts at 0 and ends at 1. Later calls
    /// only increment. Three adds followed by three releases bring the count back to 0 and free the
    /// object on the last release.
    /// </summary>
    internal unsafe static void AddLockReference()
    {
        if (!Module1.LockExists())
        {
            object value = new object();
            Module1.lockHandle = 0L;
            Module1.StoreLockObject(value);
            Module1.lockReferenceCount = 0;
        }
        Module1.lockReferenceCount++;
    }


    /// <summary>
    /// FreeLockObject runs only when the count returns to 0. Adds and releases must therefore pair up exactly.
    /// </summary>
    internal static void ReleaseLockReference()
    {
        Module1.lockReferenceCount--;
        if (Module1.lockReferenceCount == 0)
        {
            Module1.FreeLockObject();
        }
    }



    /// <summary>
    /// Blocks until the monitor on the shared object is taken. Call AddLockReference or
    /// InitializeLock first, because Monitor.Enter throws ArgumentNullException for a null object.
    /// </summary>
    internal static void EnterLock()
    {
        Monitor.Enter(Module1.GetLockObject());
    }


    /// <summary>
    /// Only the thread that entered may call this; otherwise Monitor.Exit throws
    /// SynchronizationLockException.
    /// </summary>
    internal static void ExitLock()
    {
        Monitor.Exit(Module1.GetLockObject());
    }


    /// <summary>
    /// Returns false only when no lock object exists. Otherwise it waits in Monitor.Enter like
    /// EnterLock, so a busy lock does not make it return early.
    /// </summary>
    internal static bool TryEnterLock()
    {
        bool entered = false;
        if (Module1.LockExists())
        {
            Monitor.Enter(Module1.GetLockObject());
            entered = true;
        }
        return entered;
    }


    /// <summary>
    /// Returns false when no lock object exists; if one exists, the calling thread must hold it.
    /// </summary>
    internal static bool TryExitLock()
    {
        bool exited = false;
        if (Module1.LockExists())
        {
            Monitor.Exit(Module1.GetLockObject());
            exited = true;
        }
        return exited;
    }


    /// <summary>
    /// Adds one reference and reports whether the lock now exists; each call needs a matching
    /// UninitializeLock.
    /// </summary>
    internal static bool InitializeLock()
    {
        Module1.AddLockReference();
        return Module1.LockExists();
    }


    /// <summary>
    /// Uses the same decrement-and-free step as ReleaseLockReference, and the same pairing rule
    /// applies.
    /// </summary>
    internal static void UninitializeLock()
    {
        Module1.lockReferenceCount--;
        if (Module1.lockReferenceCount == 0)
        {
            Module1.FreeLockObject();
        }
    }


    /// <summary>
    /// When the lock is ready, a 256-byte block becomes the exit list. Begin and end both point to
    /// its encoded start, so the list starts empty, and 32 is 256 bytes divided by 8-byte pointer
    /// slots. __clean_type_info_names is the first entry registered. The result is 1 whether or not
    /// the lock was ready.
    /// </summary>
    internal unsafe static int _initatexit_app_domain()
    {
        bool lockReady = Module1.InitializeLock();
        if (lockReady)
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
        Module1.annotationYes7 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo7()
    {
        Module1.annotationNo7 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe7()
    {
        Module1.annotationMaybe7 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess7()
    {
        Module1.annotationNoAccess7 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead7()
    {
        Module1.annotationRead7 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite7()
    {
        Module1.annotationWrite7 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite7()
    {
        Module1.annotationReadWrite7 = vc_attributes.AccessType.ReadWrite;
    }


    internal static void InitAnnotationYes8()
    {
        Module1.annotationYes8 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo8()
    {
        Module1.annotationNo8 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe8()
    {
        Module1.annotationMaybe8 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess8()
    {
        Module1.annotationNoAccess8 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead8()
    {
        Module1.annotationRead8 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite8()
    {
        Module1.annotationWrite8 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite8()
    {
        Module1.annotationReadWrite8 = vc_attributes.AccessType.ReadWrite;
    }


    internal static void InitForceCrtManifest()
    {
        Module1._forceCRTManifestRTM = 0;
    }


    internal static void InitAnnotationYes9()
    {
        Module1.annotationYes9 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo9()
    {
        Module1.annotationNo9 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe9()
    {
        Module1.annotationMaybe9 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess9()
    {
        Module1.annotationNoAccess9 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead9()
    {
        Module1.annotationRead9 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite9()
    {
        Module1.annotationWrite9 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite9()
    {
        Module1.annotationReadWrite9 = vc_attributes.AccessType.ReadWrite;
    }


    /// <summary>
    /// The handle of the module that defines the ThisModule type.
    /// </summary>
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }


    /// <summary>
    /// The pointer value is treated as a metadata method token: the cast keeps its low 32 bits, the
    /// token is resolved in that module, and the method's native entry point is returned. A value
    /// that is not a method token of that module makes ResolveMethodHandle throw.
    /// </summary>
    internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        IntPtr intPtr = Module1.GetThisModuleHandle().ResolveMethodHandle((int)((void*)methodToken)).GetFunctionPointer();
        return (delegate*<void*>)intPtr.ToPointer();
    }


    internal static void InitAnnotationYes10()
    {
        Module1.annotationYes10 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo10()
    {
        Module1.annotationNo10 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe10()
    {
        Module1.annotationMaybe10 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess10()
    {
        Module1.annotationNoAccess10 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead10()
    {
        Module1.annotationRead10 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite10()
    {
        Module1.annotationWrite10 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite10()
    {
        Module1.annotationReadWrite10 = vc_attributes.AccessType.ReadWrite;
    }


    internal static int ___CxxQueryExceptionSize()
    {
        return 32;
    }


    internal static void InitAnnotationYes11()
    {
        Module1.annotationYes11 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo11()
    {
        Module1.annotationNo11 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe11()
    {
        Module1.annotationMaybe11 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess11()
    {
        Module1.annotationNoAccess11 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead11()
    {
        Module1.annotationRead11 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite11()
    {
        Module1.annotationWrite11 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite11()
    {
        Module1.annotationReadWrite11 = vc_attributes.AccessType.ReadWrite;
    }


    /// <summary>
    /// Only a non-zero _ExpressionError passes the expression, function, file and line to
    /// _invoke_watson; zero returns at once.
    /// </summary>
    internal unsafe static void _invoke_watson_if_error(int _ExpressionError, char* _Expression, char* _Function, char* _File, uint _Line, ulong _Reserved)
    {
        if (_ExpressionError != 0)
        {
            Module1._invoke_watson(_Expression, _Function, _File, _Line, _Reserved);
        }
    }


    internal unsafe static sbyte* GetTypeInfoName(type_info* _this, __type_info_node* __ptype_info_node)
    {
        return Module1.GetTypeInfoNameInternal(_this, __ptype_info_node);
    }


    internal static void InitAnnotationYes12()
    {
        Module1.annotationYes12 = vc_attributes.YesNoMaybe.Yes;
    }


    internal static void InitAnnotationNo12()
    {
        Module1.annotationNo12 = vc_attributes.YesNoMaybe.No;
    }


    internal static void InitAnnotationMaybe12()
    {
        Module1.annotationMaybe12 = vc_attributes.YesNoMaybe.Maybe;
    }


    internal static void InitAnnotationNoAccess12()
    {
        Module1.annotationNoAccess12 = vc_attributes.AccessType.NoAccess;
    }


    internal static void InitAnnotationRead12()
    {
        Module1.annotationRead12 = vc_attributes.AccessType.Read;
    }


    internal static void InitAnnotationWrite12()
    {
        Module1.annotationWrite12 = vc_attributes.AccessType.Write;
    }


    internal static void InitAnnotationReadWrite12()
    {
        Module1.annotationReadWrite12 = vc_attributes.AccessType.ReadWrite;
    }
}
