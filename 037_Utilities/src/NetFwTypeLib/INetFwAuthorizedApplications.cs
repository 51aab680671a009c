/*
 * Declares a COM collection interface that adds entries as interface objects, removes them by an
 * image file name string, and can be walked with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace NetFwTypeLib
{
  [Guid("644EFD52-CCF9-486C-97A2-39F352570B30")]
[ComImport]
[TypeIdentifier]
public interface INetFwAuthorizedApplications : IEnumerable
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(2)]
  void Add([In] [MarshalAs(UnmanagedType.Interface)] INetFwAuthorizedApplication app);

  /// <summary>
  /// Removal is keyed by the file name string, not by the object that was passed to Add.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(3)]
  void Remove([In] [MarshalAs(UnmanagedType.BStr)] string imageFileName);

  /// <summary>
  /// Dispatch ID -4 is the standard COM new-enum member; the custom marshaler wraps the returned
  /// IEnumVARIANT as a .NET IEnumerator, which is what lets foreach work.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(-4)]
  [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  IEnumerator GetEnumerator();
}
}
