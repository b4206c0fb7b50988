/*
 * Writes trace events to an application log beside the executable. Between openPageLog and
 * closeAll, each event also goes to a per-page log. Both logs are TraceSources with one UTF-8
 * appending file listener that stamps each entry with the time. Opening, writing and closing all
 * share one lock, so calls from several threads do not interleave. The application log opens
 * lazily on the first write and reopens after closeAll.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BSFdown
{
  /// <summary>
  /// アプリケーションログ（実行ファイルと同じ場所）とページログ（ページの保存先）
  /// </summary>
  public static class Log
  {
    /// <summary>アプリケーションログ（必要になったときに開く）</summary>
    private static TraceSource applicationLog;
    /// <summary>ページログ（openPageLog から closeAll まで）</summary>
    private static TraceSource pageLog;

    private static bool applicationLogEnabled = true;
    private static bool pageLogEnabled = true;

    private static readonly object lockObject = new object();

    /// <summary>
    /// ログを出力する
    /// </summary>
    /// <param name="type">種別</param>
    /// <param name="id">識別子</param>
    /// <param name="message">メッセージ</param>
    public static void write(TraceEventType type, int id, string message)
    {
      lock (lockObject) {
        if (applicationLogEnabled) {
          if (applicationLog == null) {
            // 設定ファイルと同じく、実行ファイルの「.exe」を「.log」に置き換える
            string path = Regex.Replace(Application.ExecutablePath, @"^(.+)\.[eE][xX][eE]$", "$1.log");
            applicationLog = open(Application.ProductName, path, SourceLevels.All);
          }
          applicationLog.TraceEvent(type, id, message);
        }
        // The page log receives messages whether or not applicationLogEnabled is set. It filters
        // only by the level given to openPageLog.
        if (pageLog != null) {
          pageLog.TraceEvent(type, id, message);
        }
      }
    }

    /// <summary>
    /// エラーログを出力する
    /// </summary>
    /// <param name="line">メッセージ</param>
    public static void writeErrorLog(string line)
    {
      write(TraceEventType.Error, 0, line);
    }

    /// <summary>
    /// ページログを開く（以降の出力はページログにも書かれる）
    /// </summary>
    /// <param name="name">ソース名</param>
    /// <param name="filepath">ログファイルのパス</param>
    /// <param name="level">出力レベル</param>
    public static void openPageLog(string name, string filepath, SourceLevels level)
    {
      lock (lockObject) {
        // Any previous page log is flushed and closed first, so at most one is open. If page
        // logging is disabled, it stays closed.
        close(pageLog);
        pageLog = null;
        if (pageLogEnabled) {
          pageLog = open(name, filepath, level);
        }
      }
    }

    /// <summary>
    /// 開いているログをすべて閉じる
    /// </summary>
    public static void closeAll()
    {
      lock (lockObject) {
        close(applicationLog);
        close(pageLog);
        applicationLog = null;
        pageLog = null;
      }
    }

    public static void setApplicationLogEnabled(bool enabled)
    {
      applicationLogEnabled = enabled;
    }

    public static void setPageLogEnabled(bool enabled)
    {
      pageLogEnabled = enabled;
    }

    private static TraceSource open(string name, string filepath, SourceLevels level)
    {
      TraceSource source = new TraceSource(name, level);
      // Removing the default listener sends output only to the file.
      source.Listeners.Clear();
      TextWriterTraceListener listener = new TextWriterTraceListener(
          new StreamWriter(filepath, true, Encoding.UTF8));
      listener.TraceOutputOptions = TraceOptions.DateTime;
      source.Listeners.Add(listener);
      return source;
    }

    private static void close(TraceSource source)
    {
      if (source != null) {
        source.Flush();
        source.Close();
      }
    }
  }
}
