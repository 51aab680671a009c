namespace PMComponents.Interfaces
{
	/// <summary>
	/// The contract of a distributed fill's view model: a speaker collection whose speaker
	/// orientation can change, built from (and selected with) a system-group file's items.
	/// </summary>
	public interface IDistributedFillViewModel : ISpeakerCollectionBaseViewModel
												, ICanChangeOrientation
												, ISGFViewModel
												, IHandleSGFSelection
												, IHaveSGFIdentity
												, System.IDisposable
	{
	}
}
