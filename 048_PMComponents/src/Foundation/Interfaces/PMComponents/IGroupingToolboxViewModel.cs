/*
 * Screen contract for the grouping toolbox. Seven settable flags (NewEnabled, EditEnabled,
 * DelEnabled, DupEnabled, RenameEnabled, OkEnabled, CancelEnabled) sit alongside
 * ButtonPressedEvent. Its methods purge a key, clear and validate user groups, back up and restore
 * the array configuration, build the tree, create a named user group from bandpasses and return
 * its Guid, and run boolean checks before data deletion.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using TELTANEX.VALRIBEX.Storage;

namespace Foundation.Interfaces.PMComponents
{
	public interface IGroupingToolboxViewModel : IViewAware, IHaveCustomVisibilityConditions, IWindowViewModel, IHaveDockingPrecedence, IScreen, IHaveDisplayName, IActivate, IDeactivate, IGuardClose, IClose, INotifyPropertyChangedEx, System.ComponentModel.INotifyPropertyChanged
	{
		bool NewEnabled { get; set; }
		bool EditEnabled { get; set; }
		bool DelEnabled { get; set; }
		bool DupEnabled { get; set; }
		bool RenameEnabled { get; set; }
		bool OkEnabled { get; set; }
		bool CancelEnabled { get; set; }

		event EventHandler ButtonPressedEvent;

		void PurgeKey(IVenueElementKey key);
		void ClearAffectedUserGroups(List<IBandpass> bandpasses);
		void ValidateUserGroups();
		void ArrayConfigurationBackup();
		void ArrayConfigurationRestore();
		void InitializeTree();
		/// <summary>
		/// Both overloads accept one collection or several; every optional flag defaults to false.
		/// </summary>
		bool VerifyLACandGroupEqDataDeletion(CircuitableGriddedNodeCollection cgnc, bool needsInit = false, bool isDeletion = false, bool isArrayConfiguration = false);
		bool VerifyLACandGroupEqDataDeletion(IEnumerable<CircuitableGriddedNodeCollection> cgncs, bool needsInit = false, bool isDeletion = false, bool isArrayConfiguration = false);
		bool VerifyEqDataDeletion(IEnumerable<CircuitableGriddedNodeCollection> cgncs, bool needsInit = false);
		bool VerifyOnlineModesDataDeletion(CircuitableGriddedNodeCollection cgnc, bool canRestoreLacData, bool needsInit = false);
		Guid CreateNewUserGroup(string name, List<IBandpass> groupableItems);
	}
}
