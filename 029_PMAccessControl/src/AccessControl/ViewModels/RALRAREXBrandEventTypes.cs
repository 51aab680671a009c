/*
 * Builds a fixed table that maps numeric event category ids to display descriptions when the
 * object is constructed, and exposes it through one read property for the interface it implements.
 */
using System;
using System.Collections.Generic;
using AccessControl.Models;
using EventLogger;

namespace AccessControl.ViewModels
{
    public class RalrarexBrandEventTypes : IHaveBrandeventTypes
    {
        public RalrarexBrandEventTypes()
        {
            // The dictionary must exist before any Add call, and Add throws ArgumentException on a
            // repeated key, so each new id added below must be unique.
            EventIdsWithDescription = new Dictionary<int,string>();

            EventIdsWithDescription.Add(0, "Unknown events");
            EventIdsWithDescription.Add(1, "Application events");
            EventIdsWithDescription.Add(2, "Configuration events");
            EventIdsWithDescription.Add(3, "Cobranet events");
            EventIdsWithDescription.Add(4, "Network events");
            EventIdsWithDescription.Add(5, "AMX/Serial events");
            EventIdsWithDescription.Add(6, "Startup information");
            EventIdsWithDescription.Add(7, "DSP events");
            EventIdsWithDescription.Add(8, "Miscellaneous events");
            EventIdsWithDescription.Add(9, "Message events");
            EventIdsWithDescription.Add(10, "FTP events");
            EventIdsWithDescription.Add(11, "Digital I/O events");
            // Ids 12 and 13 have no entry, so the indexer throws KeyNotFoundException for them and
            // TryGetValue returns false.
            EventIdsWithDescription.Add(14, "Pages");
            EventIdsWithDescription.Add(15, "Journal events");
            EventIdsWithDescription.Add(16, "Memory events");
            EventIdsWithDescription.Add(17, "AEC events");
            EventIdsWithDescription.Add(18, "Hardware events");
            EventIdsWithDescription.Add(19, "BLU link events");
            EventIdsWithDescription.Add(20, "Phone events");
            EventIdsWithDescription.Add(21, "User events");
            EventIdsWithDescription.Add(22, "Security events");
            EventIdsWithDescription.Add(23, "AVB events");

        }

        /// <summary>
        /// Only the constructor assigns it, and each read returns the same dictionary instance.
        /// </summary>
        public Dictionary<int, string> EventIdsWithDescription { get; private set; }
    }
}
