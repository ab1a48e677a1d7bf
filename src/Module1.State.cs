using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: InternalsVisibleTo("teldatec.Tests")]

internal partial class Module1
{
    internal static uint waitCursorGuard;
    internal static int waitCursorCount;
    internal static int saveNeeded;
    internal static int newPass;
    internal static int newEKey;
    internal static int installMode;
    internal static int expertmode;
    internal static int treeViewFolders_loading;
    internal static int shareuser_ok;
    internal static unsafe sqlite3* restoredb;
    internal static unsafe sqlite3* pluginsdb;
    internal static unsafe sbyte* selections;
    internal static int activeSetting;
    internal static int defaultSetting;
    internal static int changing_schedule;
    internal static int checkBoxEx;
    internal static int checkBoxSS;
    internal static int checkBoxSql;
    internal static ulong counterValue;
    internal static int do_not_remove_selection;
    internal static int engine_running;
    internal static int experimental_loading;
    internal static int expertunchecked;
    internal static int files_selected;
    internal static unsafe void* hChildProcess;
    internal static unsafe void* hStdIn;
    internal static unsafe void* handleValue;
    internal static int ignore_experimental;
    internal static int listViewFiles_sorted;
    internal static int loading_dialog;
    internal static int manual_tick;
    internal static int nRegServers;
    internal static int network_needs_to_be_refreshed;
    internal static int nnw_initializing;
    internal static int noselections;
    internal static int plugins_loaded;
    internal static int shownbefore;
    internal static int skip_symlinks;
    internal static int sql_needs_to_be_refreshed;
    internal static int sql_regex;
    internal static int systemstate_regex;
    internal static int vssdetails;
    internal static int vssnode;
    internal static int vssplugins;
    internal static int fgn;
    internal static int fhu;
    internal static long fml;
    internal static int fkp;
    internal static long staticText;
    internal static long fji;
    internal static long eyn;
    internal static long fle;
    internal static long fet;

    /// <summary>
    /// The module's load state, kept for the life of the program.
    /// </summary>
    internal static unsafe LanguageSupport* languageSupport;

    /// <summary>
    /// Loads the module as the C++ runtime did: every initializer runs here, once, before any
    /// state of Module1 is read.
    /// </summary>
    unsafe static Module1()
    {
        Module1.languageSupport = Module1.ConstructLanguageSupport((LanguageSupport*)Marshal.AllocHGlobal(sizeof(LanguageSupport)).ToPointer());
        Module1.InitializeModule(Module1.languageSupport);
    }
}

/// <summary>
/// The settings a file is encrypted with: key is the AES-256 key.
/// </summary>
internal unsafe struct initstruct
{
    public fixed byte key[32];
}

/// <summary>
/// The aggregate context of a string-building SQL function: the text's pointer.
/// </summary>
internal struct StrBuffer
{
    public long text;
}

/// <summary>
/// Room for the longest path Windows accepts: 32767 wide characters.
/// </summary>
internal unsafe struct WidePathBuffer
{
    public fixed char path[32767];
}
