namespace Ixvotix.AudioLab
{
	/// <summary>
	/// The set of switches of a native DirectShow object, such as the audio targets of DSAudioOut.
	/// </summary>
	[System.ComponentModel.Description( "DirectShow switches." )]
	public class DSSwitches : Vcl.VclProperty
	{
		public DSSwitches( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
		}

		public DSSwitches( Vcl.IVclContainer container, int handle, DSSwitches other ) : base( container, handle, other )
		{
		}
	}

	/// <summary>
	/// Additional DirectShow filters of a graph.
	/// </summary>
	[System.ComponentModel.Editor( typeof( DSFilterItemsCollectionEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	public class DSFilterItems : Vcl.VclCollectionProperty<DSFilterItem>
	{
		public DSFilterItems( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public DSFilterItems( Vcl.IVclContainer container, string property_name, DSFilterItems other ) : base( container, property_name, other )
		{
		}
	}

	[System.ComponentModel.Description( "DirectShow filter collection item." )]
	public class DSFilterItem : Vcl.VclCollectionItem
	{
	}
}
