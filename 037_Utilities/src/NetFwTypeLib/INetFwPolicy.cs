/*
 * Declares a COM interface exposing only the read-only CurrentProfile property, which sits between
 * INetFwMgr.LocalPolicy and the profile interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace NetFwTypeLib
{
  [Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC")]
[ComImport]
[TypeIdentifier]
public interface INetFwPolicy
{
  [DispId(1)]
  INetFwProfile CurrentProfile
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }
}
}
