// Stands in for Raize CodeSite (Raize.CodeSiteLogging.CodeSiteProxy): keeps the last log entries in memory and
// copies them to the trace listeners, instead of sending them to the CodeSite dispatcher.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Raize.CodeSiteLogging
{
    public static class CodeSiteProxy
    {
        private const int MaxEntries = 1000;
        private static readonly Queue<string> entries = new Queue<string>();

        static CodeSiteProxy()
        {
            Enabled = true;
        }

        /// <summary>While false, nothing is logged.</summary>
        public static bool Enabled { get; set; }

        /// <summary>The last entries logged, oldest first.</summary>
        public static string[] Entries
        {
            get
            {
                lock (entries)
                    return entries.ToArray();
            }
        }

        private static void Log(string kind, string text)
        {
            if (!Enabled)
                return;
            var entry = kind + ": " + text;
            lock (entries)
            {
                entries.Enqueue(entry);
                while (entries.Count > MaxEntries)
                    entries.Dequeue();
            }
            Trace.WriteLine(entry, "CodeSite");
        }

        public static void Send(string msg, object value)
        {
            var bytes = value as byte[];
            Log("Msg", msg + " = " + (bytes != null ? BitConverter.ToString(bytes) : Convert.ToString(value)));
        }

        public static void SendMsg(string msg)
        {
            Log("Msg", msg);
        }

        public static void SendFmtMsg(string format, params object[] args)
        {
            Log("Msg", args.Length == 0 ? format : string.Format(format, args));
        }

        public static void SendError(string format, params object[] args)
        {
            Log("Error", args.Length == 0 ? format : string.Format(format, args));
        }

        public static void SendException(Exception ex)
        {
            Log("Exception", ex.ToString());
        }

        public static void SendException(string msg, Exception ex)
        {
            Log("Exception", msg + ": " + ex);
        }

        /// <summary>Logs the message only when the condition fails.</summary>
        public static void Assert(bool condition, string msg)
        {
            if (!condition)
                Log("Assert", msg);
        }

        /// <summary>Logs the whole stream as hex, 16 bytes a line.</summary>
        public static void SendStreamAsHex(string msg, Stream stream)
        {
            var position = stream.CanSeek ? stream.Position : 0;
            if (stream.CanSeek)
                stream.Position = 0;
            var bytes = new MemoryStream();
            stream.CopyTo(bytes);
            if (stream.CanSeek)
                stream.Position = position;
            var text = new StringBuilder(msg);
            var data = bytes.ToArray();
            for (var offset = 0; offset < data.Length; offset += 16)
                text.AppendLine().AppendFormat("{0:X8}  {1}", offset, BitConverter.ToString(data, offset, Math.Min(16, data.Length - offset)).Replace('-', ' '));
            Log("Hex", text.ToString());
        }
    }
}
