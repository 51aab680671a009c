// Stands in for Mindscape.Raygun4Net: RaygunClient builds crash reports from exceptions and keeps what is
// sent in memory (SentMessages) instead of posting it to the Raygun service.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Mindscape.Raygun4Net.Builders;
using Mindscape.Raygun4Net.Messages;

namespace Mindscape.Raygun4Net
{
    public class RaygunClient
    {
        private static readonly List<RaygunMessage> sent = new List<RaygunMessage>();

        /// <summary>The key is not used: nothing is sent to the service.</summary>
        public RaygunClient(string apiKey)
        {
        }

        /// <summary>Every message sent by any client in this process, oldest first.</summary>
        public static IList<RaygunMessage> SentMessages
        {
            get
            {
                lock (sent)
                    return sent.ToList();
            }
        }

        protected RaygunMessage BuildMessage(Exception exception, IList<string> tags, IDictionary userCustomData)
        {
            // Only the time, machine name, error, tags and custom data are filled in this stub,
            // unlike Raygun4Net, whose message builder also adds environment, client and version
            // details.
            return new RaygunMessage
            {
                OccurredOn = DateTime.UtcNow,
                Details = new RaygunMessageDetails
                {
                    MachineName = Environment.MachineName,
                    Error = RaygunErrorMessageBuilder.Build(exception),
                    Tags = tags,
                    UserCustomData = userCustomData
                }
            };
        }

        public void Send(RaygunMessage raygunMessage)
        {
            if (raygunMessage == null)
                return;
            lock (sent)
                sent.Add(raygunMessage);
        }

        public void SendInBackground(RaygunMessage raygunMessage)
        {
            Task.Run(() => Send(raygunMessage));
        }
    }
}

namespace Mindscape.Raygun4Net.Messages
{
    public class RaygunMessage
    {
        public DateTime OccurredOn { get; set; }
        public RaygunMessageDetails Details { get; set; }
    }

    public class RaygunMessageDetails
    {
        public string MachineName { get; set; }
        public RaygunErrorMessage Error { get; set; }
        public IList<string> Tags { get; set; }
        public IDictionary UserCustomData { get; set; }
    }

    public class RaygunErrorMessage
    {
        public RaygunErrorMessage InnerError { get; set; }
        public string ClassName { get; set; }
        public string Message { get; set; }
        public RaygunErrorStackTraceLineMessage[] StackTrace { get; set; }
    }

    public class RaygunErrorStackTraceLineMessage
    {
        public int? LineNumber { get; set; }
        public string ClassName { get; set; }
        public string FileName { get; set; }
        public string MethodName { get; set; }
    }
}

namespace Mindscape.Raygun4Net.Builders
{
    public static class RaygunErrorMessageBuilder
    {
        /// <summary>The exception and its inner exceptions, each with the stack lines it carries.</summary>
        public static RaygunErrorMessage Build(Exception exception)
        {
            if (exception == null)
                return null;
            var frames = new StackTrace(exception, true).GetFrames() ?? new StackFrame[0];
            return new RaygunErrorMessage
            {
                ClassName = exception.GetType().FullName,
                Message = exception.GetType().Name + ": " + exception.Message,
                StackTrace = frames.Select(frame => new RaygunErrorStackTraceLineMessage
                {
                    ClassName = frame.GetMethod()?.DeclaringType?.FullName,
                    MethodName = frame.GetMethod()?.Name,
                    FileName = frame.GetFileName(),
                    LineNumber = frame.GetFileLineNumber()
                }).ToArray(),
                InnerError = Build(exception.InnerException)
            };
        }
    }
}
