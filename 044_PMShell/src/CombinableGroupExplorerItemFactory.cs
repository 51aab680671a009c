/*
 * Holds the ten services that combinable room group explorer items depend on, received through the
 * constructor. The constructor only copies each argument into its matching field and does no null
 * checks, so a null argument is stored as is.
 */
using System.Windows;
using Caliburn.Micro;
using Explorer.ViewModels;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Interfaces;

namespace PMShell
{
/// <summary>
/// Creates combinable room group explorer items.
/// </summary>
public class CombinableGroupExplorerItemFactory : ICombinableGroupExplorerItemFactory
{
	/// <summary>
	/// These fields are not readonly, but within this class the constructor is the only place that
	/// writes them.
	/// </summary>
	private IBehaviorStore _behaviorStore;
	private IRoomSelectionAndHighlightingService _roomSelectionService;
	private ICombinableRoomManager _combinableRoomManager;
	private IActiveDocumentTracker _activeDocumentTracker;
	private IEventAggregator _eventAggregator;
	private IProcessingObjectFactory _poFactory;
	private IStateMachine _stateMachine;
	private IRoomGroupsToPOMappingStore _roomGroupsToPOMappingStore;
	private IRoomConfigManager _roomConfigManager;
	private IWindowGovernor _windowGovernor;
	
	/// <summary>
	/// Each parameter is kept in the field of the same role with an underscore prefix; only
	/// references are assigned, so the factory shares these service instances with whoever passed
	/// them in.
	/// </summary>
	public CombinableGroupExplorerItemFactory(IBehaviorStore behaviorStore,
	                                          IRoomSelectionAndHighlightingService roomSelectionService,
	                                          ICombinableRoomManager combinableRoomManager,
	                                          IActiveDocumentTracker activeDocumentTracker,
	                                          IEventAggregator eventAggregator,
	                                          IProcessingObjectFactory poFactory,
	                                          IStateMachine stateMachine,
	                                          IRoomGroupsToPOMappingStore roomGroupsToPOMappingStore,
	                                          IRoomConfigManager roomConfigManager,
	                                          IWindowGovernor windowGovernor)
	{
		_behaviorStore = behaviorStore;
		_roomSelectionService = roomSelectionService;
		_combinableRoomManager = combinableRoomManager;
		_activeDocumentTracker = activeDocumentTracker;
		_eventAggregator = eventAggregator;
		_poFactory = poFactory;
		_stateMachine = stateMachine;
		_roomGroupsToPOMappingStore = roomGroupsToPOMappingStore;
		_roomConfigManager = roomConfigManager;
		_windowGovernor = windowGovernor;
	}
}
}
