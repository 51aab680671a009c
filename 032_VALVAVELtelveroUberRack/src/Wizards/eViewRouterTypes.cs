namespace VALVAVEL.telvero.UberRack.Wizards
{
	// The state variables of the routers by their width (two to eight channels; eViewRouterTypes
	// is the three-channel one): the route source of the first channel leads each.
	public enum eViewRouterTwoTypes : ushort { kInputRouteIndex = 0 }
	public enum eViewRouterTypes : ushort { kInputRouteIndex = 0 }
	public enum eViewRouterFourTypes : ushort { kInputRouteIndex = 0 }
	public enum eViewRouterFiveTypes : ushort { kInputRouteIndex = 0 }
	public enum eViewRouterSixTypes : ushort { kInputRouteIndex = 0 }
	public enum eViewRouterSevenTypes : ushort { kInputRouteIndex = 0 }
	public enum eViewRouterEightTypes : ushort { kInputRouteIndex = 0 }
}
