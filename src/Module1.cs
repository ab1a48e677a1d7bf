/*
 * Starts the Windows Forms front end and provides static helpers that share Module1's static
 * fields. Many Init methods give those fields their starting values: mostly 0 or null, a few 1 or
 * -1, and fixed YesNoMaybe or AccessType values for the annotation fields. Thin wrappers forward
 * to Win32 and C runtime calls. A second group serves an embedded SQLite layer: memory allocation,
 * mutexes, VFS registration, date functions and UTF-8, ANSI or OEM filename conversion. Main runs
 * the form's message loop and, only after it returns, closes the restore database and releases the
 * INI state.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using teldatec;

internal partial class Module1
{
    /// <summary>
    /// Sets one annotation field to a fixed enum value with no conditions. The numbered groups that
    /// follow repeat the same seven assignments for their own fields.
    /// </summary>
    internal static void InitYesAnnotation1()
    {
        yesAnnotation1 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation1()
    {
        noAnnotation1 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation1()
    {
        maybeAnnotation1 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation1()
    {
        noAccessAnnotation1 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation1()
    {
        readAnnotation1 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation1()
    {
        writeAnnotation1 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation1()
    {
        readWriteAnnotation1 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// _atexit_m and atexit both hand the same function pointer to _atexit_m_appdomain and return
    /// its result unchanged, so the two entry points behave identically.
    /// </summary>
    internal static unsafe int _atexit_m(delegate*<void> _Function)
    {
        return Module1._atexit_m_appdomain(_Function);
    }

    internal static unsafe int atexit(delegate*<void> _Function)
    {
        return Module1._atexit_m_appdomain(_Function);
    }

    internal static void InitYesAnnotation2()
    {
        yesAnnotation2 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation2()
    {
        noAnnotation2 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation2()
    {
        maybeAnnotation2 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation2()
    {
        noAccessAnnotation2 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation2()
    {
        readAnnotation2 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation2()
    {
        writeAnnotation2 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation2()
    {
        readWriteAnnotation2 = vc_attributes.AccessType.ReadWrite;
    }

    internal static unsafe sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
    {
        return Module1.NativeStrStr(_Str, _SubStr);
    }

    internal static unsafe char* wcsstr(char* _Str, char* _SubStr)
    {
        return Module1.NativeWcsStr(_Str, _SubStr);
    }

    /// <summary>
    /// Maps to the wide-character DeleteFileW, so lpFileName must be a null-terminated UTF-16 path.
    /// </summary>
    internal static unsafe int DeleteFile(char* lpFileName)
    {
        return Module1.DeleteFileW(lpFileName);
    }

    /// <summary>
    /// Builds an HRESULT from a Win32 error code. Nonzero codes keep their low 16 bits, gain
    /// facility 7 (458752 is 7 shifted left by 16) and gain the failure bit 2147483648. Example: x
    /// = 5 gives 5 | 0x70000 | 0x80000000 = 0x80070005, which is returned as a negative int.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint hresult;
        // The signed cast sends 0, and any value whose high bit is already set, straight through
        // without conversion.
        if ((int)x <= 0)
        {
            hresult = x;
        }
        else
        {
            hresult = (x & 65535u) | 458752u | 2147483648u;
        }
        return (int)hresult;
    }

    /// <summary>
    /// Routes to SendMessageW, the Unicode variant, so any string that lParam points to is read as
    /// UTF-16.
    /// </summary>
    internal static unsafe long SendMessage(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
    {
        return Module1.SendMessageW(hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// Start values for UI and engine flags. Most start at 0. Among those below, expertmode,
    /// nnw_initializing, ignore_experimental, both refresh flags and nRegServers start at 1.
    /// </summary>
    internal static void InitManualTick()
    {
        manual_tick = 0;
    }

    internal static void InitExperimentalLoading()
    {
        experimental_loading = 0;
    }

    internal static void InitShownBefore()
    {
        shownbefore = 0;
    }

    internal static void InitTreeViewFoldersLoading()
    {
        treeViewFolders_loading = 0;
    }

    internal static void InitExpertMode()
    {
        expertmode = 1;
    }

    internal static void InitVssPlugins()
    {
        vssplugins = 0;
    }

    internal static void InitVssNode()
    {
        vssnode = 0;
    }

    internal static void InitPluginsLoaded()
    {
        plugins_loaded = 0;
    }

    internal static void InitVssDetails()
    {
        vssdetails = 0;
    }

    internal static void InitExpertUnchecked()
    {
        expertunchecked = 0;
    }

    internal static unsafe void InitPluginsDb()
    {
        pluginsdb = null;
    }

    /// <summary>
    /// newEKey, saveNeeded and newPass start at -1 rather than 0, so their start value differs from
    /// both 0 and 1.
    /// </summary>
    internal static void InitNewEKey()
    {
        newEKey = -1;
    }

    internal static void InitSaveNeeded()
    {
        saveNeeded = -1;
    }

    internal static void InitNewPass()
    {
        newPass = -1;
    }

    internal static void InitEngineRunning()
    {
        engine_running = 0;
    }

    internal static void InitInstallMode()
    {
        installMode = 0;
    }

    internal static void InitNoSelections()
    {
        noselections = 0;
    }

    internal static void InitDoNotRemoveSelection()
    {
        do_not_remove_selection = 0;
    }

    internal static void InitNnwInitializing()
    {
        nnw_initializing = 1;
    }

    internal static void InitShareUserOk()
    {
        shareuser_ok = 0;
    }

    internal static void InitChangingSchedule()
    {
        changing_schedule = 0;
    }

    internal static void InitListViewFilesSorted()
    {
        listViewFiles_sorted = 0;
    }

    internal static void InitCheckBoxSS()
    {
        checkBoxSS = 0;
    }

    internal static void InitCheckBoxEx()
    {
        checkBoxEx = 0;
    }

    internal static void InitCheckBoxSql()
    {
        checkBoxSql = 0;
    }

    internal static void InitSqlRegex()
    {
        sql_regex = 0;
    }

    internal static void InitSystemStateRegex()
    {
        systemstate_regex = 0;
    }

    internal static void InitIgnoreExperimental()
    {
        ignore_experimental = 1;
    }

    internal static void InitCounterValue()
    {
        counterValue = 0ul;
    }

    internal static unsafe void InitHandleValue()
    {
        handleValue = null;
    }

    internal static void InitLoadingDialog()
    {
        loading_dialog = 0;
    }

    internal static void InitSqlNeedsToBeRefreshed()
    {
        // Both refresh flags start at 1, unlike the neighbouring flags, which start at 0.
        sql_needs_to_be_refreshed = 1;
    }

    internal static void InitNetworkNeedsToBeRefreshed()
    {
        network_needs_to_be_refreshed = 1;
    }

    internal static void InitFilesSelected()
    {
        files_selected = 0;
    }

    internal static void InitRegServerCount()
    {
        nRegServers = 1;
    }

    /// <summary>
    /// STAThread puts the UI thread in a single-threaded apartment, which Windows Forms needs for
    /// COM-based features such as the clipboard and drag and drop.
    /// </summary>
    [System.STAThread]
    internal static int Main(string[] args)
    {
        // Visual styles and the text rendering default must be set before any form exists, which
        // is why both calls precede new Form1().
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Form1 mainForm = new Form1();
        // Blocks until the main form closes, so the cleanup below runs only once the message loop
        // has ended.
        Application.Run(mainForm);
        // The restore database is closed before the INI state is released. unloadRestoreDB does
        // nothing if the database was never opened.
        Module1.unloadRestoreDB();
        Module1.releaseINI();
        return 0;
    }

    /// <summary>
    /// Treats the WidePathBuffer as a char array of 32767 characters. wcscpy_s returns a nonzero
    /// error instead of overrunning when the source plus its terminator does not fit.
    /// </summary>
    internal static unsafe int CopyWidePath(WidePathBuffer* _Dest, char* _Source)
    {
        return Module1.wcscpy_s((char*)_Dest, 32767ul, _Source);
    }

    internal static void InitYesAnnotation3()
    {
        yesAnnotation3 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation3()
    {
        noAnnotation3 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation3()
    {
        maybeAnnotation3 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation3()
    {
        noAccessAnnotation3 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation3()
    {
        readAnnotation3 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation3()
    {
        writeAnnotation3 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation3()
    {
        readWriteAnnotation3 = vc_attributes.AccessType.ReadWrite;
    }

    internal static unsafe int SetCurrentDirectory(char* lpPathName)
    {
        return Module1.SetCurrentDirectoryW(lpPathName);
    }

    /// <summary>
    /// Forwards to GetCurrentDirectoryW. nBufferLength counts wide characters, and if the buffer is
    /// too small the return value is the required size rather than the copied length.
    /// </summary>
    internal static unsafe uint GetCurrentDirectory(uint nBufferLength, char* lpBuffer)
    {
        return Module1.GetCurrentDirectoryW(nBufferLength, lpBuffer);
    }

    internal static void InitYesAnnotation4()
    {
        yesAnnotation4 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation4()
    {
        noAnnotation4 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation4()
    {
        maybeAnnotation4 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation4()
    {
        noAccessAnnotation4 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation4()
    {
        readAnnotation4 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation4()
    {
        writeAnnotation4 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation4()
    {
        readWriteAnnotation4 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// encryptFile and decryptFile share LocalEncryptFile and differ only in its second argument: 1
    /// here and 0 in decryptFile. Both pass the two SHA-1 digest buffers through untouched.
    /// </summary>
    internal static unsafe int encryptFile(initstruct* ini, char* iFName, char* oFName, byte* src_sha1sum, byte* dst_sha1sum)
    {
        return Module1.LocalEncryptFile(ini, 1, iFName, oFName, src_sha1sum, dst_sha1sum);
    }

    internal static unsafe int decryptFile(initstruct* ini, char* iFName, char* oFName, byte* src_sha1sum, byte* dst_sha1sum)
    {
        return Module1.LocalEncryptFile(ini, 0, iFName, oFName, src_sha1sum, dst_sha1sum);
    }

    internal static void InitYesAnnotation5()
    {
        yesAnnotation5 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation5()
    {
        noAnnotation5 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation5()
    {
        maybeAnnotation5 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation5()
    {
        noAccessAnnotation5 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation5()
    {
        readAnnotation5 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation5()
    {
        writeAnnotation5 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation5()
    {
        readWriteAnnotation5 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitSkipSymlinks()
    {
        skip_symlinks = 1;
    }

    /// <summary>
    /// Runs the regex over the whole of instr, taking the length from wcslen, and reduces the
    /// engine's code to a flag. Code 0 becomes 1, while code 1 and every other code become 0, so
    /// the caller cannot tell those cases apart.
    /// </summary>
    internal static unsafe int trex_match(TRex* re, char* instr)
    {
        int result;
        int code = Module1.re_wexec(re, instr, Module1.wcslen(instr), 0L, 0ul, 0L, 0);
        if (code == 0)
        {
            result = 1;
        }
        else
        {
            if (code == 1)
            {
                result = 0;
            }
            else
            {
                result = 0;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns 1 for every exception without looking at the code, the pointers or the strings. 1 is
    /// EXCEPTION_EXECUTE_HANDLER, so a handler guarded by this filter always runs.
    /// </summary>
    internal static unsafe int scanExceptionFilter(uint code, _EXCEPTION_POINTERS* ep, char* a, char* b)
    {
        return 1;
    }

    internal static void InitYesAnnotation6()
    {
        yesAnnotation6 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation6()
    {
        noAnnotation6 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation6()
    {
        maybeAnnotation6 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation6()
    {
        noAccessAnnotation6 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation6()
    {
        readAnnotation6 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation6()
    {
        writeAnnotation6 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation6()
    {
        readWriteAnnotation6 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitYesAnnotation7()
    {
        yesAnnotation7 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation7()
    {
        noAnnotation7 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation7()
    {
        maybeAnnotation7 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation7()
    {
        noAccessAnnotation7 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation7()
    {
        readAnnotation7 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation7()
    {
        writeAnnotation7 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation7()
    {
        readWriteAnnotation7 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitYesAnnotation8()
    {
        yesAnnotation8 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation8()
    {
        noAnnotation8 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation8()
    {
        maybeAnnotation8 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation8()
    {
        noAccessAnnotation8 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation8()
    {
        readAnnotation8 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation8()
    {
        writeAnnotation8 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation8()
    {
        readWriteAnnotation8 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// Goes through DispatchMessageW, so the message reaches the window procedure through the
    /// Unicode path.
    /// </summary>
    internal static unsafe long DispatchMessage(tagMSG* lpMsg)
    {
        return Module1.DispatchMessageW(lpMsg);
    }

    /// <summary>
    /// The child-process and standard-input handles start as null.
    /// </summary>
    internal static unsafe void InitChildProcessHandle()
    {
        hChildProcess = null;
    }

    internal static unsafe void InitStdInHandle()
    {
        hStdIn = null;
    }

    internal static void InitYesAnnotation9()
    {
        yesAnnotation9 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation9()
    {
        noAnnotation9 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation9()
    {
        maybeAnnotation9 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation9()
    {
        noAccessAnnotation9 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation9()
    {
        readAnnotation9 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation9()
    {
        writeAnnotation9 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation9()
    {
        readWriteAnnotation9 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// Does nothing for null, so callers may free without checking first. The pointer must come
    /// from localalloc or another GlobalAlloc call, because GlobalFree releases it.
    /// </summary>
    internal static unsafe void localfree(void* ptr)
    {
        if (ptr != null)
        {
            Module1.GlobalFree(ptr);
        }
    }

    /// <summary>
    /// Allocates len bytes with GlobalAlloc flag 64, which is GMEM_ZEROINIT on fixed memory: the
    /// block starts zeroed and the returned handle works as a pointer. On failure it logs through
    /// wWriteLog(1, 16) and returns null, so every caller must check the result and later release
    /// it with localfree.
    /// </summary>
    internal static unsafe sbyte* localalloc(ulong len)
    {
        sbyte* result;
        sbyte* block = (sbyte*)Module1.GlobalAlloc(64u, len);
        if (block != null)
        {
            result = block;
        }
        else
        {
            Module1.wWriteLog(1, 16);
            result = null;
        }
        return result;
    }

    internal static void InitYesAnnotation10()
    {
        yesAnnotation10 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation10()
    {
        noAnnotation10 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation10()
    {
        maybeAnnotation10 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation10()
    {
        noAccessAnnotation10 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation10()
    {
        readAnnotation10 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation10()
    {
        writeAnnotation10 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation10()
    {
        readWriteAnnotation10 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitYesAnnotation11()
    {
        yesAnnotation11 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation11()
    {
        noAnnotation11 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation11()
    {
        maybeAnnotation11 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation11()
    {
        noAccessAnnotation11 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation11()
    {
        readAnnotation11 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation11()
    {
        writeAnnotation11 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation11()
    {
        readWriteAnnotation11 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitYesAnnotation12()
    {
        yesAnnotation12 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation12()
    {
        noAnnotation12 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation12()
    {
        maybeAnnotation12 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation12()
    {
        noAccessAnnotation12 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation12()
    {
        readAnnotation12 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation12()
    {
        writeAnnotation12 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation12()
    {
        readWriteAnnotation12 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitYesAnnotation13()
    {
        yesAnnotation13 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation13()
    {
        noAnnotation13 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation13()
    {
        maybeAnnotation13 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation13()
    {
        noAccessAnnotation13 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation13()
    {
        readAnnotation13 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation13()
    {
        writeAnnotation13 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation13()
    {
        readWriteAnnotation13 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitYesAnnotation14()
    {
        yesAnnotation14 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation14()
    {
        noAnnotation14 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation14()
    {
        maybeAnnotation14 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation14()
    {
        noAccessAnnotation14 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation14()
    {
        readAnnotation14 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation14()
    {
        writeAnnotation14 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation14()
    {
        readWriteAnnotation14 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitYesAnnotation15()
    {
        yesAnnotation15 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation15()
    {
        noAnnotation15 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation15()
    {
        maybeAnnotation15 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation15()
    {
        noAccessAnnotation15 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation15()
    {
        readAnnotation15 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation15()
    {
        writeAnnotation15 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation15()
    {
        readWriteAnnotation15 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitYesAnnotation16()
    {
        yesAnnotation16 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation16()
    {
        noAnnotation16 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation16()
    {
        maybeAnnotation16 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation16()
    {
        noAccessAnnotation16 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation16()
    {
        readAnnotation16 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation16()
    {
        writeAnnotation16 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation16()
    {
        readWriteAnnotation16 = vc_attributes.AccessType.ReadWrite;
    }

    internal static unsafe void OptimizeSubre(trvars* v, subre* t)
    {
    }

    internal static unsafe void DumpRegex(TRex* re, _iobuf* f)
    {
    }

    /// <summary>
    /// Marshaled as an unsigned 16-bit value, so native callers receive one UTF-16 code unit.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U2)]
    internal static char NewlineChar()
    {
        return '\n';
    }

    internal static unsafe void DumpNfa(nfa* nfa, _iobuf* f)
    {
    }

    internal static unsafe void DumpCnfa(cnfa* cnfa, _iobuf* f)
    {
    }

    /// <summary>
    /// cv is released with the C runtime free, so it must have come from malloc or a compatible
    /// allocator.
    /// </summary>
    internal static unsafe void FreeCharVector(cvec* cv)
    {
        Module1.free(cv);
    }

    /// <summary>
    /// Uses a strict comparison, so equal values give 0. Example: IsBefore(2, 3) is 1, while
    /// IsBefore(3, 3) and IsBefore(4, 3) are 0.
    /// </summary>
    internal static int IsBefore(int x, int y)
    {
        int result;
        if (x < y)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Builds a character vector of case variants of pc. Capacity is 3 when titleCase differs from
    /// upper, and titleCase then goes in first; otherwise capacity is 2. The lowercase form is
    /// always added, and upper is added only when it differs from lower. A caseless character such
    /// as '5' yields one entry, and 'a' yields 'a' then 'A'.
    /// </summary>
    internal static unsafe cvec* AllCases(trvars* v, int pc)
    {
        cvec* result;
        char c = (char)pc;
        char lower = (char)Module1.towlower(c);
        char upper = (char)Module1.towupper(c);
        char titleCase = (char)Module1.towupper(c);
        if (titleCase != upper)
        {
            result = Module1.GetCharVector(v, 3, 0);
            Module1.AddChar(result, titleCase);
        }
        else
        {
            result = Module1.GetCharVector(v, 2, 0);
        }
        Module1.AddChar(result, lower);
        if (lower != upper)
        {
            Module1.AddChar(result, upper);
        }
        return result;
    }

    /// <summary>
    /// len counts UTF-16 characters; doubling it gives the byte count that memcmp expects. Example:
    /// len 3 compares 6 bytes. The sign comes from raw byte comparison.
    /// </summary>
    internal static unsafe int CompareChars(char* x, char* y, ulong len)
    {
        return Module1.memcmp(x, y, len * 2ul);
    }

    internal static void InitYesAnnotation17()
    {
        yesAnnotation17 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation17()
    {
        noAnnotation17 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation17()
    {
        maybeAnnotation17 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation17()
    {
        noAccessAnnotation17 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation17()
    {
        readAnnotation17 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation17()
    {
        writeAnnotation17 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation17()
    {
        readWriteAnnotation17 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// activeSetting starts from defaultSetting.
    /// </summary>
    internal static void InitActiveSetting()
    {
        activeSetting = defaultSetting;
    }

    internal static void InitYesAnnotation18()
    {
        yesAnnotation18 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation18()
    {
        noAnnotation18 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation18()
    {
        maybeAnnotation18 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation18()
    {
        noAccessAnnotation18 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation18()
    {
        readAnnotation18 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation18()
    {
        writeAnnotation18 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation18()
    {
        readWriteAnnotation18 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitYesAnnotation19()
    {
        yesAnnotation19 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation19()
    {
        noAnnotation19 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation19()
    {
        maybeAnnotation19 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation19()
    {
        noAccessAnnotation19 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation19()
    {
        readAnnotation19 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation19()
    {
        writeAnnotation19 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation19()
    {
        readWriteAnnotation19 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitYesAnnotation20()
    {
        yesAnnotation20 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation20()
    {
        noAnnotation20 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation20()
    {
        maybeAnnotation20 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation20()
    {
        noAccessAnnotation20 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation20()
    {
        readAnnotation20 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation20()
    {
        writeAnnotation20 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation20()
    {
        readWriteAnnotation20 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// Wraps _time64, which returns the current time and also stores it through _Time when that
    /// pointer is not null.
    /// </summary>
    internal static unsafe long Time64(long* _Time)
    {
        return Module1._time64(_Time);
    }

    internal static void InitYesAnnotation21()
    {
        yesAnnotation21 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation21()
    {
        noAnnotation21 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation21()
    {
        maybeAnnotation21 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation21()
    {
        noAccessAnnotation21 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation21()
    {
        readAnnotation21 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation21()
    {
        writeAnnotation21 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation21()
    {
        readWriteAnnotation21 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// Null marks the restore database as not open, which is the state unloadRestoreDB tests.
    /// </summary>
    internal static unsafe void InitRestoreDb()
    {
        Module1.restoredb = null;
    }

    /// <summary>
    /// Closes the handle only when one is open and clears it afterwards, so a second call finds
    /// null and does nothing.
    /// </summary>
    internal static unsafe void unloadRestoreDB()
    {
        if (Module1.restoredb != null)
        {
            Module1.sqlite3_close(Module1.restoredb);
            Module1.restoredb = null;
        }
    }

    internal static void InitYesAnnotation22()
    {
        yesAnnotation22 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation22()
    {
        noAnnotation22 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation22()
    {
        maybeAnnotation22 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation22()
    {
        noAccessAnnotation22 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation22()
    {
        readAnnotation22 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation22()
    {
        writeAnnotation22 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation22()
    {
        readWriteAnnotation22 = vc_attributes.AccessType.ReadWrite;
    }

    internal static unsafe void InitSelections()
    {
        Module1.selections = null;
    }

    /// <summary>
    /// The pointer is reset to null even when it was already null, so repeated calls are harmless
    /// and never free the same block twice.
    /// </summary>
    internal static unsafe void releaseTextSelections()
    {
        if (Module1.selections != null)
        {
            Module1.localfree(Module1.selections);
        }
        Module1.selections = null;
    }

    internal static void InitYesAnnotation23()
    {
        yesAnnotation23 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation23()
    {
        noAnnotation23 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation23()
    {
        maybeAnnotation23 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation23()
    {
        noAccessAnnotation23 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation23()
    {
        readAnnotation23 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation23()
    {
        writeAnnotation23 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation23()
    {
        readWriteAnnotation23 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// Forwards to FormatMessageW. nSize and the returned length count wide characters, not bytes.
    /// </summary>
    internal static unsafe uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, System.ArgIterator* Arguments)
    {
        return Module1.FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
    }

    internal static void InitYesAnnotation24()
    {
        yesAnnotation24 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation24()
    {
        noAnnotation24 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation24()
    {
        maybeAnnotation24 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation24()
    {
        noAccessAnnotation24 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation24()
    {
        readAnnotation24 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation24()
    {
        writeAnnotation24 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation24()
    {
        readWriteAnnotation24 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitYesAnnotation25()
    {
        yesAnnotation25 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitNoAnnotation25()
    {
        noAnnotation25 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitMaybeAnnotation25()
    {
        maybeAnnotation25 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitNoAccessAnnotation25()
    {
        noAccessAnnotation25 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitReadAnnotation25()
    {
        readAnnotation25 = vc_attributes.AccessType.Read;
    }

    internal static void InitWriteAnnotation25()
    {
        writeAnnotation25 = vc_attributes.AccessType.Write;
    }

    internal static void InitReadWriteAnnotation25()
    {
        readWriteAnnotation25 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// memoryConfig and the method tables below start from their default counterparts.
    /// </summary>
    internal static void InitMemoryConfig()
    {
        Module1.memoryConfig = Module1.defaultMemoryConfig;
    }

    /// <summary>
    /// A null sqlite3_temp_directory leaves the choice of temporary directory to SQLite.
    /// </summary>
    internal static unsafe void InitTempDirectory()
    {
        Module1.sqlite3_temp_directory = null;
    }

    internal static void InitCoreEnabled()
    {
        Module1.coreEnabled = 1;
    }

    /// <summary>
    /// 1073741824 is 0x40000000, SQLite's pending-byte offset in database files. Its file locking
    /// uses the bytes at that position.
    /// </summary>
    internal static void InitPendingByteOffset()
    {
        Module1.pendingByteOffset = 1073741824;
    }

    /// <summary>
    /// Returns the errno-style code from _localtime64_s, which is 0 on success, and fills _Tm from
    /// *_Time.
    /// </summary>
    internal static unsafe int LocalTime64(tm* _Tm, long* _Time)
    {
        return Module1._localtime64_s(_Tm, _Time);
    }

    /// <summary>
    /// Fills the date parts of p first and the time parts second.
    /// </summary>
    internal static unsafe void ComputeDateAndTime(DateTime* p)
    {
        Module1.ComputeDate(p);
        Module1.ComputeTime(p);
    }

    /// <summary>
    /// Ignores its arguments and calls TimeFunc with zero arguments and a null array.
    /// CurrentDateFunc and CurrentTimestampFunc do the same with DateFunc and DateTimeFunc.
    /// </summary>
    internal static unsafe void CurrentTimeFunc(sqlite3_context* context, int NotUsed, Mem** NotUsed2)
    {
        Module1.TimeFunc(context, 0, null);
    }

    internal static unsafe void CurrentDateFunc(sqlite3_context* context, int NotUsed, Mem** NotUsed2)
    {
        Module1.DateFunc(context, 0, null);
    }

    internal static unsafe void CurrentTimestampFunc(sqlite3_context* context, int NotUsed, Mem** NotUsed2)
    {
        Module1.DateTimeFunc(context, 0, null);
    }

    /// <summary>
    /// The close result is saved before freeing, so a close failure still reaches the caller. pFile
    /// is freed either way and must not be used afterwards.
    /// </summary>
    internal static unsafe int CloseAndFreeFile(sqlite3_file* pFile)
    {
        int result = Module1.CloseFile(pFile);
        Module1.sqlite3_free(pFile);
        return result;
    }

    /// <summary>
    /// A null vfsList means no VFS is registered.
    /// </summary>
    internal static unsafe void InitVfsList()
    {
        Module1.vfsList = null;
    }

    /// <summary>
    /// Holds the mutex from MutexAlloc(2) around UnlinkVfs so the list is not changed concurrently.
    /// It returns 0 regardless of what UnlinkVfs found.
    /// </summary>
    internal static unsafe int sqlite3_vfs_unregister(sqlite3_vfs* pVfs)
    {
        sqlite3_mutex* mutex = Module1.MutexAlloc(2);
        Module1.sqlite3_mutex_enter(mutex);
        Module1.UnlinkVfs(pVfs);
        Module1.sqlite3_mutex_leave(mutex);
        return 0;
    }

    /// <summary>
    /// Rounds up to a multiple of 8 by adding 7 and clearing the low three bits. Examples: 13 gives
    /// 20 &amp; -8 = 16, 16 gives 23 &amp; -8 = 16, and 0 stays 0.
    /// </summary>
    internal static int RoundUp8(int n)
    {
        return (n + 7) & -8;
    }

    /// <summary>
    /// Reports success (0) for a hook that needs no setup; NoopShutdown is its counterpart with
    /// nothing to undo.
    /// </summary>
    internal static unsafe int NoopInit(void* NotUsed)
    {
        return 0;
    }

    internal static unsafe void NoopShutdown(void* NotUsed)
    {
    }

    internal static void InitMutexState()
    {
        Module1.mutexState = 0;
    }

    internal static void InitMutexLock()
    {
        Module1.mutexLock = 0;
    }

    /// <summary>
    /// The cast treats the start of p as a critical section. It is deleted before the memory goes
    /// back to sqlite3_free, because p cannot be touched after the free.
    /// </summary>
    internal static unsafe void MutexFree(sqlite3_mutex* p)
    {
        Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*)p);
        Module1.sqlite3_free(p);
    }

    /// <summary>
    /// Always returns 5, SQLite's SQLITE_BUSY code, so a try-enter through this function never
    /// acquires the mutex.
    /// </summary>
    internal static unsafe int MutexTry(sqlite3_mutex* p)
    {
        return 5;
    }

    /// <summary>
    /// Serves as the memory-alarm callback: when the alarm fires, it asks sqlite3_release_memory to
    /// free allocSize bytes and ignores its other two arguments.
    /// </summary>
    internal static unsafe void SoftHeapLimitEnforcer(void* NotUsed, long NotUsed2, int allocSize)
    {
        Module1.sqlite3_release_memory(allocSize);
    }

    /// <summary>
    /// A negative n is clamped to a limit of 0. A positive limit installs SoftHeapLimitEnforcer
    /// with that threshold, while 0 clears the alarm. Usage is then compared with n and any excess
    /// is released. Example: n = 1000 with 1500 bytes in use asks for 500 bytes back.
    /// </summary>
    internal static unsafe void sqlite3_soft_heap_limit(int n)
    {
        ulong limit;
        if (n < 0)
        {
            limit = 0ul;
        }
        else
        {
            limit = (ulong)n;
        }
        // Initialization runs before the alarm is changed, so the memory subsystem exists when
        // SetMemoryAlarm is called.
        Module1.sqlite3_initialize();
        if (limit > 0ul)
        {
            Module1.SetMemoryAlarm((delegate*<void*, long, int, void>)(&Module1.SoftHeapLimitEnforcer), null, (long)limit);
        }
        else
        {
            Module1.SetMemoryAlarm(null, null, 0L);
        }
        int excess = (int)(Module1.sqlite3_memory_used() - n);
        if (excess > 0)
        {
            Module1.sqlite3_release_memory(excess);
        }
    }

    internal static int sqlite3_release_memory(int n)
    {
        return 0;
    }

    internal static unsafe int sqlite3_memory_alarm(delegate*<void*, long, int, void> xCallback, void* pArg, long iThreshold)
    {
        return Module1.SetMemoryAlarm(xCallback, pArg, iThreshold);
    }

    /// <summary>
    /// Returns null when sqlite3_initialize reports a nonzero code, so a null result covers both
    /// failed initialization and failed allocation.
    /// </summary>
    internal static unsafe void* sqlite3_malloc(int n)
    {
        void* result;
        if (Module1.sqlite3_initialize() != 0)
        {
            result = null;
        }
        else
        {
            result = Module1.MallocInternal(n);
        }
        return result;
    }

    /// <summary>
    /// On initialization failure pOld is returned to nobody and left untouched; otherwise
    /// ReallocInternal decides what happens to it.
    /// </summary>
    internal static unsafe void* sqlite3_realloc(void* pOld, int n)
    {
        void* result;
        if (Module1.sqlite3_initialize() != 0)
        {
            result = null;
        }
        else
        {
            result = Module1.ReallocInternal(pOld, n);
        }
        return result;
    }

    /// <summary>
    /// Zeroes exactly n bytes, and only when the allocation succeeded, so a null result is passed
    /// on untouched.
    /// </summary>
    internal static unsafe void* MallocZero(int n)
    {
        void* result = Module1.MallocInternal(n);
        if (result != null)
        {
            Module1.memset(result, 0, (ulong)n);
        }
        return result;
    }

    internal static unsafe void* DbMallocZero(sqlite3* db, int n)
    {
        void* result = Module1.DbMallocRaw(db, n);
        if (result != null)
        {
            Module1.memset(result, 0, (ulong)n);
        }
        return result;
    }

    /// <summary>
    /// If the resize fails, the old block p is freed as well. Callers must treat p as gone and use
    /// only the returned pointer.
    /// </summary>
    internal static unsafe void* DbReallocOrFree(sqlite3* db, void* p, int n)
    {
        void* result = Module1.DbRealloc(db, p, n);
        if (result == null)
        {
            Module1.DbFree(db, p);
        }
        return result;
    }

    /// <summary>
    /// Null input gives null output. Otherwise it allocates the length plus one byte so the
    /// terminator is copied too; for example, "abc" takes 4 bytes. If the allocation fails, null is
    /// returned.
    /// </summary>
    internal static unsafe sbyte* DbStrDup(sqlite3* db, sbyte* z)
    {
        sbyte* result;
        ulong size;
        sbyte* text;
        if (z == null)
        {
            result = null;
        }
        else
        {
            size = (ulong)(Module1.StringLength(z) + 1);
            text = (sbyte*)Module1.DbMallocRaw(db, (int)size);
            if (text != null)
            {
                Module1.memcpy(text, z, size);
            }
            result = text;
        }
        return result;
    }

    internal static void InitPrimaryMethods()
    {
        Module1.primaryMethods = Module1.defaultPrimaryMethods;
    }

    internal static void InitSecondaryMethods()
    {
        Module1.secondaryMethods = Module1.defaultSecondaryMethods;
    }

    /// <summary>
    /// Yields the next decimal digit of *val and advances it. The integer part becomes the digit,
    /// and the fraction times 10 is left in *val for the next call. *cnt grows on every call, and
    /// once it was already 16 only '0' (48) comes back. Example: 3.25 gives '3' and leaves 2.5; the
    /// next call gives '2' and leaves 5.0.
    /// </summary>
    internal static unsafe sbyte GetDigit(double* val, int* cnt)
    {
        int count = *cnt;
        *cnt = *cnt + 1;
        int digit;
        sbyte result;
        if (count >= 16)
        {
            result = 48;
        }
        else
        {
            digit = (int)(*val);
            double whole = digit;
            digit = digit + 48;
            *val = (*val - whole) * 10d;
            result = (sbyte)digit;
        }
        return result;
    }

    /// <summary>
    /// Under IEEE 754 only NaN is unequal to itself, so comparing x with its copy gives 1 for NaN
    /// and 0 for every other value, infinities included.
    /// </summary>
    internal static int IsNaN(double x)
    {
        int nan;
        double copy = x;
        if (x != copy)
        {
            nan = 1;
        }
        else
        {
            nan = 0;
        }
        return nan;
    }

    /// <summary>
    /// Counts the 7-bit groups a value needs, capped at 9. Example: 300 shifts to 2 and then to 0,
    /// giving 2. 0 still gives 1 because the do loop runs once.
    /// </summary>
    internal static int VarintLength(ulong v)
    {
        int length = 0;
        do
        {
            length++;
            v >>= 7;
        } while (v != 0 && length < 9);
        return length;
    }

    /// <summary>
    /// Converts an ASCII hex digit to its value without branching. Bit 6 is set for letters, which
    /// adds 9 before masking. Examples: '7' (55) gives 7, 'a' (97) gives 106 &amp; 15 = 10, and 'F'
    /// (70) gives 79 &amp; 15 = 15.
    /// </summary>
    internal static byte HexToInt(int h)
    {
        h += (h >> 6 & 1) * 9;
        return (byte)(h & 15);
    }

    /// <summary>
    /// platformType starts at 0.
    /// </summary>
    internal static void InitPlatformType()
    {
        Module1.platformType = 0;
    }

    /// <summary>
    /// Converts from code page 65001 (UTF-8) in two passes. With a null buffer and length -1, the
    /// first call returns the needed character count including the terminator, and the second fills
    /// the buffer. Returns null on allocation or conversion failure; the caller owns the result and
    /// frees it with free.
    /// </summary>
    internal static unsafe char* Utf8ToUnicode(sbyte* zFilename)
    {
        char* result;
        int chars = Module1.MultiByteToWideChar(65001u, 0u, zFilename, -1, null, 0);
        char* ptr = (char*)Module1.malloc((ulong)chars * 2ul);
        if (ptr == null)
        {
            result = null;
        }
        else
        {
            chars = Module1.MultiByteToWideChar(65001u, 0u, zFilename, -1, ptr, chars);
            if (chars == 0)
            {
                Module1.free(ptr);
                ptr = null;
            }
            result = ptr;
        }
        return result;
    }

    /// <summary>
    /// Same two-pass pattern in reverse: the first WideCharToMultiByte call sizes the UTF-8 byte
    /// buffer, the second fills it, and the caller frees the result with free.
    /// </summary>
    internal static unsafe sbyte* UnicodeToUtf8(char* zWideFilename)
    {
        sbyte* result;
        int bytes = Module1.WideCharToMultiByte(65001u, 0u, zWideFilename, -1, null, 0, null, null);
        sbyte* ptr = (sbyte*)Module1.malloc((ulong)bytes);
        if (ptr == null)
        {
            result = null;
        }
        else
        {
            bytes = Module1.WideCharToMultiByte(65001u, 0u, zWideFilename, -1, ptr, bytes, null, null);
            if (bytes == 0)
            {
                Module1.free(ptr);
                ptr = null;
            }
            result = ptr;
        }
        return result;
    }

    internal static unsafe char* MbcsToUnicode(sbyte* zFilename)
    {
        char* result;
        int chars;
        // Uses code page 0 (CP_ACP) when the file APIs are in ANSI mode, otherwise 1 (CP_OEMCP),
        // so names convert the same way the file system APIs read them.
        int codePage = Module1.AreFileApisANSI() != 0 ? 0 : 1;
        chars = (int)(Module1.MultiByteToWideChar((uint)codePage, 0u, zFilename, -1, null, 0) * 2L);
        char* ptr = (char*)Module1.malloc((ulong)chars * 2ul);
        if (ptr == null)
        {
            result = null;
        }
        else
        {
            chars = Module1.MultiByteToWideChar((uint)codePage, 0u, zFilename, -1, ptr, chars);
            if (chars == 0)
            {
                Module1.free(ptr);
                ptr = null;
            }
            result = ptr;
        }
        return result;
    }

    /// <summary>
    /// Mirrors MbcsToUnicode: same code-page choice and two-pass sizing, and null on failure. A
    /// non-null result belongs to the caller, who frees it with free.
    /// </summary>
    internal static unsafe sbyte* UnicodeToMbcs(char* zWideFilename)
    {
        sbyte* result;
        int bytes;
        int codePage = Module1.AreFileApisANSI() != 0 ? 0 : 1;
        bytes = Module1.WideCharToMultiByte((uint)codePage, 0u, zWideFilename, -1, null, 0, null, null);
        sbyte* ptr = (sbyte*)Module1.malloc((ulong)bytes);
        if (ptr == null)
        {
            result = null;
        }
        else
        {
            bytes = Module1.WideCharToMultiByte((uint)codePage, 0u, zWideFilename, -1, ptr, bytes, null, null);
            if (bytes == 0)
            {
                Module1.free(ptr);
                ptr = null;
            }
            result = ptr;
        }
        return result;
    }
}
