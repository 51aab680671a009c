/*
 * Loads a group file, fixes one known spelling in it, and deserializes the JSON with a restricted
 * type binder. It then checks the container header and drops the groups that fail validation. The
 * remaining groups go through version processing and are wrapped in an SGFPMModel. Every failure,
 * including any exception, becomes an error response instead of escaping the Parse call.
 * Validation runs group, then array, then speaker, and a single bad speaker removes its entire
 * group.
 */
using System;
using System.IO;
using System.Linq;
using PMComponents.SystemGroupFormat.SGFModels;
using Foundation;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using PMComponents.SystemGroupFormat.CommonEnums;
using PMComponents.SystemGroupFormat.SGFPMModels;
using PMComponents.SystemGroupFormat.SGFVersionCheck;
using System.Text.RegularExpressions;

namespace PMComponents.SystemGroupFormat
{
    internal class SGFParser : ISGFParser
    {
        /// <summary>
        /// User-facing texts: an unreadable file, every group rejected, or only some groups
        /// rejected.
        /// </summary>
        readonly string FORMAT_INVALID_MESSAGE = "The file you are attempting to open cannot be opened with the current version of Performance Manager.";
        readonly string NO_GROUP_MESSAGE = "Group(s) in the selected file contain speaker(s) that are incompatible with Performance Manager.";
        readonly string INCOMPATIBLE_GROUP_MESSAGE = "Some Group(s) in the selected file contain speaker(s) that are incompatible with Performance Manager and have been ignored.";
        /// <summary>
        /// The file type and creator strings must match exactly; the comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        readonly string FILE_TYPE = "TalvitraProContainerFileFormat";
        readonly string Creator_LAC = "LAC-III";
        readonly string Creator_VS = "Venue Synthesis";
        /// <summary>
        /// Caps both the speakers in one array and the number of arrays in a point-source group.
        /// </summary>
        readonly int MAX_NUMBER_OF_SPEAKERS = 24;
        readonly SGFVersionProcessor _versionProcessor = new SGFVersionProcessor();
                                
        public SGFFileParserResponse Parse(string fileName)
        {
            var output = new SGFFileParserResponse();

            try
            {
                var data = File.ReadAllText(fileName);
                // Runs before deserializing so the corrected type string can bind to its enum
                // member.
                data = SanitizeData(data);

                // Auto type handling lets the file name concrete types. The binder limits which of
                // those types can be created.
                var jsonSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, SerializationBinder = new SGFSerializationBinder() };
                var fileData = JsonConvert.DeserializeObject<FileData>(data, jsonSettings);

                if (!IsValidFile(fileData))
                {
                    output.SetError(FORMAT_INVALID_MESSAGE);
                }
                else
                {
                    var model = fileData.SgfData.Data;
                    // RemoveAll changes the model's list in place and returns how many groups it
                    // removed, which decides whether a warning is attached.
                    var removed = model.Groups.RemoveAll(g => !IsValidGroup(g));

                    // IsValidFile already demanded at least one group, so an empty list here means
                    // every group was rejected.
                    if (model.Groups.Count == 0)
                    {
                        output.SetError(NO_GROUP_MESSAGE);
                    }
                    else
                    {
                        // Version processing sees only the groups that passed validation.
                        _versionProcessor.Process(model);

                        var isLAC = fileData.FilePickerData.Creator == Creator_LAC;
                        var sgfPMModel = new SGFPMModel(model, isLAC);
                        output.SetModel(sgfPMModel, removed > 0 ? INCOMPATIBLE_GROUP_MESSAGE : null);
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the full exception text, then the message and stack trace separately. Any
                // exception, including a binder rejection, is reported as an unreadable file.
                var s = e.ToString();
                TelnetLog.Fail(s);
                HLogger.Error("Exception - " + s, "ImportDesign");
                HLogger.Error(e.Message, "ImportDesign");
                HLogger.Error(e.StackTrace, "ImportDesign");

                output.SetError(FORMAT_INVALID_MESSAGE);
            }

            return output;
        }

        string SanitizeData(string data)
        {
            // Trims the text and, inside a "type" value only, changes one hyphenated speaker name
            // to its underscore form. For example, "type": "VRX_932LA-1" becomes "type":
            // "VRX_932LA_1".
            return Regex.Replace(data.Trim(), @"(""type""\s*:\s*"")VRX_932LA-1("")", "$1VRX_932LA_1$2");
        }

        bool IsValidFile(FileData fileData)
        {
            // The null checks run first so the later member accesses cannot fail. The creator must
            // be one of the two accepted strings, and the model must hold at least one group.
            return fileData != null &&
                   fileData.SgfData != null &&
                   fileData.FilePickerData != null &&
                   !string.IsNullOrWhiteSpace(fileData.FilePickerData.Creator) &&
                   fileData.FileType == FILE_TYPE &&
                   new[] { Creator_LAC, Creator_VS }.Contains(fileData.FilePickerData.Creator) &&
                   IsValidSGFModel(fileData.SgfData.Data);
        }

        bool IsValidSGFModel(SGFModel model)
        {
            return model != null && model.Groups != null && model.Groups.Count > 0;
        }

        bool IsValidGroup(SGFGroup group)
        {
            var isValid = false;

            // The declared array count must equal the actual count, so a group declaring 3 arrays
            // but holding 2 fails. Product type SRX and unmapped array types are rejected.
            if (group != null && group.Arrays != null && group.Arrays.Count > 0 && group.Arrays.Count == group.NoOfArrays)
            {                
                var arrayType = group.Type.ToPMType();

                if (!string.IsNullOrWhiteSpace(group.Name) && group.ProductType != ProductType.SRX && arrayType != SpeakerContainers.None)
                {
                    isValid = group.Arrays.All(a => IsValidArray(a, arrayType));

                    // Point-source groups are also limited to 24 arrays; a group of 25 valid point
                    // sources is rejected.
                    if (isValid && arrayType == SpeakerContainers.PointSources)
                    {
                        isValid = group.NoOfArrays <= MAX_NUMBER_OF_SPEAKERS;
                    }
                }
            }

            return isValid;
        }

        bool IsValidArray(SGFArray array, SpeakerContainers arrayType)
        {
            var isValid = false;

            // The declared speaker count must equal the actual count and lie between 1 and 24, and
            // the array needs a non-blank name.
            if (array != null && array.Speakers != null && array.Speakers.Count == array.SpeakersInArray && array.SpeakersInArray != 0 && array.SpeakersInArray <= MAX_NUMBER_OF_SPEAKERS && !string.IsNullOrWhiteSpace(array.Name))
            {
                var ampType = array.AmplificationType.ToPMType();

                if (ampType != null && array.Filters != null)
                {
                    // Distributed subwoofer arrays need a Row or Column orientation, and every
                    // other array type needs Unknown.
                    if (arrayType == SpeakerContainers.DistributedSub)
                    {
                        isValid =
                            array.SubwooferOrientation == SubWooferOrientation.Column ||
                            array.SubwooferOrientation == SubWooferOrientation.Row;
                    }
                    else
                    {
                        isValid = array.SubwooferOrientation == SubWooferOrientation.Unknown;
                    }
                    
                    // This query is lazy, so it is enumerated again for each speaker check.
                    var circuitIds = array.Filters.CircuitGroup.Select(c => c.Id);
                    isValid = isValid && array.Speakers.All(s => IsValidSpeaker(s, circuitIds));
                }
            }

            return isValid;
        }

        bool IsValidSpeaker(SGFSpeaker speaker, System.Collections.Generic.IEnumerable<int> circuitIds)
        {
            var isValid = false;

            if (speaker != null && speaker.Preset != null)
            {
                var model = speaker.Type.ToPMType();
                
                if (model != TELTANEX.VALRIBEX.Storage.SpeakerModels.Empty)
                {
                    // A subwoofer always passes this check. Other speakers pass when no circuit
                    // groups exist or their Cgroup is among them. For example, with ids {1, 2}, a
                    // non-sub speaker in group 3 fails, and its array and group are dropped.
                    isValid = model.IsSub || !circuitIds.Any() || circuitIds.Contains(speaker.Cgroup);
                }
            }

            return isValid;
        }

        class SGFSerializationBinder : DefaultSerializationBinder
        {
            /// <summary>
            /// Resolves the type the normal way, then throws for any type outside the allowed set.
            /// Parse catches that exception.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                {
                    throw new JsonSerializationException("Type not allowed: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Null is rejected. Arrays are judged by their element type. A generic type must come
            /// from this assembly or System.Collections.Generic, with every type argument allowed.
            /// For example, List&lt;int&gt; passes, but a dictionary whose value type comes from
            /// another assembly fails. Any other type must be from this assembly, a primitive, or
            /// string.
            /// </summary>
            static bool IsAllowed(Type type)
            {
                if (type == null)
                {
                    return false;
                }
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    return (type.Assembly == typeof(SGFParser).Assembly || type.Namespace == "System.Collections.Generic") &&
                           type.GetGenericArguments().All(IsAllowed);
                }
                return type.Assembly == typeof(SGFParser).Assembly || type.IsPrimitive || type == typeof(string);
            }
        }

        /// <summary>
        /// Of these properties, only Creator is read during validation.
        /// </summary>
        class FilePickerData
        {
            public string Author { get; set; }
            public string Creator { get; set; }
            public string Description { get; set; }
            public string UTCDateCreated { get; set; }
            public string UTCDateModified { get; set; }
        }

        class SgfData
        {
            public SGFModel Data { get; set; }
        }

        /// <summary>
        /// Shape of the JSON root. FileType, FilePickerData and SgfData are checked in IsValidFile.
        /// </summary>
        class FileData
        {
            public string FileType { get; set; }
            public int ContainerVersion { get; set; }
            public FilePickerData FilePickerData { get; set; }
            public SgfData SgfData { get; set; }
        }
    }
}
