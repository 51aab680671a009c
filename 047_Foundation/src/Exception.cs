/*
 * Records an exception with its event time, tags and custom data for later reporting to Raygun,
 * and can capture its stack-trace lines up front as plain serializable objects. The lines are
 * captured either in the constructor or later through PersistStackTraceLineMessages. Equality
 * depends only on the message and the tag list.
 */
using Mindscape.Raygun4Net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation
{
    [Serializable]
    public class ExceptionData
    {
        /// <summary>
        /// Holds one array per error in the chain, outermost first, as built by the helper. It
        /// stays null until captured.
        /// </summary>
        public Queue<StackTraceLineMessage[]> StackTraceLineMessages { get; set; }

        public Exception ExceptionObject { get; }
        public DateTime EventTime { get; set; }
        public List<string> Tags { get; }
        public Dictionary<string, string> CustomData { get; }

        public ExceptionData(Exception ex, DateTime dateTime, List<string> tags, Dictionary<string,string> customData, bool persistStackTraceLineMessages)
        {
            ExceptionObject = ex;
            EventTime = dateTime;
            Tags = tags;
            CustomData = customData;
            if(persistStackTraceLineMessages) 
                StackTraceLineMessages = TalvatoRaygunClient.Helper.BuildStackTraceLineMessages(ExceptionObject);
        }

        /// <summary>
        /// Captures only when nothing is stored yet, so calling it again keeps the first capture.
        /// </summary>
        public void PersistStackTraceLineMessages()
        {
            if (StackTraceLineMessages == null)
                StackTraceLineMessages = TalvatoRaygunClient.Helper.BuildStackTraceLineMessages(ExceptionObject);
        }

        /// <summary>
        /// Matches on the exception message and on tags compared in order; event time, custom data
        /// and stack lines are ignored. For example, tags [a,b] and [b,a] are unequal, two null tag
        /// lists are equal, and a null list never equals an empty one.
        /// </summary>
        public override bool Equals(object obj)
        {
            var data = obj as ExceptionData;
            if (data == null)
                return false;
            if (data.ExceptionObject.Message != ExceptionObject.Message)
                return false;
            if (Tags != null)
            {
                if (data.Tags == null)
                    return false;
                if (data.Tags.Count != Tags.Count)
                    return false;
                for (int i = 0; i < data.Tags.Count; i++)
                {
                    if (data.Tags[i] != Tags[i])
                        return false;
                }
                return true;
            }
            if (data.Tags == null)
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            // Adds the tag count to the message hash; equal objects have equal tag
            // counts.
            return ExceptionObject.Message.GetHashCode() + (Tags?.Count ?? 0);
        }
    }

    [Serializable]
    public class StackTraceLineMessage
    {
        public int LineNumber { get; set; }

        public string ClassName { get; set; }

        public string FileName { get; set; }

        public string MethodName { get; set; }
    }
}
