/*
 * Declares a COM interface, matched to the native one by its GUID, with two read-write string
 * properties marshalled as BSTRs; an object of this type is what the collection interface's Add
 * accepts.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace NetFwTypeLib
{
  /// <summary>
  /// The GUID and [TypeIdentifier] let the runtime treat this declaration as equivalent to the COM
  /// interface with the same identifier; each DispId must equal the native member's ID.
  /// </summary>
  [Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050")]
[ComImport]
[TypeIdentifier]
public interface INetFwAuthorizedApplication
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

  [DispId(2)]
  string ProcessImageFileName
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.BStr)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [param: In]
    [param: MarshalAs(UnmanagedType.BStr)]
    set;
  }
}
}
