/*
 * Declares a COM interface for one port entry with a read-write name, protocol and port number;
 * protocol and port together form the key that INetFwOpenPorts.Remove takes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace NetFwTypeLib
{
  [Guid("E0483BA0-47FF-4D9C-A6D6-7741D0B195F7")]
[ComImport]
[TypeIdentifier]
public interface INetFwOpenPort
{
  [DispId(1)]
  string Name
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.BStr)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [param: In]
    [param: MarshalAs(UnmanagedType.BStr)]
    set;
  }

  /// <summary>
  /// Only dispatch IDs 1, 3 and 4 are declared here; each must match the native member's ID or
  /// late-bound calls reach the wrong member.
  /// </summary>
  [DispId(3)]
  NET_FW_IP_PROTOCOL_ Protocol
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [param: In]
    set;
  }

  /// <summary>
  /// Port has no marshalling attribute because an int maps directly to the COM integer type.
  /// </summary>
  [DispId(4)]
  int Port
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [param: In]
    set;
  }
}
}
