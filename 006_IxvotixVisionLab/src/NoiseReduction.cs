/*
 * Wraps a native noise-reduction object. Its Enabled flag (default true) is held in a temporary
 * storage object while there is no handle or while storage is active, and native code keeps it as
 * an integer 1 or 0. MaskSize, Anchor and NoiseLevels are sub-objects built with this instance as
 * owner plus a property name. Each setter rebuilds its sub-object, and __BeforeDestruction__
 * disposes all three. VCL_PopulateStorage and VCL_PopulateFromStorage move Enabled between storage
 * and native code, and copy constructors take it from the other's storage or property.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using Vcl;
using Ixvotix.VisionLab.Native;
using Ixvotix.VideoLab;

namespace Ixvotix.VisionLab
{
[DescriptionAttribute("Noise Reduction parameters class.")]
public class NoiseReduction : Vcl.VclProperty
{
/// <summary>
/// True exactly while Enabled reads and writes go to the temporary storage instead of native code.
/// </summary>
public override bool Get_Has_Storage()
{
	return __VCL_TMP_Storage__ != null;
}

class __T_VCL_TMP_STORAGE__
{
	/// <summary>
	/// Only Enabled is held here. The three sub-objects are not part of this storage.
	/// </summary>
	public VclTmpStorage<System.Boolean> Enabled;
}

__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

/// <summary>
/// Existing storage is kept unchanged. New storage is seeded from native code only when a handle
/// exists.
/// </summary>
public override void VCL_PopulateStorage( bool InvalidateHandle )
{
	if( __VCL_TMP_Storage__ == null )
	{
		__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		if( Get_Own_Handle() != 0 )
		{
			// This read runs before __VCL_TMP_Storage__ is assigned, so it returns the native
			// value and not the new storage.
			__m_VCL_TMP_Storage__.Enabled.Set( Enabled );
		}

		__VCL_TMP_Storage__ = __m_VCL_TMP_Storage__;
	}

	base.VCL_PopulateStorage( InvalidateHandle );
}

/// <summary>
/// Values are replayed only once a handle exists. Without one, the storage stays in place.
/// </summary>
public override void VCL_PopulateFromStorage()
{
	if( Get_Own_Handle() != 0 )
	{
		__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = __VCL_TMP_Storage__; __VCL_TMP_Storage__ = null; if( __m_VCL_TMP_Storage__ != null ) { // __m_VCL_TMP_Storage__ is needed to avoid unassigning it in 2 threads if it is used by OnDelete event
			// The field is already null here, so the Enabled setter writes to native code instead
			// of back into storage.
			if( __m_VCL_TMP_Storage__.Enabled.IsAssigned() )
				Enabled = __m_VCL_TMP_Storage__.Enabled.Get();

			if( __m_VCL_TMP_Storage__ is System.IDisposable )
				(__m_VCL_TMP_Storage__ as System.IDisposable).Dispose();
		}
	}

	base.VCL_PopulateFromStorage();
}

[EditorAttribute( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) )]
[DescriptionAttribute( "Size of the mask to be used by the noise reduction." )]
[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
[BrowsableAttribute( true )]
public Ixvotix.VideoLab.MaskSize MaskSize
{
	// The setter keeps nothing of the assigned object except as a source. The property afterwards
	// returns a new wrapper bound to this instance under "MaskSize", not the object that was
	// assigned.
	get { return __m_VCL_MaskSize; }
	set { __m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize", value); }
}

/// <summary>
/// Held by this instance and disposed in __BeforeDestruction__.
/// </summary>
Ixvotix.VideoLab.MaskSize __m_VCL_MaskSize;

[EditorAttribute( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) )]
[DescriptionAttribute( "Anchor cell for the noise reduction mask." )]
[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
[BrowsableAttribute( true )]
public Ixvotix.VideoLab.Point Anchor
{
	get { return __m_VCL_Anchor; }
	// As with MaskSize, the assigned value only seeds a new wrapper named "Anchor".
	set { __m_VCL_Anchor = new Ixvotix.VideoLab.Point(this, "Anchor", value); }
}

/// <summary>
/// Held by this instance and disposed in __BeforeDestruction__.
/// </summary>
Ixvotix.VideoLab.Point __m_VCL_Anchor;

[EditorAttribute( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) )]
[DescriptionAttribute( "Noise levels for the noise removal Wiener filter." )]
[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
[BrowsableAttribute( true )]
public Ixvotix.VideoLab.WienerNoiseLevels NoiseLevels
{
	get { return __m_VCL_NoiseLevels; }
	// As with MaskSize, the assigned value only seeds a new wrapper named "NoiseLevels".
	set { __m_VCL_NoiseLevels = new Ixvotix.VideoLab.WienerNoiseLevels(this, "NoiseLevels", value); }
}

Ixvotix.VideoLab.WienerNoiseLevels __m_VCL_NoiseLevels;

[EditorAttribute( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) )]
[DefaultValueAttribute( true )]
[DescriptionAttribute( "Enables/Disables the noise reduction." )]
[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
[BrowsableAttribute( true )]
public System.Boolean Enabled
{
	get
	{
		// Read order is storage, then native "Enabled", then true. Any nonzero native integer
		// reads as true, so a native 2 gives true.
		__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = __VCL_TMP_Storage__;
		if( __m_VCL_TMP_Storage__ != null )
		return __m_VCL_TMP_Storage__.Enabled.Get();

		else if( Get_Own_Handle() != 0 )
			return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0;

		return true;
	}

	set
	{
		// With no handle, a write creates storage on demand. With a handle and no storage, it
		// writes native 1 for true and 0 for false.
		if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = __VCL_TMP_Storage__;
		if( __m_VCL_TMP_Storage__ != null )
		__m_VCL_TMP_Storage__.Enabled.Set( value );

		else Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
	}
}

/// <summary>
/// No storage is created here, so Enabled goes straight to native code through the handle.
/// </summary>
public NoiseReduction( int handle ) : base( handle )
{
	try
	{
	__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
	__m_VCL_Anchor = new Ixvotix.VideoLab.Point(this, "Anchor");
	__m_VCL_NoiseLevels = new Ixvotix.VideoLab.WienerNoiseLevels(this, "NoiseLevels");
	} catch { base.Dispose( true ); throw; }
}

/// <summary>
/// With a null other the constructor returns before the three sub-objects are built, so they stay
/// null. The null checks in __BeforeDestruction__ cover that case.
/// </summary>
public NoiseReduction( Vcl.IVclContainer container, int handle, NoiseReduction other ) : base( container, handle, other )
{
	try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

	if( other == null )
		return;

	__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize", other.MaskSize);
	__m_VCL_Anchor = new Ixvotix.VideoLab.Point(this, "Anchor", other.Anchor);
	__m_VCL_NoiseLevels = new Ixvotix.VideoLab.WienerNoiseLevels(this, "NoiseLevels", other.NoiseLevels);
	__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = other.__VCL_TMP_Storage__;
	if( __m_VCL_TMP_Storage__ != null )
	{
	// An unassigned buffered Enabled in other leaves this instance's Enabled as it is.
	if( !__m_VCL_TMP_Storage__.Enabled.IsAssigned() )
		return;

	Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
	return;
	}
	else if ( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
		return;

	// Reached when other has no storage object but a handle or reported storage, so the value is
	// read through its property.
	Enabled = other.Enabled;
	} catch { base.Dispose( true ); throw; }
}

public NoiseReduction( Vcl.IVclContainer container, int handle ) : base( container, handle )
{
	try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

	__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
	__m_VCL_Anchor = new Ixvotix.VideoLab.Point(this, "Anchor");
	__m_VCL_NoiseLevels = new Ixvotix.VideoLab.WienerNoiseLevels(this, "NoiseLevels");
	} catch { base.Dispose( true ); throw; }
}

/// <summary>
/// Same copying as the handle-based copy constructor, but binds by property name.
/// </summary>
public NoiseReduction( Vcl.IVclContainer container, string property_name, NoiseReduction other ) : base( container, property_name, other )
{
	try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

	if( other == null )
		return;

	__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize", other.MaskSize);
	__m_VCL_Anchor = new Ixvotix.VideoLab.Point(this, "Anchor", other.Anchor);
	__m_VCL_NoiseLevels = new Ixvotix.VideoLab.WienerNoiseLevels(this, "NoiseLevels", other.NoiseLevels);
	__T_VCL_TMP_STORAGE__ __m_VCL_TMP_Storage__ = other.__VCL_TMP_Storage__;
	if( __m_VCL_TMP_Storage__ != null )
	{
	if( !__m_VCL_TMP_Storage__.Enabled.IsAssigned() )
		return;

	Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
	return;
	}
	else if ( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
		return;

	Enabled = other.Enabled;
	} catch { base.Dispose( true ); throw; }
}

public NoiseReduction( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
{
	try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

	__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
	__m_VCL_Anchor = new Ixvotix.VideoLab.Point(this, "Anchor");
	__m_VCL_NoiseLevels = new Ixvotix.VideoLab.WienerNoiseLevels(this, "NoiseLevels");
	} catch { base.Dispose( true ); throw; }
}

public NoiseReduction( Vcl.IVclContainer container ) : base( container )
{
	try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

	__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
	__m_VCL_Anchor = new Ixvotix.VideoLab.Point(this, "Anchor");
	__m_VCL_NoiseLevels = new Ixvotix.VideoLab.WienerNoiseLevels(this, "NoiseLevels");
	} catch { base.Dispose( true ); throw; }
}

/// <summary>
/// The parameterless form always starts with storage, because no handle exists yet.
/// </summary>
public NoiseReduction()
{
	try
	{
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
		__m_VCL_Anchor = new Ixvotix.VideoLab.Point(this, "Anchor");
		__m_VCL_NoiseLevels = new Ixvotix.VideoLab.WienerNoiseLevels(this, "NoiseLevels");
	} catch { base.Dispose( true ); throw; }
}

/// <summary>
/// Disposes the storage first and then each sub-object, skipping any left null by a copy
/// constructor that returned early.
/// </summary>
void __BeforeDestruction__()
{
	if( __VCL_TMP_Storage__ != null )
	if( __VCL_TMP_Storage__ is System.IDisposable )
		(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
	if( __m_VCL_MaskSize != null ) __m_VCL_MaskSize.Dispose();
	if( __m_VCL_Anchor != null ) __m_VCL_Anchor.Dispose();
	if( __m_VCL_NoiseLevels != null ) __m_VCL_NoiseLevels.Dispose();
}

/// <summary>
/// The finally block makes sure base.Dispose(true) runs even if disposing a sub-object throws.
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
