/*
 * Holds project metadata as seven change-notifying string properties. Each setter compares with
 * ordinal, case-sensitive equality and raises PropertyChanged only on a real change, so replacing
 * "a" with "A" notifies, but assigning the same text again does not. Clear resets every property
 * to an empty string, and CopyProperties pulls values from another instance through
 * PropertyHelper.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LACUtilities;

namespace LACModel
{
	public class ProjectModel : INotifyPropertyChanged
	{
		public ProjectModel() { Clear(); }

		public void Clear()
		{
			// The chained assignment runs right to left, assigning string.Empty to CreatedDate
			// first; because createdDate starts as null, the constructor's call raises
			// CreatedDate, while the other properties are already empty and raise nothing.
			Location = Version = Description = Name = Date = Author = CreatedDate = string.Empty;
		}

		public void CopyProperties(ProjectModel src)
		{
			ProjectModel vmDest = this;

			// Asks PropertyHelper which properties differ between this instance and src, then
			// copies only that set onto this instance as the destination.
			var differingProperties = LACUtilities.PropertyHelper.DifferingProperties(vmDest, src);
			PropertyHelper.CopyPropertiesFrom(vmDest, src, differingProperties);
		}

		#region observability hooks
		public event PropertyChangedEventHandler PropertyChanged;

		public virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		public string Name
		{
			get { return name; }
			set
			{
				if (string.Equals(name, value, System.StringComparison.Ordinal))
					return;
				name = value;
				OnPropertyChanged("Name");
			}
		}
		public string Location
		{
			get { return location; }
			set
			{
				if (string.Equals(location, value, System.StringComparison.Ordinal))
					return;
				location = value;
				OnPropertyChanged("Location");
			}
		}
		public string Description
		{
			get { return description; }
			set
			{
				if (string.Equals(description, value, System.StringComparison.Ordinal))
					return;
				description = value;
				OnPropertyChanged("Description");
			}
		}
		public string Version
		{
			get { return version; }
			set
			{
				if (string.Equals(version, value, System.StringComparison.Ordinal))
					return;
				version = value;
				OnPropertyChanged("Version");
			}
		}
		public string Date
		{
			get { return date; }
			set
			{
				if (string.Equals(date, value, System.StringComparison.Ordinal))
					return;
				date = value;
				OnPropertyChanged("Date");
			}
		}
		public string Author
		{
			get { return author; }
			set
			{
				if (string.Equals(author, value, System.StringComparison.Ordinal))
					return;
				author = value;
				OnPropertyChanged("Author");
			}
		}
		public string CreatedDate
		{
			get { return createdDate; }
			set
			{
				if (string.Equals(createdDate, value, System.StringComparison.Ordinal)) return;
				createdDate = value;
				OnPropertyChanged("CreatedDate");
			}
		}
		#region Instance Variables
		/// <summary>
		/// Unlike the other fields, this one starts as null until the constructor's Clear sets it.
		/// </summary>
		private string createdDate;
		private string name = string.Empty;
		private string location = string.Empty;
		private string description = string.Empty;
		private string version = string.Empty;
		private string date = string.Empty;
		private string author = string.Empty;
		#endregion
	}
}
