namespace VALVAVEL.telvero.UberRack.Wizards
{
	/// <summary>
	/// The modules the configuration wizard puts into the program, named by their place in the
	/// wizard and valued as the DriveRack module classes (UberRackTables.eObjTypes) that do the job.
	/// The device has no VCA or system-health module: those two inserts are a plain pass-through
	/// (wire) like the mixer insert. The eight output route children are the outputs 1 to 8.
	/// </summary>
	public enum eClassID : ushort
	{
		kInputRouter = (ushort)UberRackTables.eObjTypes.ObjClassInputRouter,
		kInputMixer = (ushort)UberRackTables.eObjTypes.ObjClassInputMixer,
		kMixerInsert = (ushort)UberRackTables.eObjTypes.ObjClassWire,
		kVCAInsert = (ushort)UberRackTables.eObjTypes.ObjClassWire,
		kSystemHealthMonitoringInsert = (ushort)UberRackTables.eObjTypes.ObjClassWire,
		kDelayInputInsert = (ushort)UberRackTables.eObjTypes.ObjClass680InDelayMono,
		kEQInsert = (ushort)UberRackTables.eObjTypes.ObjClassGEQ31Mono,
		kInPeqPrePt2 = (ushort)UberRackTables.eObjTypes.ObjClassGEQ31Mono,
		kPeqInsert = (ushort)UberRackTables.eObjTypes.ObjClassPEQ9BandMono,
		kInPeqParamPrePt2 = (ushort)UberRackTables.eObjTypes.ObjClassPEQ9BandMono,
		kAutoLimitInsert = (ushort)UberRackTables.eObjTypes.ObjClassAGCMono,
		kAFSInsert = (ushort)UberRackTables.eObjTypes.ObjClassIIAFB12Mono,
		kCompLimInsert = (ushort)UberRackTables.eObjTypes.ObjClassCompMono,
		kOutputCompLimInsert = (ushort)UberRackTables.eObjTypes.ObjClassOILimMono,
		kFromRouterOChild1 = (ushort)UberRackTables.eObjTypes.ObjClassOutput_1,
		kFromRouterOChild2 = (ushort)UberRackTables.eObjTypes.ObjClassOutput_2,
		kFromRouterOChild3 = (ushort)UberRackTables.eObjTypes.ObjClassOutput_3,
		kFromRouterOChild4 = (ushort)UberRackTables.eObjTypes.ObjClassOutput_4,
		kFromRouterOChild5 = (ushort)UberRackTables.eObjTypes.ObjClassOutput_5,
		kFromRouterOChild6 = (ushort)UberRackTables.eObjTypes.ObjClassOutput_6,
		kFromRouterOChild7 = (ushort)UberRackTables.eObjTypes.ObjClassOutput_7,
		kFromRouterOChild8 = (ushort)UberRackTables.eObjTypes.ObjClassOutput_8
	}
}
