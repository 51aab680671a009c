namespace NetFwTypeLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This enumeration specifies constants that define what protocol is being used.
    /// </summary>
    [TypeIdentifierAttribute("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_IP_PROTOCOL_")]
    public enum NET_FW_IP_PROTOCOL_ {
        
        // Specifies the TCP protocol.
        NET_FW_IP_PROTOCOL_TCP = 6,
        
        // Specifies the UDP protocol.
        NET_FW_IP_PROTOCOL_UDP = 17,
        
        // Specifies all protocols.
        NET_FW_IP_PROTOCOL_ANY = 256,
    }
    
    
    /// <summary>
    /// The INetFwProfile interface specifies the Windows Firewall settings of a network firewall
    /// profile. 
    /// </summary>
    [GuidAttribute("174A0DDA-E9F9-449D-993B-21AB667CA456")]
    [ComImportAttribute()]
    [TypeIdentifierAttribute()]
    public interface INetFwProfile {

        // Gets or sets a Boolean value indicating whether Windows Firewall is on or off for a
        // profile. VARIANT_TRUE indicates that Windows Firewall is on for the specified
        // profile. VARIANT_FALSE indicates that Windows Firewall is off for the specified
        // profile.
        [DispIdAttribute(2)]
        bool FirewallEnabled {
            // The InternalCall getter is dispatched through the COM interface, so the body stays
            // empty and the attributes must match the type library.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
            // Setting this changes the firewall state for the whole profile, not just for this
            // application.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            [param: In()]
            set;
        }

        // Gets the collection of globally open ports, such as TCP or UDP, for the given firewall profile.
        [DispIdAttribute(8)]
        INetFwOpenPorts GloballyOpenPorts {
            // Returns a live COM collection; adding a port to it opens that port for every program
            // under this profile.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispIdAttribute(8)]
            get;
        }

        // Gets the collection of all authorized applications for the given firewall profile.
        [DispIdAttribute(10)]
        INetFwAuthorizedApplications AuthorizedApplications {
            // Returns a live COM collection of programs the firewall lets through; changes apply
            // to the profile at once.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispIdAttribute(10)]
            get;
        }
    }
}
