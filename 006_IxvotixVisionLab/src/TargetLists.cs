using System.ComponentModel;
using Ixvotix.VideoLab;
using Ixvotix.VisionLab.Native;

namespace Ixvotix.VisionLab
{
	/// <summary>
	/// The targets that FindTargets found in a frame. Read in the TargetsFound event; the list lasts
	/// until the next frame's replaces it.
	/// </summary>
	[Description( "List of found targets." )]
	public class FindTargetList : BaseTargetList
	{
		[System.Runtime.CompilerServices.IndexerName( "Items" )]
		[Description( "Allows access to a target from the list." )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public FloatPoint this[ int Index ]
		{
			get { return TVLFindTargetList.GetItem( Get_Own_Handle(), Index ); }
		}

		public FindTargetList( int handle ) : base( handle )
		{
		}
	}

	/// <summary>The targets that TrackTargets starts tracking from.</summary>
	[Description( "List of targets to track." )]
	public class TargetList : BaseTargetList
	{
		public void Clear()
		{
			TVLTargetList.Clear( Get_Own_Handle() );
		}

		public void Add( FloatPoint Target )
		{
			TVLTargetList.Add( Get_Own_Handle(), Target );
		}

		public TargetList( int handle ) : base( handle )
		{
		}
	}

	/// <summary>
	/// Where each target of TrackTargets went in a frame. Read in the TargetsTracked event; the list
	/// lasts until the next frame's replaces it.
	/// </summary>
	[Description( "List of tracked targets." )]
	public class TrackTargetList : Vcl.VclProperty
	{
		[Description( "Count of items in the list." )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Count
		{
			get { return TVLTrackTargetList.GetVC_Count( Get_Own_Handle() ); }
		}

		[System.Runtime.CompilerServices.IndexerName( "Items" )]
		[Description( "Allows access to a tracked target from the list." )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TrackTargetItem this[ int Index ]
		{
			get { return TVLTrackTargetList.GetItem( Get_Own_Handle(), Index ); }
		}

		public TrackTargetList( int handle ) : base( handle )
		{
		}
	}

	/// <summary>Half size of the dead region in the middle of the search window; as SearchWindowSize.</summary>
	[Description( "Zero Zone Size properties class." )]
	public class ZeroZoneSize : IntegerSize
	{
		public ZeroZoneSize( Vcl.IVclContainer container, string property_name, ZeroZoneSize other ) : base( container, property_name, other )
		{
		}

		public ZeroZoneSize( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public ZeroZoneSize()
		{
		}
	}

	/// <summary>Carries the tracked targets of a frame.</summary>
	public class TrackTargetsNotifyEventArgs : System.EventArgs
	{
		private TrackTargetList _m_Targets;
		public TrackTargetList Targets { get { return _m_Targets; } }

		public TrackTargetsNotifyEventArgs( TrackTargetList _a_Targets )
		{
			_m_Targets = _a_Targets;
		}
	}
}
