using System;
using System.Collections.Generic;
using System.Xml;
using AccessControl;
using Caliburn.Micro;
using Foundation;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The single access control manager of the application, made once at start-up (with the
    /// event aggregator and node manager where the application has them) and destroyed at exit.
    /// A venue file with the older access control (DataAccessControl) sets whether access control
    /// is on and its default user, the one a new session starts with:
    /// &lt;DataAccessControl Enabled="true" DefaultUser="name"&gt;&lt;GuiFunction Name="FileMenu_Open"/&gt;...
    /// (the GUI functions the default user may use).
    /// </summary>
    public class AccessControlManager : Foundation.Interfaces.IHaveDefaultState
    {
        private AccessControlManager(IEventAggregator events, NodeCollectionManager nodeManager)
        {
            Events = events;
            NodeManager = nodeManager;
        }

        public static AccessControlManager Instance { get; private set; }

        public IEventAggregator Events { get; private set; }

        public NodeCollectionManager NodeManager { get; private set; }

        private static bool _enabled;
        private static string _defaultUser;
        private static readonly List<GuiFunctionIndexes> _defaultUserFunctions = new List<GuiFunctionIndexes>();

        /// <summary>The session now in force; null until a session is created.</summary>
        public static Session CurrentSession { get; private set; }

        /// <summary>The session now in force (null until one is created), read through the manager.</summary>
        public Session CurrentSessionAccessor
        {
            get { return CurrentSession; }
        }

        public static bool HasDefaultUser
        {
            get { return !string.IsNullOrEmpty(_defaultUser); }
        }

        /// <summary>Starts a new session as the default user (no user when there is none).</summary>
        public static void CreateNewSession()
        {
            CurrentSession = new Session(_enabled, _defaultUser, HasDefaultUser ? _defaultUserFunctions : new List<GuiFunctionIndexes>());
        }

        /// <summary>Reads the DataAccessControl element the reader stands on, then starts a new session.</summary>
        public static void FromXml(XmlReader reader)
        {
            _enabled = string.Equals(reader.GetAttribute("Enabled"), "true", StringComparison.OrdinalIgnoreCase);
            _defaultUser = reader.GetAttribute("DefaultUser");
            _defaultUserFunctions.Clear();
            if (!reader.IsEmptyElement)
            {
                int depth = reader.Depth;
                while (reader.Read() && reader.Depth > depth)
                {
                    GuiFunctionIndexes function;
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "GuiFunction"
                        && Enum.TryParse(reader.GetAttribute("Name"), out function))
                        _defaultUserFunctions.Add(function);
                }
            }
            CreateNewSession();
        }

        /// <summary>A new venue: the last venue's access control no longer holds, and a session without it starts.</summary>
        public void RevertToDefault()
        {
            _enabled = false;
            _defaultUser = null;
            _defaultUserFunctions.Clear();
            CreateNewSession();
        }

        public static AccessControlManager CreateInstance()
        {
            return CreateInstance(null, NodeCollectionManager.Instance);
        }

        public static AccessControlManager CreateInstance(IEventAggregator events, NodeCollectionManager nodeManager)
        {
            if (Instance == null) Instance = new AccessControlManager(events, nodeManager);
            return Instance;
        }

        public static void DestroyInstance()
        {
            Instance = null;
        }
    }
}
