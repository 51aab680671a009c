/*
 * Calls RemoveVD for a slot on a hub node with a nonzero address, provided it is a VELROVELNode
 * holding any VDs; true means the call was made, and every other path, exceptions included,
 * returns false.
 */
using Foundation.Interfaces.VELROVEL;
using TELTANEX.VELROVEL.Storage;
using System;
using System.Linq;

namespace CYNERIO.Utilities.VELROVEL_Visitor
{
  public class RemoveOnlyAssociation :PerformOperation, IRemoveOnlyAssociation
  {
    public override bool Visit(IAKGHubNode node, byte slot)
    {
      try
      {
        if (null != node && 0 != node.Address)
        {
          var databaseNode = node as VELROVELNode;
          if (databaseNode != null && databaseNode.VDs.Any())
          {
            // Accepts slots 1 through 8 only; slot 0 or 9 returns false.
            if (0 < slot && 9 > slot)
            {
              databaseNode.RemoveVD(slot);
              return true;
            }
          }

          return false;
        }
        return false;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
