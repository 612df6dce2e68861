/*
 * Wraps a native motion-grid object: Rows and Cols counts (each defaulting to 20), a byte indexer
 * per cell, and a dialog, all reached through the object's handle. While there is no handle, or
 * while storage is active, Rows and Cols are kept in a temporary storage object instead.
 * VCL_PopulateStorage fills that storage from the live values. VCL_PopulateFromStorage writes
 * assigned values back once a handle exists and drops the storage. Constructors given another
 * instance copy its values, from its storage if it has one and otherwise through its properties.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using Vcl;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Ixvotix.VisionLab.Native;

namespace Ixvotix.VisionLab
{
[DescriptionAttribute("Motion Grid parameters class.")]
public class MotionGrid : Vcl.VclProperty
{
/// <summary>
/// True exactly while the temporary storage exists, that is, while Rows and Cols reads and writes
/// go to it instead of to native code.
/// </summary>
public override bool Get_Has_Storage()
{
	return __VCL_TMP_Storage__ != null;
}

/// <summary>
/// Each field records whether it was assigned, so only values that were actually set are written
/// back later.
/// </summary>
class __T_VCL_TMP_STORAGE__
{
	public VclTmpStorage<System.UInt32> Rows;
	public VclTmpStorage<System.UInt32> Cols;
}

__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

/// <summary>
/// If storage already exists it is kept as is, so calling this again does not overwrite values
/// already held. With no handle, the new storage starts with both fields unassigned.
/// </summary>
public override void VCL_PopulateStorage( bool InvalidateHandle )
{
	if( __VCL_TMP_Storage__ == null )
	{
		__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		if( Get_Own_Handle() != 0 )
		{
			// These reads run while __VCL_TMP_Storage__ is still null, so they fetch the native
			// values. The field is assigned only afterwards for that reason.
			__m_VCL_TMP_Storage__.Rows.Set( Rows );
			__m_VCL_TMP_Storage__.Cols.Set( Cols );
		}

		__VCL_TMP_Storage__ = __m_VCL_TMP_Storage__;
	}

	base.VCL_PopulateStorage( InvalidateHandle );
}

/// <summary>
/// Does nothing to the values unless a handle exists, so storage filled before then survives until
/// a handle is present.
/// </summary>
public override void VCL_PopulateFromStorage()
{
	if( Get_Own_Handle() != 0 )
	{
		__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = __VCL_TMP_Storage__; __VCL_TMP_Storage__ = null; if( __m_VCL_TMP_Storage__ != null ) { // __m_VCL_TMP_Storage__ is needed to avoid unassigning it in 2 threads if it is used by OnDelete event
			// The field was cleared just above, so this Rows setter writes to native code rather
			// than back into the storage.
			if( __m_VCL_TMP_Storage__.Rows.IsAssigned() )
				Rows = __m_VCL_TMP_Storage__.Rows.Get();

			if( __m_VCL_TMP_Storage__.Cols.IsAssigned() )
				Cols = __m_VCL_TMP_Storage__.Cols.Get();

			if( __m_VCL_TMP_Storage__ is System.IDisposable )
				(__m_VCL_TMP_Storage__ as System.IDisposable).Dispose();
		}
	}

	base.VCL_PopulateFromStorage();
}

[EditorAttribute( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) )]
[DefaultValueAttribute( 20 )]
[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
[BrowsableAttribute( true )]
[DescriptionAttribute( "Number or rows in the motion grid." )]
public System.UInt32 Rows
{
	get
	{
		// Read order is storage, then the native "Rows" property, then 20, matching
		// DefaultValueAttribute. Without a handle or storage, the result is 20.
		__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = __VCL_TMP_Storage__;
		if( __m_VCL_TMP_Storage__ != null )
		return __m_VCL_TMP_Storage__.Rows.Get();

		else if( Get_Own_Handle() != 0 )
			return (UInt32)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Rows" );

		return 20;
	}

	set
	{
		// With no handle, a write creates storage on demand, so the value is kept and applied
		// later. With a handle and no storage, the value goes straight to native code as an Int32.
		if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = __VCL_TMP_Storage__;
		if( __m_VCL_TMP_Storage__ != null )
		__m_VCL_TMP_Storage__.Rows.Set( value );

		else Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Rows", (Int32)value );
	}
}

[EditorAttribute( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) )]
[DefaultValueAttribute( 20 )]
[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
[BrowsableAttribute( true )]
[DescriptionAttribute( "Number or columns in the motion grid." )]
public System.UInt32 Cols
{
	get
	{
		// Same order as Rows: storage, then native "Cols", then 20.
		__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = __VCL_TMP_Storage__;
		if( __m_VCL_TMP_Storage__ != null )
		return __m_VCL_TMP_Storage__.Cols.Get();

		else if( Get_Own_Handle() != 0 )
			return (UInt32)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Cols" );

		return 20;
	}

	set
	{
		// Same rule as the Rows setter: without a handle the value is held in storage.
		if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = __VCL_TMP_Storage__;
		if( __m_VCL_TMP_Storage__ != null )
		__m_VCL_TMP_Storage__.Cols.Set( value );

		else Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Cols", (Int32)value );
	}
}

[DescriptionAttribute( "Allows access to a item of the motion grid." )]
[IndexerName( "Items" )]
[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
[BrowsableAttribute( false )]
public byte this[uint X, uint Y]
{
	get
	{
		// Cells are never held in storage. The indexer always goes to native code through the own
		// handle, even while storage is active.
		return Native.TVLMotionGrid.GetItem( Get_Own_Handle(), X, Y );
	}

	set
	{
		Native.TVLMotionGrid.SetItem( Get_Own_Handle(), X, Y, value );
	}
}

[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
[BrowsableAttribute( false )]
public override Vcl.VclBinaryData	InternalData
{
	set
	{
		// Null is stored without changing any owner. Otherwise this object becomes the data's
		// owner.
		fBinaryData = value;
		if( value != null )
			value.SetOwner( this );
	}

	get
	{
		return fBinaryData;
	}
}

[return: MarshalAs(UnmanagedType.U1)]
public bool ShowDialog()
{
	return Native.TVLMotionGrid.ShowDialog( Get_Own_Handle() );
}

public MotionGrid( int handle ) : base( handle )
{
}

/// <summary>
/// Storage is created first when the container keeps storage, so the copied Rows and Cols
/// assignments land in it. On any exception the base is disposed and the exception rethrown.
/// </summary>
public MotionGrid( Vcl.IVclContainer container, int handle, MotionGrid other ) : base( container, handle, other )
{
	try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

	// A null other returns before InternalData is copied.
	if( other == null )
		return;

	__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = other.__VCL_TMP_Storage__;
	// From the other's storage, only the fields it assigned are copied. If the other has neither
	// storage nor a handle, only InternalData is taken.
	if( __m_VCL_TMP_Storage__ != null )
	{
	if( __m_VCL_TMP_Storage__.Rows.IsAssigned() )
		Rows = other.__VCL_TMP_Storage__.Rows.Get();
	if( other.__VCL_TMP_Storage__.Cols.IsAssigned() )
		Cols = other.__VCL_TMP_Storage__.Cols.Get();
	}
	else if ( ( other.Get_Has_Storage() ) || ( other.Get_Own_Handle() != 0 ) )
	{
		Rows = other.Rows;
		Cols = other.Cols;
	}
	InternalData = other.InternalData;
	} catch { base.Dispose( true ); throw; }
}

public MotionGrid( Vcl.IVclContainer container, int handle ) : base( container, handle )
{
	try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

	} catch { base.Dispose( true ); throw; }
}

/// <summary>
/// Same copying as the handle-based copy constructor, but binds by property name.
/// </summary>
public MotionGrid( Vcl.IVclContainer container, string property_name, MotionGrid other ) : base( container, property_name, other )
{
	try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

	if( other == null )
		return;

	__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = other.__VCL_TMP_Storage__;
	if( __m_VCL_TMP_Storage__ != null )
	{
	if( __m_VCL_TMP_Storage__.Rows.IsAssigned() )
		Rows = other.__VCL_TMP_Storage__.Rows.Get();
	if( other.__VCL_TMP_Storage__.Cols.IsAssigned() )
		Cols = other.__VCL_TMP_Storage__.Cols.Get();
	}
	else if ( ( other.Get_Has_Storage() ) || ( other.Get_Own_Handle() != 0 ) )
	{
		Rows = other.Rows;
		Cols = other.Cols;
	}
	InternalData = other.InternalData;
	} catch { base.Dispose( true ); throw; }
}

public MotionGrid( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
{
	try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

	} catch { base.Dispose( true ); throw; }
}

public MotionGrid( Vcl.IVclContainer container ) : base( container )
{
	try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

	} catch { base.Dispose( true ); throw; }
}

public MotionGrid()
{
	try
	{
		// With no container or handle, this instance always starts with storage, so its values are
		// held until VCL_PopulateFromStorage.
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
	} catch { base.Dispose( true ); throw; }
}

void __BeforeDestruction__()
{
	if( __VCL_TMP_Storage__ != null )
	if( __VCL_TMP_Storage__ is System.IDisposable )
		(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
}

/// <summary>
/// The finally block makes sure base.Dispose(true) runs even if releasing the storage throws.
/// </summary>
protected override void Dispose( bool disposing )
{
	if( disposing )
	try
	{
		__BeforeDestruction__();
	}
	finally
	{
		base.Dispose( true );
	}
	else base.Dispose( false );
}

}
}
