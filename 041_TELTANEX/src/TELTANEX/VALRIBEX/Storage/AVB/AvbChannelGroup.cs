/*
 * Models a named node in a tree of AVB channel groups, holding a list of Ethernet AVB channels and
 * a list of child groups. One constructor makes a group of subgroups, the other a group of
 * channels; each puts a placeholder in place of a null or empty name and an empty list in place of
 * a null one.
 */
using System;
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage.AVB
{
    public class AvbChannelGroup
    {
        private string _name;
        private List<IEthernetAVBChannel> _channels;
        private List<AvbChannelGroup> _groups;

        public AvbChannelGroup(String name, List<AvbChannelGroup> groups)
        {
            if (String.IsNullOrEmpty(name))
            {
                name = "No Group Name Specified";
            }

            _name = name;

            if (groups == null)
            {
                groups = new List<AvbChannelGroup>();
            }
            _channels = new List<IEthernetAVBChannel>();
            // The caller's list is kept as is, not copied, so later changes to it show up in
            // Groups.
            _groups = groups;
        }        

        public AvbChannelGroup(String name, IEnumerable<IEthernetAVBChannel> channels)
        {
            if (String.IsNullOrEmpty(name))
            {
                name = "No Group Name Specified";
            }

            _name = name;

            if (channels == null)
            {
                channels = new List<IEthernetAVBChannel>();
            }
            // Copies the sequence into a new list, so later changes to the caller's collection
            // don't reach Channels.
            _channels = new List<IEthernetAVBChannel>(channels);
            _groups = new List<AvbChannelGroup>();
        }        

        public string Name
        {
            get { return _name; }
        }

        public List<IEthernetAVBChannel> Channels
        {
            get { return _channels; }
        }

        public List<AvbChannelGroup> Groups
        {
            get { return _groups; }
        }
    }
}
