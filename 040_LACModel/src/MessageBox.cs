/*
 * Exposes BaseMessageBox in the LACModel namespace without adding any members.
 */
using LACUtilities;
using System.Windows.Forms;

namespace LACModel
{
	public class MessageBox : BaseMessageBox
	{
	}
}
