/*
 * Declares a COM interface whose only member is a read-only LocalPolicy property, the step that
 * leads to the policy interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace NetFwTypeLib
{
  [Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2")]
[ComImport]
[TypeIdentifier]
public interface INetFwMgr
{
  [DispId(1)]
  INetFwPolicy LocalPolicy
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }
}
}
