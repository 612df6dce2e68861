/*
 * Defines the size, point and noise-level property objects of the video filters, and only
 * IntegerSize has state of its own. Its Width and Height go to a storage object while there is no
 * native handle, or while its container reports storage, and otherwise straight to the native
 * object by property name. VCL_PopulateStorage copies the native values into storage, and
 * VCL_PopulateFromStorage clears storage and writes the assigned values back. Every IntegerSize
 * constructor but two ends in Assign, which sets up storage and copies another instance. MaskSize,
 * Point and WienerNoiseLevels only pass their arguments to VclProperty.
 */
using System;
using Vcl;

namespace Ixvotix.VideoLab
{
	/// <summary>
	/// Width and height in whole pixels. Held in storage until a native object exists, then read
	/// and written on it.
	/// </summary>
	[System.ComponentModel.Description( "Integer size properties class." )]
	public class IntegerSize : Vcl.VclProperty
	{
		/// <summary>
		/// Each field records whether it was set, so restoring and Assign copy only the assigned
		/// values.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<int> Width;
			public VclTmpStorage<int> Height;
		} __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ ATemp = new __T_VCL_TMP_STORAGE__();
				// The getters still read the handle here, because the field is assigned only after
				// these copies.
				if( Get_Own_Handle() != 0 )
				{
					ATemp.Width.Set( Width );
					ATemp.Height.Set( Height );
				}

				__VCL_TMP_Storage__ = ATemp;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 )
			{
				__T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
				if( Temp != null )
				{
					// Cleared first, so the setters write to the native object.
					__VCL_TMP_Storage__ = null;
					// Width is written before Height; an unassigned one keeps its native value.
					if( Temp.Width.IsAssigned() )
						Width = Temp.Width.Get();

					if( Temp.Height.IsAssigned() )
						Height = Temp.Height.Get();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		[System.ComponentModel.Description( "Width." )]
		public int Width
		{
			get
			{
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.Width.Get();

				// With neither storage nor handle the width reads as 0.
				return Get_Own_Handle() != 0 ? Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Width" ) : 0;
			}
			set
			{
				// Storage is created only when there is no handle; with a handle and no storage
				// the value is written to the native property.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Width.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Width", value );
			}
		}

		[System.ComponentModel.Description( "Height." )]
		public int Height
		{
			get
			{
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.Height.Get();

				return Get_Own_Handle() != 0 ? Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Height" ) : 0;
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Height.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Height", value );
			}
		}

		/// <summary>
		/// Takes this object's storage from its container, then copies other: its assigned stored
		/// values, or its native values.
		/// </summary>
		void Assign( IVclContainer container, IntegerSize other )
		{
			// When the container holds storage, this object gets fresh storage too, so the writes
			// below land in storage and not on the native object.
			if( container != null && container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( (object)other == null )
				return;

			// Stored values of other take precedence, and its native values are not read; e.g.
			// other stores Width 640 with no Height, so only Width becomes 640.
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.Width.IsAssigned() )
					Width = other.__VCL_TMP_Storage__.Width.Get();

				if( other.__VCL_TMP_Storage__.Height.IsAssigned() )
					Height = other.__VCL_TMP_Storage__.Height.Get();

				return;
			}

			if( other.Get_Own_Handle() == 0 ) // It is from a constant. Don't copy
				return;

			// Here other reads its native values through its own getters.
			Width = other.Width;
			Height = other.Height;
		}

		/// <summary>
		/// This constructor skips Assign, so it starts without storage.
		/// </summary>
		public IntegerSize( int handle ) : base( handle )
		{
		}

		public IntegerSize( IVclContainer container, int handle, IntegerSize other ) : base( container, handle, other )
		{
			Assign( container, other );
		}

		public IntegerSize( IVclContainer container, int handle ) : base( container, handle )
		{
			Assign( container, null );
		}

		public IntegerSize( IVclContainer container, string property_name, IntegerSize other ) : base( container, property_name, other )
		{
			Assign( container, other );
		}

		public IntegerSize( IVclContainer container, string property_name ) : base( container, property_name )
		{
			Assign( container, null );
		}

		public IntegerSize( IVclContainer container ) : base( container )
		{
			Assign( container, null );
		}

		/// <summary>No handle exists yet, so storage is always created.</summary>
		public IntegerSize()
		{
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		}
	}

	/// <summary>Size of a filter's mask.</summary>
	[System.ComponentModel.Description( "Mask size properties class." )]
	public class MaskSize : Vcl.VclProperty
	{
		public MaskSize( IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public MaskSize( IVclContainer container, string property_name, MaskSize other ) : base( container, property_name, other )
		{
		}
	}

	/// <summary>A point of a filter, such as its anchor.</summary>
	[System.ComponentModel.Description( "Point properties class." )]
	public class Point : Vcl.VclProperty
	{
		public Point( IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public Point( IVclContainer container, string property_name, Point other ) : base( container, property_name, other )
		{
		}
	}

	/// <summary>Noise levels of a Wiener filter.</summary>
	[System.ComponentModel.Description( "Wiener noise levels properties class." )]
	public class WienerNoiseLevels : Vcl.VclProperty
	{
		public WienerNoiseLevels( IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public WienerNoiseLevels( IVclContainer container, string property_name, WienerNoiseLevels other ) : base( container, property_name, other )
		{
		}
	}
}
