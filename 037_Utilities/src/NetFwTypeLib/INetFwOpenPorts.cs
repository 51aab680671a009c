/*
 * Declares a COM collection interface of port entries: Add takes a port interface object, Remove
 * takes a number plus a protocol, and enumeration works with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace NetFwTypeLib
{
  [Guid("C0E9D7FA-E07E-430A-B19A-090CE82D92E2")]
[ComImport]
[TypeIdentifier]
public interface INetFwOpenPorts : IEnumerable
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(2)]
  void Add([In] [MarshalAs(UnmanagedType.Interface)] INetFwOpenPort Port);

  /// <summary>
  /// Removal is keyed by number and protocol together rather than by the object given to Add.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(3)]
  void Remove([In] int portNumber, [In] NET_FW_IP_PROTOCOL_ ipProtocol);

  /// <summary>
  /// As in the application collection, dispatch ID -4 with the enumerator marshaler turns the COM
  /// enumerator into an IEnumerator.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(-4)]
  [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  IEnumerator GetEnumerator();
}
}
