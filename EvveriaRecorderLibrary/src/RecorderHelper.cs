using System;
using System.Security.Principal;
using MelvoLor;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;

namespace EvveriaRecorderLibrary

{
  public class RecorderHelper
  {
    /// <summary>
    /// Returns the account name of the identity the process runs under, or "---" if GetCurrent
    /// yields null.
    /// </summary>
    public static string GetCurrentWindowsUserName()
    {
      WindowsIdentity windowsExecIdentity = WindowsIdentity.GetCurrent();
      if (windowsExecIdentity != null)
        return windowsExecIdentity.Name;
      return @"---";
    }

    /// <summary>
    /// Moves the file to path plus suffix, numbering before the suffix when that name exists:
    /// "a.log" with ".bak", when "a.log.bak" exists, becomes "a.log_1.bak". Errors are logged, not
    /// thrown.
    /// </summary>
    public static void SuffixFilename(string path, string suffix)
    {
      try
      {
        string newpath = path + suffix;
        int i = 0;
        while (System.IO.File.Exists(newpath))
          newpath = string.Format("{0}_{1}{2}", path, ++i, suffix);
        var info = new System.IO.FileInfo(path);
        info.MoveTo(newpath);
      }
      catch (Exception ex)
      {
        Output.WriteError(string.Format("Error suffixing filename ({0}): {1}", path, ex));
      }
    }

    /// <summary>
    /// Moves the file to its name without the trailing suffix, adding _1, _2 and so on if taken,
    /// and returns the new path; on error it logs and returns path unchanged.
    /// </summary>
    public static string RemoveSuffix(string path, string suffix)
    {
      try
      {
        // Only a trailing suffix is removed; the same text elsewhere in the path stays.
        string basePath = path.EndsWith(suffix) ? path.Substring(0, path.Length - suffix.Length) : path;
        string newpath = basePath;
        int i = 0;
        // When path lacks the suffix, basePath is path itself, which exists, so the file moves to
        // path_1.
        while (System.IO.File.Exists(newpath))
          newpath = string.Format("{0}_{1}", basePath, ++i);
        var info = new System.IO.FileInfo(path);
        info.MoveTo(newpath);
        return newpath;
      }
      catch (Exception ex)
      {
        Output.WriteError(string.Format("Error suffixing filename ({0}): {1}", path, ex));
        return path;
      }
    }
  }
}
