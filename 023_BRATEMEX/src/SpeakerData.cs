using System;
using System.IO;

namespace BRATEMEX
{
	//-----------------------------------------------------------------------------
	// SpeakerData
	// contains all data relevant for a speaker model and a speaker instance
	//-----------------------------------------------------------------------------
	internal class SpeakerData	// +-+ 1.3.0
	{
		public SpeakerData()
		{
			// initialize 14 values to zero
			nComp     = 1;
			SpX       = 0.0f;			// cartesian coordinates of the speaker position
			SpY       = 0.0f;
			SpZ       = 0.0f;
			SpHor     = 0.0f;			// speaker orientation in horizonatal direction
			SpVer     = 0.0f;			// speaker orientation in vertical direction
			SpRot     = 0.0f;			// twist of the speaker in the axis given by (SpHor,SpVer)
			bActive   = false;
			bSelected = false;
			Power     = 0.0f;
			bLoadDll  = false;
			bNomCoverage = false;
			Path      = null;

			nVertices = 0;
			nEdges    = 0;
			IsSymmetric = 0;
			SymmAxis    = 0.0f;
			EdgeList    = null;
			VertexList  = null;
			IPValue     = null;
			nIPV		= 0;

			// If allocation fails, a message is shown and the constructor returns, leaving the
			// model arrays null.
			try
			{
				nModel  = new int    [14];
				fNC     = new Point3d[14,10];
				fXc     = new Point3d[14,2];
			}
			catch( Exception e )
			{
				System.Windows.Forms.MessageBox.Show( e.Message );
				return;
			}

			// Point3d is a struct, so new arrays already hold zeros. This loop sets them to zero
			// again explicitly.
			for( int i = 0; i < 14; i++ )
			{
				nModel[i] = 0;
				for( int j = 0; j < 5; j++ )
				{
					fNC[i,j].X = 0.0f;
					fNC[i,j].Y = 0.0f;
					fNC[i,j].Z = 0.0f;
				}
				fXc[i,0].X = 0.0f;
				fXc[i,0].Y = 0.0f;
				fXc[i,0].Z = 0.0f;
				fXc[i,1].X = 0.0f;
				fXc[i,1].Y = 0.0f;
				fXc[i,1].Z = 0.0f;
			}
		}

		/// <summary>
		/// Copy constructor. The edge, vertex and IPValue arrays are new arrays filled from the
		/// source, up to its counts, so each count must not exceed its source array's length or
		/// Array.Copy throws. Point3d elements copy by value, and Path shares the same immutable
		/// string.
		/// </summary>
		public SpeakerData( SpeakerData sd )
		{
			nComp        = sd.nComp;
			SpX          = sd.SpX;			// cartesian coordinates of the speaker position
			SpY          = sd.SpY;
			SpZ          = sd.SpZ;
			SpHor        = sd.SpHor;		// speaker orientation in horizonatal direction
			SpVer        = sd.SpVer;		// speaker orientation in vertical direction
			SpRot        = sd.SpRot;		// twist of the speaker in the axis given by (SpHor,SpVer)
			bActive      = sd.bActive;
			bSelected    = sd.bSelected;
			Power        = sd.Power;
			bLoadDll     = sd.bLoadDll;
			bNomCoverage = sd.bNomCoverage;
			Path         = sd.Path;

			IsSymmetric  = sd.IsSymmetric;
			SymmAxis     = sd.SymmAxis;

			// A null source list stays null, and its count is still copied below.
			if( sd.EdgeList != null )
			{
				EdgeList = new CS_EdgeType[sd.nEdges];
				Array.Copy( sd.EdgeList, EdgeList, sd.nEdges );
			}
			else
				EdgeList = null;

			if( sd.VertexList != null )
			{
				VertexList = new CS_VertexType[sd.nVertices];
				Array.Copy( sd.VertexList, VertexList, sd.nVertices );
			}
			else
				VertexList = null;

			if( sd.IPValue != null )
			{
				IPValue = new int[sd.nIPV];
				Array.Copy( sd.IPValue, IPValue, sd.nIPV );
			}
			else
				IPValue = null;

			nVertices = sd.nVertices;
			nEdges    = sd.nEdges;
			nIPV      = sd.nIPV;

			// Fresh arrays, so changes to the copy's model geometry do not reach the source.
			nModel  = new int    [14];
			fNC     = new Point3d[14,10];
			fXc     = new Point3d[14,2];

			for( int i = 0; i < 14; i++ )
			{
				nModel[i] = sd.nModel[i];
				for( int j = 0; j < 10; j++ )
				{
					fNC[i,j] = sd.fNC[i,j];
				}
				fXc[i,0] = sd.fXc[i,0];
				fXc[i,1] = sd.fXc[i,1];
			}
		}

		/// <summary>
		/// Value type, so assigning an element copies its three floats.
		/// </summary>
		internal struct Point3d
		{
			public float X;
			public float Y;
			public float Z;
		};

		//
		// data from Xce file
		//
		public float   SpX;
		public float   SpY;
		public float   SpZ;
		public float   SpHor;
		public float   SpVer;
		public float   SpRot;

		//
		// derived from xce file
		//
		public bool    bActive;		// specifaces if this speaker is included in the system
		public bool    bSelected;	// specifaces if this speaker is currently selected for user input
		public float   Power;		// power scaling reltive to input source

		//
		// check to see if speaker contains an xdll so when it's
		// loaded we know whether to pass it to the system
		//
		public bool   bLoadDll;
		public bool	  bNomCoverage;

		//
		// motor model parameters
		//
		public int [] nModel;			// horizontal and vertical resolution of the model

		public Point3d [,] fNC;			// fVertex[14][10];	// geometry of the motor point sources with nModel
		public Point3d [,] fXc;
		/// <summary>
		/// Set to 1 both here and in the constructor.
		/// </summary>
		public int	nComp = 1;			// for 14 motor system

		//
		// path
		//
		public string Path;	// for CAD display only, not needed for calculation

		//
		// global data
		//
		public int IsSymmetric;
		public float SymmAxis;
		public int   nVertices;
		public int   nEdges;
		public CS_EdgeType 	 [] EdgeList;
		public CS_VertexType [] VertexList;

		// enough space for each modified motor group
		public int		[]	IPValue;	// [EQ]
		public int			nIPV;		// [EQ]
	};
}
