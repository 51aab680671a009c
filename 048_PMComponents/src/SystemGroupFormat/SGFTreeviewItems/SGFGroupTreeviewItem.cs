/*
 * Represents one imported group as a tree node. It builds array child nodes, hashes the model's
 * hashable values with SHA-256, and wraps the model in a SGFArrayBuilder that serves as both the
 * subtree's drag payload and its refresh handler. Compared with the template found by group id,
 * the node reports None when no refresh applies, Identical when the stored hash matches, and
 * Changed when it differs. HandleRefresh asks the user for options and delegates the refresh
 * itself to the builder.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using PMComponents.Interfaces;
using PMComponents.SystemGroupFormat.Interfaces;
using PMComponents.SystemGroupFormat.SGFPMModels;
using PMComponents.SystemGroupFormat.SGFUpdate;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PMComponents.SystemGroupFormat.SGFTreeviewItems
{
	public class SGFGroupTreeviewItem : SGFBaseTreeviewItem, ISGFRefresh
	{
		public Guid GroupId => _groupId;
		public string GroupName { get; private set; }
		public IReadOnlyList<SGFArrayTreeviewItem> Arrays => _arrays;

		private readonly Interfaces.IHandleSGFRefresh _sgfRefreshHandler;
		private readonly ISGFUpdateMessages _sgfUpdateMessages;
		private readonly Guid _groupId;
		private readonly string _hashCode;
		/// <summary>
		/// null means there is no comparable template; true or false records whether the template's
		/// hash equals _hashCode.
		/// </summary>
		private bool? _isIdentical;

		private List<SGFArrayTreeviewItem> _arrays = new List<SGFArrayTreeviewItem>();

		public SGFGroupTreeviewItem(SGFBaseTreeviewItem parent, ISGFSelectionMediator mediator, TELTANEX.VALRIBEX.Storage.Interfaces.IEnumDescConverterCache converter, SGFPMGroupModel model, SGFSpeakerTemplate template, ISGFUpdateMessages sgfUpdateMessages, IDeleteContainer deleteContainer, IPMVenueViewModel venueViewModel, IEventAggregator events)
			: base(model.Name, parent, mediator, converter, model.Color)
		{
			GroupName = model.Name;
			HLogger.Trace($"SGF - GroupName: {model.Name}", "ImportDesign");
			// Each array node adds itself to Children through the base constructor, and _arrays
			// keeps typed references.
			_arrays.AddRange(model.Arrays.Select(a => new SGFArrayTreeviewItem(this, mediator, converter, a)));
		
			_sgfUpdateMessages = sgfUpdateMessages;
			_groupId = model.Id;
			// Must be computed before the builder, because SGFItem receives it.
			_hashCode = ComputeHashCode(model);

			var builder = new SGFArrayBuilder(new SGFItem(model, this, _hashCode), mediator, _sgfUpdateMessages, deleteContainer, venueViewModel, events);
			// Runs after the array nodes exist so they receive the builder too. The handler must
			// be assigned before SetRefreshStatus, which calls CanRefresh on it.
			AddDataProvider(builder);
			_sgfRefreshHandler = builder;
			SetRefreshStatus(template);
			// Must follow SetRefreshStatus, because it tests RefreshState.
			AttachMeditor(template, builder);
		}

		private void AttachMeditor(SGFSpeakerTemplate template, SGFArrayBuilder builder)
		{
			if (template != null && RefreshState != Interfaces.SGFRefreshState.None)
			{
				//attach all containers mapped from each array
				var ids = ViewModels.GroupingToolboxViewModel.AllTemplates.Where(t => t.ParentGuid == template.GuidId).SelectMany(t => t.ArrayChildrenKeys);
				builder.AttachContainers(ids);
			}
		}

		public bool RefreshVisible => _isIdentical.HasValue;

		public Interfaces.SGFRefreshState RefreshState
		{
			get
			{
				if (!_isIdentical.HasValue)
				{
					return Interfaces.SGFRefreshState.None;
				}
				if (_isIdentical.Value)
				{
					return Interfaces.SGFRefreshState.Identical;
				}
				return Interfaces.SGFRefreshState.Changed;
			}
		}

		public void HandleRefresh()
		{
			if (RefreshState != Interfaces.SGFRefreshState.None)
			{
				var options = _sgfUpdateMessages.ShowConfirmationMessage(true);
				// A null result means the dialog was not confirmed, so nothing is refreshed.
				if (options != null)
				{
					RefreshGroup(options, true);
				}
			}
		}

		private void SetRefreshStatus(SGFSpeakerTemplate template)
		{
			if (template == null)
			{
				_isIdentical = null;
			}
			else if (!_sgfRefreshHandler.CanRefresh(template))
			{
				_isIdentical = null;
			}
			else
			{
				// For example, a blank stored hash against a computed one gives Changed, and equal
				// hex strings give Identical.
				_isIdentical = CompareHash(template.HashCode, _hashCode);
			}
			// Both properties derive from _isIdentical, so both are raised after every evaluation.
			OnPropertyChanged(nameof(RefreshVisible));
			OnPropertyChanged(nameof(RefreshState));
		}

		public void EvaluateRefreshState()
		{
			// Looks the template up again by group id, so the state follows templates added or
			// removed after construction.
			SetRefreshStatus(GetTemplate());
		}

		public void RefreshGroup(ISGFUpdateOptions options, bool raiseNotification)
		{
			var template = GetTemplate();
			if (template != null && options != null)
			{
				_sgfRefreshHandler.HandleRefresh(template, options, raiseNotification);
			}
		}

		private SGFSpeakerTemplate GetTemplate()
		{
			return ViewModels.GroupingToolboxViewModel.GetSGFSpeakerTemplate(_groupId);
		}

		#region HashCode
		private string ComputeHashCode(SGFPMGroupModel model)
		{
			var sb = new StringBuilder();
			foreach (var value in model.GetValuesToHash())
			{
				// Null values add nothing, so the values ["a", null, "b"] and ["ab"] concatenate
				// to the same string and produce the same hash.
				sb.Append(value ?? string.Empty);
			}
			var data = sb.ToString();
			return ComputeHashCode(data);
		}

		private string ComputeHashCode(string data)
		{
			var sb = new StringBuilder();
			using (var sha256 = SHA256.Create())
			{
				var encoding = Encoding.UTF8;
				var hash = sha256.ComputeHash(encoding.GetBytes(data));
				foreach (var b in hash)
				{
					// Each byte becomes two lowercase hex digits, giving a 64-character string.
					sb.Append(b.ToString("x2"));
				}
			}
			return sb.ToString();
		}

		private bool CompareHash(string hash1, string hash2)
		{
			// Two blank hashes count as equal, and one blank hash against a non-blank one does
			// not. Otherwise the comparison is ordinal and case-sensitive.
			if (string.IsNullOrWhiteSpace(hash1) && string.IsNullOrWhiteSpace(hash2))
			{
				return true;
			}
			if (string.IsNullOrWhiteSpace(hash1) || string.IsNullOrWhiteSpace(hash2))
			{
				return false;
			}
			return hash1 == hash2;
		}
		#endregion
	}
}
