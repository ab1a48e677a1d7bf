using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>
    /// The settings file, beside the program: one key=value line per setting, the key being
    /// the control's name.
    /// </summary>
    internal static string iniPath = Path.ChangeExtension(typeof(Module1).Assembly.Location, ".ini");

    /// <summary>
    /// The settings as last loaded or saved; null until loadINI and after releaseINI.
    /// </summary>
    internal static Dictionary<string, string> ini;

    /// <summary>
    /// Reads the settings file into ini. Returns 0 when there is no file yet.
    /// </summary>
    internal static int loadINI()
    {
        Module1.ini = new Dictionary<string, string>();
        if (!File.Exists(Module1.iniPath))
        {
            return 0;
        }
        foreach (string line in File.ReadAllLines(Module1.iniPath))
        {
            int eq = line.IndexOf('=');
            if (eq > 0)
            {
                // A line break inside a value is kept as \n, a backslash as \\.
                Module1.ini[line.Substring(0, eq)] = Regex.Replace(line.Substring(eq + 1), "\\\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value);
            }
        }
        return 1;
    }

    internal static void writeINI()
    {
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, string> setting in Module1.ini)
        {
            lines.Add(setting.Key + "=" + setting.Value.Replace("\\", "\\\\").Replace("\r", "").Replace("\n", "\\n"));
        }
        File.WriteAllLines(Module1.iniPath, lines.ToArray());
    }

    internal static string iniValue(string key)
    {
        string value;
        if (Module1.ini == null || !Module1.ini.TryGetValue(key, out value))
        {
            return "";
        }
        return value;
    }

    internal static void releaseINI()
    {
        Module1.ini = null;
    }

    internal static void wWriteLog(int level, int msgnum)
    {
        Module1.wWriteLog(level, msgnum, null);
    }

    /// <summary>
    /// Appends a dated line to today's log file in the logs folder of the settings. Without a
    /// logs folder nothing is written.
    /// </summary>
    internal static void wWriteLog(int level, int msgnum, string detail)
    {
        string folder = Module1.iniValue("textLogsFolder");
        if (folder.Length == 0)
        {
            return;
        }
        Directory.CreateDirectory(folder);
        System.DateTime now = System.DateTime.Now;
        string line = now.ToString("yyyy-MM-dd HH:mm:ss") + " level " + level + " message " + msgnum;
        if (detail != null)
        {
            line = line + ": " + detail;
        }
        File.AppendAllText(Path.Combine(folder, "teldatec_" + now.ToString("yyyyMMdd") + ".log"), line + "\n");
    }

    /// <summary>
    /// Runs the saved before-backup command through the system shell and logs its result.
    /// Returns its exit code, -1 when there is no command. With test set, an empty command or
    /// a failure is reported to the user.
    /// </summary>
    internal static int engine_testbefore(int test)
    {
        string command = Module1.iniValue("textBoxCmdBefore").Trim();
        if (command.Length == 0)
        {
            Module1.wWriteLog(1, 30, "no before-backup command");
            if (test != 0)
            {
                MessageBox.Show("No command to run before the backup has been saved.", "Test command(s)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return -1;
        }
        bool windows = System.Environment.OSVersion.Platform == System.PlatformID.Win32NT;
        ProcessStartInfo start = windows ? new ProcessStartInfo("cmd", "/c " + command) : new ProcessStartInfo("/bin/sh", "-c \"" + command.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
        start.UseShellExecute = false;
        int code;
        using (Process process = Process.Start(start))
        {
            process.WaitForExit();
            code = process.ExitCode;
        }
        Module1.wWriteLog(code == 0 ? 3 : 1, 31, command + " returned " + code);
        if (code != 0 && test != 0)
        {
            MessageBox.Show("The command run before the backup returned " + code + ".", "Test command(s) failed.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        return code;
    }

    /// <summary>
    /// Encrypts (encrypt 1) or decrypts (0) a file with AES and the key in ini: the output is
    /// the 16-byte IV and then the CBC ciphertext. The SHA-1 sums of source and destination go
    /// to the two 20-byte buffers. Returns 0, or 1 when a file cannot be read or written or
    /// the data does not decrypt.
    /// </summary>
    internal static unsafe int LocalEncryptFile(initstruct* ini, int encrypt, char* iFName, char* oFName, byte* src_sha1sum, byte* dst_sha1sum)
    {
        string source = new string(iFName);
        string destination = new string(oFName);
        byte[] key = new byte[32];
        for (int i = 0; i < 32; i++)
        {
            key[i] = ini->key[i];
        }
        try
        {
            using (Aes aes = Aes.Create())
            using (FileStream input = File.OpenRead(source))
            using (FileStream output = File.Create(destination))
            {
                aes.Key = key;
                if (encrypt != 0)
                {
                    aes.GenerateIV();
                    output.Write(aes.IV, 0, 16);
                }
                else
                {
                    byte[] iv = new byte[16];
                    if (input.Read(iv, 0, 16) != 16)
                    {
                        return 1;
                    }
                    aes.IV = iv;
                }
                using (ICryptoTransform transform = encrypt != 0 ? aes.CreateEncryptor() : aes.CreateDecryptor())
                using (CryptoStream crypto = new CryptoStream(output, transform, CryptoStreamMode.Write))
                {
                    input.CopyTo(crypto);
                }
            }
            Module1.Sha1Sum(source, src_sha1sum);
            Module1.Sha1Sum(destination, dst_sha1sum);
            return 0;
        }
        catch (System.Exception e) when (e is IOException || e is System.UnauthorizedAccessException || e is CryptographicException)
        {
            return 1;
        }
    }

    private static unsafe void Sha1Sum(string path, byte* sum)
    {
        using (SHA1 sha1 = SHA1.Create())
        using (FileStream file = File.OpenRead(path))
        {
            byte[] hash = sha1.ComputeHash(file);
            for (int i = 0; i < hash.Length; i++)
            {
                sum[i] = hash[i];
            }
        }
    }
}
