/*
 * Holds the mapping display settings for each model instance, plus static tables that decide which
 * speaker systems and boxes a cluster type and product line may use. The first instance built
 * fills the static description maps and string lists through Initialize, and the static init flag
 * makes later instances skip that work. A lookup goes from cluster type to its allowed system
 * types, which are filtered by the ProductType and Disabled attributes on the enum fields. It then
 * goes from system type to its box list, where the cluster tag on each box entry decides whether
 * that box is kept. CurrentSystemType and CurrentClusterType are static, so every instance and
 * every static helper reads the same values.
 */
using LACUtilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LACModel
{
	public class MappingModel
	{
		public int NumberOfArrays = 2;
		/// <summary>
		/// The constructor fills all four slots, so entries are never null on a constructed model.
		/// </summary>
		public FrequencyInfo[] FrequencyModel = new FrequencyInfo[4];

		public string FlownSubwooferCoverageDirection { get; set; } = "";
		public string FlownSubwooferCalcMethod { get; set; } = "";
		public string FlownSubwooferFrequency { get; set; } = "";

		public bool SubSpacingCtoC { get; set; } = true;

		/// <summary>
		/// Initialize turns this list into strBoxTypesMain. GetAllowableBoxesForSystemType also
		/// hands that list out when a system type has no box table.
		/// </summary>
		private static readonly BoxTypes[] BoxTypesMain = new BoxTypes[]
	{
			BoxTypes.VTX_V25_II, BoxTypes.VTX_V25_II_CS, BoxTypes.VTX_A12, BoxTypes.VTX_A12W, BoxTypes.VTX_V20, BoxTypes.VTX_S28, BoxTypes.VTX_S25
	};
		public static List<string> strBoxTypesMain;
		/// <summary>
		/// Initialize turns this list into strBoxTypesSubSusp in the same order.
		/// </summary>
		private static readonly BoxTypes[] BoxTypesSubSusp = new BoxTypes[]
   {
			BoxTypes.VTX_S28, BoxTypes.VTX_S25, BoxTypes.VTX_B28
   };
		public static List<string> strBoxTypesSubSusp;
		/// <summary>
		/// InitializeGSoEBoxTypes rebuilds this list from scratch on each call, so it follows
		/// whichever product type was passed last.
		/// </summary>
		public static List<string> strBoxTypesSub;

		/// <summary>
		/// The three maps stay null until Initialize runs, so GetBoxTypeFromDescription needs a
		/// MappingModel to have been constructed first.
		/// </summary>
		public static Dictionary<string, SystemTypes> DescriptionSystemTypeMap;
		public static Dictionary<BoxTypes, string> BoxTypesDescriptionMap;
		public static Dictionary<string, BoxTypes> DescriptionBoxTypesMap;

		/// <summary>
		/// Lists the allowed system types for each cluster type before product filtering. Order
		/// matters: the first entry that survives filtering becomes the default in
		/// GetAllowableDefaultSystemType, and list order sets the option order in InitSystemTypes.
		/// A cluster type with no entry here, such as Unknown, makes GetAllowableSystemTypes show a
		/// message and return false.
		/// </summary>
		private static Dictionary<ClusterType, List<SystemTypes>> SystemsByClusterType = new Dictionary<ClusterType, List<SystemTypes>>
		{
			[ClusterType.Flown] = new List<SystemTypes>()
			{
				SystemTypes.VTX_A6, SystemTypes.VTX_A8, SystemTypes.VTX_A12,
				SystemTypes.VTX_V20, SystemTypes.VTX_V25_II, SystemTypes.VTX_V25_II_CS,
				SystemTypes.SRX906LA, SystemTypes.SRX910LA
			},
			[ClusterType.GroundStack] = new List<SystemTypes>()
			{
				SystemTypes.VTX_A6, SystemTypes.VTX_A8, SystemTypes.VTX_A12,
				SystemTypes.VTX_V20, SystemTypes.VTX_V25_II,
				SystemTypes.SRX906LA, SystemTypes.SRX910LA
			},
			[ClusterType.FlownSubs] = new List<SystemTypes>()
			{
				SystemTypes.VTX_B15, SystemTypes.VTX_B18, SystemTypes.VTX_B28,
				SystemTypes.VTX_S25, SystemTypes.VTX_S28
			},
			[ClusterType.GSoE] = new List<SystemTypes>()
			{
				SystemTypes.VTX_B15, SystemTypes.VTX_B18, SystemTypes.VTX_B28,
				SystemTypes.VTX_S25, SystemTypes.VTX_S28,
				SystemTypes.VTX_G28,
				SystemTypes.SRX918S, SystemTypes.SRX928S
			},
		};


		/// <summary>
		/// GetAllowableBoxesForSystemType reads this value to decide which cluster-tagged boxes it
		/// keeps, so set it before asking for boxes.
		/// </summary>
		private static ClusterType _currentClusterType = ClusterType.Unknown;

		public static ClusterType CurrentClusterType
		{
			get
			{
				return _currentClusterType;
			}
			set
			{
				_currentClusterType = value;
			}
		}




        /// <summary>
        /// Sets per-instance defaults, then runs the static setup only if no earlier instance or
        /// lazy call has done it.
        /// </summary>
        public MappingModel()
		{
			MappingGraphType = GraphType.Mapping_Off;
			for (int i = 0; i < 4; i++)
			{
				FrequencyModel[i] = new FrequencyInfo();
			}

			// Seven-row colour legend table: nLev falls from 100 to 0 and ends with a -1 row, and
			// nR, nG and nB give the colour of the row with the same index.
			nLev[0] = 100; nR[0] = 255; nG[0] = 0; nB[0] = 0;
			nLev[1] = 72; nR[1] = 255; nG[1] = 252; nB[1] = 0;
			nLev[2] = 55; nR[2] = 0; nG[2] = 180; nB[2] = 57;
			nLev[3] = 40; nR[3] = 0; nG[3] = 234; nB[3] = 255;
			nLev[4] = 8; nR[4] = 0; nG[4] = 3; nB[4] = 144;
			nLev[5] = 0; nR[5] = 0; nG[5] = 0; nB[5] = 0;
			nLev[6] = -1; nR[6] = 0; nG[6] = 0; nB[6] = 0;

			ProductType = ProductType.VTX_Series;

			// ProductType must already be set here, because Initialize uses it to build the GSoE
			// box list.
			if(init == false)
            {
				Initialize(ProductType);
            }
		}


		public int[] nLev = new int[7];
		public int[] nR = new int[7];
		public int[] nG = new int[7];
		public int[] nB = new int[7];

		public ProductType ProductType { get; set; }
		public bool LockArray { get; set; }
		public bool ShowRays { get; set; }
		public bool RaysShadowing { get; set; }
		public bool ShowProbes { get; set; }
		public float FlownSubwooferCoverageAngle { get; set; }
		
		public GraphType MappingGraphType { get; set; }
		public SplMappingStepsEnum SplMappingStep { get; set; }
		public SignalType SignalType { get; set; }
		public bool ShowSPLODLegends { get; set; }

		/// <summary>
		/// The Description attributes supply the display text, read through GetDescription
		/// elsewhere.
		/// </summary>
		public enum GraphType
		{
			[Description("Mapping Off")]
			Mapping_Off = 0,

			[Description("SPL Mapping")]
			SPL_Mapping = 1,

			[Description("0 dB Isobars")]
			Isobars = 2,

			[Description("SPL Attenuation")]
			SPL_Attenuation = 3,

			[Description("SPL Over Distance")]
			SPL_Over_Distance = 4
		}


		public class FrequencyInfo
		{
			public bool FrequencyCheckbox { get; set; }
			public bool FrequencyRadio { get; set; }
			public bool FrequencyEnabled { get; set; }
		}

		/// <summary>
		/// Static and set only at the very end of Initialize, so a throw partway through leaves it
		/// false.
		/// </summary>
		private static bool init = false;
		/// <summary>
		/// Builds the maps by casting the integers 0 to 16 to SystemTypes and 0 to 29 to BoxTypes.
		/// The enum values must therefore be contiguous from zero, and their descriptions must be
		/// unique, or Dictionary.Add throws ArgumentException. The capacities of 18 and 31 are only
		/// initial sizes.
		/// </summary>
		private static void Initialize(ProductType productType)
		{
			DescriptionSystemTypeMap = new Dictionary<string, SystemTypes>(18);
			for (int n = 0; n < 17; n++)
			{
				SystemTypes systemType = (SystemTypes)n;
				DescriptionSystemTypeMap.Add(systemType.GetDescription(), systemType);
			}

			BoxTypesDescriptionMap = new Dictionary<BoxTypes, string>(31);
			DescriptionBoxTypesMap = new Dictionary<string, BoxTypes>(31);
			for (int i = 0; i < 30; ++i)
			{
				BoxTypes boxType = (BoxTypes)i;
				string description = boxType.GetDescription();
				BoxTypesDescriptionMap.Add(boxType, description);
				DescriptionBoxTypesMap.Add(description, boxType);
			}

			strBoxTypesMain = new List<string>();
			foreach (var boxType in BoxTypesMain)
				strBoxTypesMain.Add(boxType.GetDescription());

			strBoxTypesSubSusp = new List<string>();
			foreach (var boxType in BoxTypesSubSusp)
				strBoxTypesSubSusp.Add(boxType.GetDescription());

			// Runs last, after the description maps exist.
			InitializeGSoEBoxTypes(productType);

			init = true;
		}

		/// <summary>
		/// Gathers box descriptions for every system type allowed under GSoE and the given product.
		/// Unlike GetAllowableBoxesForSystemType, it ignores the cluster tag on each box. If
		/// nothing is allowed, the list stays empty.
		/// </summary>
		public static void InitializeGSoEBoxTypes(ProductType productType)
		{
			strBoxTypesSub = new List<string>();
			List<SystemTypes> allowedSystemTypes = new List<SystemTypes>();
			if (MappingModel.GetAllowableSystemTypes(ClusterType.GSoE, productType, out allowedSystemTypes))
			{
				foreach (var systemType in allowedSystemTypes)
					foreach (var tuple in BoxZeroBySystemType[systemType])
						strBoxTypesSub.Add(tuple.Item1.GetDescription());
			}
		}

		/// <summary>
		/// Lists the boxes for each system type, each tagged with a cluster type. Unknown means the
		/// box fits any cluster type, and any other tag means only that one. List order matters,
		/// because the first box that passes the cluster filter becomes the default box. For
		/// example, VTX_A6 under Flown keeps only VTX_A6 and VTX_B15, while under GroundStack it
		/// keeps all nine.
		/// </summary>
		private static readonly Dictionary<SystemTypes, List<Tuple<BoxTypes, ClusterType>>> BoxZeroBySystemType =
		new Dictionary<SystemTypes, List<Tuple<BoxTypes, ClusterType>>>
		{
			[SystemTypes.SRX906LA] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX906LA, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX918S, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX918S_C, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX928S, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX928S_C, ClusterType.GroundStack)
			},
			[SystemTypes.SRX910LA] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX910LA, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX928S, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX928S_C, ClusterType.GroundStack)
			},
			[SystemTypes.SRX918S] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX918S, ClusterType.GSoE),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX918S_C, ClusterType.GSoE)
			},
			[SystemTypes.SRX928S] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX928S, ClusterType.GSoE),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.SRX928S_C, ClusterType.GSoE)
			},
			[SystemTypes.VTX_A6] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_A6, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B15, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B15_C, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B15G, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B15G_C, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B18, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B18_C, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B28, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B28_C, ClusterType.GroundStack)
			},
			[SystemTypes.VTX_A8] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_A8, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B18, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B18_C, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B28, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B28_C, ClusterType.GroundStack)
			},
			[SystemTypes.VTX_A12] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_A12, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_A12W, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B28, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B28_C, ClusterType.GroundStack)
			},
			[SystemTypes.VTX_V20] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_V20, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_S25, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_S25_C, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B28, ClusterType.GroundStack),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B28_C, ClusterType.GroundStack)
				
			},
			[SystemTypes.VTX_V25_II] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_V25_II, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_S28, ClusterType.Unknown)
			},
			[SystemTypes.VTX_V25_II_CS] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_V25_II_CS, ClusterType.Unknown)
			},
			[SystemTypes.VTX_G28] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_G28, ClusterType.GSoE),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_G28_C, ClusterType.GSoE)
			},
			[SystemTypes.VTX_S25] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_S25, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_S25_C, ClusterType.Unknown)
			},
			[SystemTypes.VTX_S28] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_S28, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_S28_C, ClusterType.Unknown)
			},
			[SystemTypes.VTX_B18] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B18, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B18_C, ClusterType.Unknown),
			},
			[SystemTypes.VTX_B28] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B28, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B28_C, ClusterType.Unknown)
			},
			[SystemTypes.VTX_B15] = new List<Tuple<BoxTypes, ClusterType>>()
			{
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B15, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B15_C, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B15G, ClusterType.Unknown),
				new Tuple<BoxTypes, ClusterType>(BoxTypes.VTX_B15G_C, ClusterType.Unknown),
			}

		};

		/// <summary>
		/// The out value from TryGetValue is what gets returned, so the None assignment is only a
		/// starting value. The description maps must already be built.
		/// </summary>
		public static BoxTypes GetBoxTypeFromDescription(string description)
		{
			BoxTypes boxType = BoxTypes.None;
			DescriptionBoxTypesMap.TryGetValue(description, out boxType);
			return boxType;
		}

		/// <summary>
		/// Shared across all instances, so setting it on one model changes what every other model
		/// and GetDefaultBoxType see.
		/// </summary>
		private static SystemTypes CurrentSystemType{ get; set; }

		public SystemTypes GetCurrentSystemType()
		{
			return CurrentSystemType;
		}

		public bool IsCurrentSystemType(SystemTypes systemType)
		{
			return CurrentSystemType == systemType;
		}

		/// <summary>
		/// A None value is rejected, which leaves the previous system type in place and returns
		/// false.
		/// </summary>
		public bool SetCurrentSystemType(SystemTypes systemType)
		{
			if(systemType != SystemTypes.None)
			{
				CurrentSystemType = systemType;
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// If no allowed system lists the box for this cluster type, the lookup yields None and the
		/// current system type stays unchanged.
		/// </summary>
		public bool SetCurrentSystemType(ClusterType clusterType, ProductType productType, BoxTypes boxType)
		{
			SystemTypes systemType = GetSystemTypeForBoxZeroType(clusterType, productType, boxType);
			return SetCurrentSystemType(systemType);
		}

		/// <summary>
		/// Takes the first box left after cluster filtering, or None if the system type has no
		/// table or every box is filtered out. For example, VTX_A12 gives VTX_A12 under any cluster
		/// type, because that entry is tagged Unknown.
		/// </summary>
		public static BoxTypes GetDefaultBoxTypeForSystemType(ProductType productType, SystemTypes systemType)
		{
			List<BoxTypes> allowableBoxes = new List<BoxTypes>();
			GetAllowableBoxesForSystemType(productType, systemType, ref allowableBoxes);
			BoxTypes boxType = (allowableBoxes.Count() > 0) ? allowableBoxes[0] : BoxTypes.None;

			return boxType;
		}
		
		/// <summary>
		/// The None fallback is also turned into text through GetDescription.
		/// </summary>
		public static string GetDefaultBoxTypeDescriptionForSystemType(ProductType productType, SystemTypes systemType)
		{
			BoxTypes boxType = GetDefaultBoxTypeForSystemType(productType, systemType);
			return boxType.GetDescription();
		}

		/// <summary>
		/// Uses this instance's ProductType but the shared CurrentSystemType.
		/// </summary>
		public BoxTypes GetDefaultBoxTypeForCurrentSystemType()
		{
			return MappingModel.GetDefaultBoxTypeForSystemType(ProductType, CurrentSystemType);
		}

		public bool GetAllowableBoxesForCurrentSystemType(ref List<BoxTypes> boxes)
		{
			return MappingModel.GetAllowableBoxesForSystemType(ProductType, CurrentSystemType, ref boxes);
		}

		/// <summary>
		/// Walks the box table and returns the first allowed system type whose list holds boxType
		/// with a tag of Unknown or clusterType. If a box appears under several allowed systems, it
		/// resolves to the first matching entry met during enumeration. For example, VTX_V25_II_CS
		/// under Flown can only resolve to VTX_V25_II_CS, the only list that holds it. When nothing
		/// matches, the result is None.
		/// </summary>
		public static SystemTypes GetSystemTypeForBoxZeroType(ClusterType clusterType, ProductType productType, BoxTypes boxType)
		{
			SystemTypes systemType = SystemTypes.None;
			List<SystemTypes> allowableSystemTypes;
			if (GetAllowableSystemTypes(clusterType, productType, out allowableSystemTypes))
			{
				foreach (var entry in BoxZeroBySystemType)
				{
					if (allowableSystemTypes.Contains(entry.Key))
					{
						foreach (var tuple in entry.Value)
						{
							if (boxType == tuple.Item1)
							{
								// matching box type with unknown cluster type is valid for any cluster type
								if ((tuple.Item2 == ClusterType.Unknown) || (tuple.Item2 == clusterType))
								{
									systemType = entry.Key;
									return systemType;
								}
							}
						}
					}
				}
			}
			
			return systemType;
		}

		/// <summary>
		/// Static counterpart that depends on the shared CurrentSystemType instead of an instance.
		/// </summary>
		public static BoxTypes GetDefaultBoxType(ProductType productType)
		{
			return MappingModel.GetDefaultBoxTypeForSystemType(productType, CurrentSystemType);
		}

		
		/// <summary>
		/// Passes a null names list, so only the BoxTypes list is filled.
		/// </summary>
		public static bool GetAllowableBoxesForSystemType(ProductType productType, SystemTypes systemType, ref List<BoxTypes> boxes)
		{
			List<string> boxNames = null;
			return GetAllowableBoxesForSystemType(productType, systemType, ref boxNames, ref boxes);
		}

		/// <summary>
		/// Clears both lists, then adds each box whose tag is Unknown or equal to
		/// CurrentClusterType, keeping the table order. It returns true only when at least one box
		/// was added.
		/// </summary>
		public static bool GetAllowableBoxesForSystemType(ProductType productType, SystemTypes systemType, ref List<string> boxNames, ref List<BoxTypes> boxes)
		{
			List<Tuple<BoxTypes, ClusterType>> validBoxes = new List<Tuple<BoxTypes, ClusterType>>();

			if (boxes!=null)
				boxes.Clear();
			if (boxNames != null)
				boxNames.Clear();

			if (MappingModel.BoxZeroBySystemType.TryGetValue(systemType, out validBoxes))
			{
				foreach (var tuple in validBoxes)
				{
					// Example: for SRX906LA with CurrentClusterType Flown, only SRX906LA passes,
					// because the four sub boxes are tagged GroundStack.
					if ((tuple.Item2 == ClusterType.Unknown) || (MappingModel.CurrentClusterType == tuple.Item2))
					{
						boxes.Add(tuple.Item1);
						// This lazy setup lets the static path work before any MappingModel has
						// been constructed.
						if(MappingModel.BoxTypesDescriptionMap == null)
						{
							Initialize(productType);
						}
						if (boxNames != null)
							boxNames.Add(MappingModel.BoxTypesDescriptionMap[tuple.Item1]);
					}
						
				}
			}
			else
			{
				// Because boxNames is passed by ref, the caller receives the shared static list
				// itself, so changing it changes strBoxTypesMain.
				boxNames = MappingModel.strBoxTypesMain;
			}

			return (boxes.Count > 0);
		}

		/// <summary>
		/// Fills the selection view model with the descriptions of the allowed system types, in
		/// table order. A desired system type is selected by its description; otherwise the
		/// index-based setter is used. When the cluster type has no table entry, the user sees the
		/// message from GetAllowableSystemTypes followed by this one.
		/// </summary>
		public static void InitSystemTypes(ClusterType clusterType, ProductType productType, ItemSelectionVM systemTypes, SystemTypes desiredSystemType = SystemTypes.None)
		{
			List<SystemTypes> allowableSystemTypes;
			if (GetAllowableSystemTypes(clusterType, productType, out allowableSystemTypes))
			{
				string[] options = new string[allowableSystemTypes.Count];
				int index = 0;

				systemTypes.Enabled = true;
				foreach (var systemType in allowableSystemTypes)
				{
					options[index++] = systemType.GetDescription();
				}

				if (desiredSystemType != SystemTypes.None)
				{
					systemTypes.SetOptionsAndValueIfDifferent(desiredSystemType.GetDescription(), options);
				}
				else
				{
					systemTypes.SetOptionsAndIndex(options);
				}
			}
			else
			{
				LACUtilities.BaseMessageBox.Show($"Unknown Array Type : {clusterType.GetDescription()}", "Cluster Type");
			}
		}

		/// <summary>
		/// The default is the first filtered entry. For example, Flown gives VTX_A6 whenever that
		/// type passes the product filter.
		/// </summary>
		public static bool GetAllowableDefaultSystemType(ClusterType clusterType, ProductType productType, out SystemTypes defaultSystemType)
		{
			List<SystemTypes> allowableSystemTypes;
			if (GetAllowableSystemTypes(clusterType, productType, out allowableSystemTypes))
			{
				defaultSystemType = allowableSystemTypes[0];

				return true;
			}

			defaultSystemType = SystemTypes.None;
			return false;
		}

		/// <summary>
		/// Returns false both when the cluster type has no entry, after showing a message, and when
		/// filtering leaves nothing, which shows no message.
		/// </summary>
		private static bool GetAllowableSystemTypes(ClusterType clusterType, ProductType productType, out List<SystemTypes> allowableSystemTypes)
		{
			if (!SystemsByClusterType.TryGetValue(clusterType, out allowableSystemTypes))
			{
				LACUtilities.BaseMessageBox.Show("System Type not configured for the selected Array Type");
			}
			else
			{
				allowableSystemTypes = FilterSystemType(productType, allowableSystemTypes);
			}

			return allowableSystemTypes != null && allowableSystemTypes.Count > 0;
		}

		/// <summary>
		/// Works on a copy, so RemoveAll never shrinks the shared static table.
		/// </summary>
		private static List<SystemTypes> FilterSystemType(ProductType productType, List<SystemTypes> allowableSystemTypes)
		{
			var copy = new List<SystemTypes>(allowableSystemTypes);
			copy.RemoveAll(new Predicate<SystemTypes>((SystemTypes systemType) =>
			{
				return (!IsValidSystemType(systemType, productType));
			}));

			return copy;
		}

		/// <summary>
		/// Reads the attributes from the enum field by reflection. Every SystemTypes member checked
		/// here needs a ProductTypeAttribute, and any member marked Disabled is excluded for all
		/// products.
		/// </summary>
		private static bool IsValidSystemType(SystemTypes systemType, ProductType productType)
		{
			var fieldInfo = typeof(SystemTypes).GetField(systemType.ToString());
			ProductTypeAttribute _ProductTypeAttribute = Attribute.GetCustomAttribute(fieldInfo, typeof(ProductTypeAttribute)) as ProductTypeAttribute;
			DisabledAttribute _DisabledAttribute = Attribute.GetCustomAttribute(fieldInfo, typeof(DisabledAttribute)) as DisabledAttribute;

			return _ProductTypeAttribute.Match(productType) && (_DisabledAttribute == null);
		}

		/// <summary>
		/// Per-instance table of which product lines each cluster type offers.
		/// </summary>
		private Dictionary<ClusterType, List<ProductType>> ProductTypeByClusterType = new Dictionary<ClusterType, List<ProductType>>
		{
			[ClusterType.Flown] = new List<ProductType>()
			{
				ProductType.VTX_Series, ProductType.SRX_Series
			},
			[ClusterType.GroundStack] = new List<ProductType>()
			{
				ProductType.VTX_Series, ProductType.SRX_Series
			},
			[ClusterType.FlownSubs] = new List<ProductType>()
			{
				ProductType.VTX_Series
			},
			[ClusterType.GSoE] = new List<ProductType>()
			{
				ProductType.VTX_Series, ProductType.SRX_Series
			}
		};

		/// <summary>
		/// A cluster type not in the table falls back to a new list holding only VTX_Series.
		/// </summary>
		public List<ProductType> GetAllowableProductType(ClusterType clusterType)
		{
			List<ProductType> productTypes = null;
			if(!ProductTypeByClusterType.TryGetValue(clusterType, out productTypes))
			{
				productTypes = new List<ProductType> { ProductType.VTX_Series };
			}

			return productTypes;
		}


	}
}
