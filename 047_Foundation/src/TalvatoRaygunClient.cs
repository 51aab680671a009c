/*
 * Sends ExceptionData to Raygun by first building a standard Raygun message from the stored
 * exception, tags and custom data. It then overwrites each error level's stack trace with the
 * captured lines and the occurrence time with the recorded event time. Capture and restore walk
 * the same InnerError chain in the same order, so the queued arrays line up with the error levels
 * one for one.
 */
using Mindscape.Raygun4Net;
using Mindscape.Raygun4Net.Messages;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation
{
    class TalvatoRaygunClient : RaygunClient
    {
        public TalvatoRaygunClient(string apiKey) : base(apiKey) { }

        internal static class Helper
        {
            public static Queue<StackTraceLineMessage[]> BuildStackTraceLineMessages(Exception exception)
            {
                var queue = new Queue<StackTraceLineMessage[]>();
                // Walks the outer error and then each InnerError, enqueuing one array per level; a
                // missing line number becomes 0.
                for (var error = Mindscape.Raygun4Net.Builders.RaygunErrorMessageBuilder.Build(exception); error != null; error = error.InnerError)
                {
                    var stackTraceLineMessage = error.StackTrace;
                    queue.Enqueue(stackTraceLineMessage.Select(x => new StackTraceLineMessage
                    {
                        ClassName = x.ClassName,
                        FileName = x.FileName,
                        LineNumber = x.LineNumber ?? 0,
                        MethodName = x.MethodName
                    }).ToArray());
                }
                return queue;
            }
        }

        private void RestoreErrorStackTraceLines(RaygunErrorMessage raygunErrorMessage, Queue<StackTraceLineMessage[]> stackTraceLineMessages)
        {
            // When nothing was captured, the stack traces built by BuildMessage are kept
            // unchanged.
            if (stackTraceLineMessages == null || raygunErrorMessage == null)
                return;
            // Dequeues one array per error level, so the queue must hold at least as many arrays
            // as the chain is deep, and those arrays are removed from the stored queue.
            for (; raygunErrorMessage != null; raygunErrorMessage = raygunErrorMessage.InnerError)
            {
                raygunErrorMessage.StackTrace = stackTraceLineMessages.Dequeue().Select(x => new RaygunErrorStackTraceLineMessage
                {
                    MethodName = x.MethodName,
                    LineNumber = x.LineNumber,
                    ClassName = x.ClassName,
                    FileName = x.FileName,
                }).ToArray();
            }
        }
        private RaygunMessage BuildRaygunMessage(ExceptionData expData)
        {
            var raygunMessage = BuildMessage(expData.ExceptionObject, expData.Tags, expData.CustomData);
            if (raygunMessage == null)
                return null;
            RestoreErrorStackTraceLines(raygunMessage.Details.Error, expData.StackTraceLineMessages);
            // Replaces the occurrence time set during building with the time the event was
            // recorded.
            raygunMessage.OccurredOn = expData.EventTime;
            return raygunMessage;
        }
        public void Send(ExceptionData expData)
        {
            Send(BuildRaygunMessage(expData));
        }
        public void SendInBackground(ExceptionData expData)
        {
            SendInBackground(BuildRaygunMessage(expData));
        }
    }
}
