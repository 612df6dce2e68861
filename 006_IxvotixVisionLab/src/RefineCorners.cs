/*
 * Holds the corner refinement settings: an Enabled flag and three child property objects (window
 * size, zero zone and termination criteria). While no native handle is owned, Enabled is kept in a
 * temporary storage object. Once a handle exists, it is read and written through the native
 * property calls by name. VCL_PopulateStorage takes a snapshot of the native value into storage,
 * and VCL_PopulateFromStorage writes buffered values back and drops the storage. Constructors
 * build storage whenever the container reports storage, so buffering passes down from parent to
 * children.
 */
using System;
using System.Runtime.InteropServices;

using Vcl;

namespace Ixvotix.VisionLab
{
	/// <summary>
	/// Class for Contour Refinement parameters.
	/// </summary>
	[System.ComponentModel.Description( "Class for Contour Refinement parameters." )]
	public class RefineCorners : Vcl.VclProperty
	{
		/// <summary>
		/// Buffer for values set while there is no native handle. Each slot records whether it was
		/// assigned, so only the values the user actually set are written back later.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<bool> Enabled;
		} __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;


		private SearchWindowSize __m_VCL_WindowSize;
		private ZeroZoneSize __m_VCL_ZeroZone;
		private TerminationCriteria __m_VCL_TerminationCriteria;


		/// <summary>
		/// Reports true exactly while the temporary storage object exists. Child properties check
		/// this on their container to decide whether they must buffer too.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		public override bool Get_Has_Storage()
		{
			if(__VCL_TMP_Storage__ == null)
				return false;

			return true;
		}
		public override void VCL_PopulateStorage( [MarshalAs(UnmanagedType.I1)] bool InvalidateHandle)
		{
			if(__VCL_TMP_Storage__ == null)
			{
				// The snapshot is built in a local and published only at the end. That way the
				// Enabled getter below still sees null storage and reads the native value instead
				// of the empty buffer.
				__T_VCL_TMP_STORAGE__ ATemp = new __T_VCL_TMP_STORAGE__();
				// Without a handle there is no native value to copy, so the storage starts out
				// empty and every slot stays unassigned.
				if ( Get_Own_Handle() != 0 )
				{
					ATemp.Enabled.Set( Enabled );
				}

				__VCL_TMP_Storage__ = ATemp;
			}

			// The base call runs even when storage already existed, so it can deal with the
			// children and the handle whether or not a new snapshot was taken.
			base.VCL_PopulateStorage(InvalidateHandle);
		}
		public override void VCL_PopulateFromStorage()
		{
			// Write-back only happens when a handle exists. Without one, the storage is kept as
			// is, so buffered values are not lost.
			if( Get_Own_Handle() != 0)
			{
				__T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
				if(Temp != null)
				{
					// Storage is cleared before Enabled is assigned. With no storage and a handle,
					// the setter takes the native path instead of writing the value back into the
					// buffer it came from.
					__VCL_TMP_Storage__ = null;
					// Only a value that was actually set in storage is written back. An unassigned
					// Enabled leaves the native value untouched.
					if( Temp.Enabled.IsAssigned() )
						Enabled = Temp.Enabled.Get();

					if( (Temp as IDisposable) != null )
						(Temp as IDisposable).Dispose();

				}
			}

            base.VCL_PopulateFromStorage();
		}

		[return: MarshalAs(UnmanagedType.I1)]
	    protected override bool Get_Lazy_Children_Assignment()
		{
			return true;
		}
        /// <summary>
        /// The setter wraps the given value in a new SearchWindowSize owned by this object under
        /// the name WindowSize, rather than keeping the caller's instance.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ), System.ComponentModel.Browsable( true )]
        [System.ComponentModel.Description( "Size of the search window of each pyramid level." )]
        [System.ComponentModel.Editor( typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) )]
        public SearchWindowSize WindowSize
        {
            get
            {
                return __m_VCL_WindowSize;
            }
            set
            {
                __m_VCL_WindowSize = new SearchWindowSize( this, "WindowSize", value);
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ), System.ComponentModel.Browsable( true )]
        [System.ComponentModel.Description( "Half size of the dead region in the middle of the search zone." )]
        [System.ComponentModel.Editor( typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) )]
        public ZeroZoneSize ZeroZone
        {
            get
            {
                return __m_VCL_ZeroZone;
            }
            set
            {
                __m_VCL_ZeroZone = new ZeroZoneSize( this, "ZeroZone", value);
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ), System.ComponentModel.Editor( typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.Description( "Criteria for terminating the refinement." )]
        public TerminationCriteria TerminationCriteria
        {
            get
            {
                return __m_VCL_TerminationCriteria;
            }
            set
            {
                __m_VCL_TerminationCriteria = new TerminationCriteria( this, "TerminationCriteria", value);
            }
        }
        /// <summary>
        /// Read order: buffered value first, then the native integer property, then false when
        /// there is neither storage nor a handle. The native value is treated as true when it is
        /// non-zero, for example 2 reads as true.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ), System.ComponentModel.DefaultValue( false ), System.ComponentModel.Editor( typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.Description( "Enables/Disables the refinement of the corners." )]
        public bool Enabled
        {
			[return: MarshalAs(UnmanagedType.I1)]
            get
            {
                __T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
                if(Temp != null)
                    return Temp.Enabled.Get();

                if ( Get_Own_Handle() != 0 )
                    return ( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled") != 0);
                else
                    return false;
            }
            [param: MarshalAs(UnmanagedType.I1)]
            set
            {
				// With no handle and no storage yet, storage is created on demand, so the value is
				// kept until a handle exists.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
    				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                // Whenever storage exists, the value goes only into the buffer, even if a handle
                // is also present. The native call is reached only when storage is absent.
                __T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
                if(Temp != null)
                {
                    Temp.Enabled.Set(value);
                    return;
                }



				// true is sent as 1 and false as 0.
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
            }
        }

        /// <summary>
        /// The handle-only constructor never creates storage, so Enabled goes directly to the
        /// native object from the start.
        /// </summary>
        public RefineCorners( int handle ) : base( handle )
        {
            try
            {
                __m_VCL_WindowSize = new SearchWindowSize( this, "WindowSize");
		        __m_VCL_ZeroZone = new ZeroZoneSize( this, "ZeroZone");
		        __m_VCL_TerminationCriteria = new TerminationCriteria( this, "TerminationCriteria");
            }
            catch
            {
                // Any failure while creating the children disposes what was built so far,
                // including the children already created, before rethrowing.
                Dispose( true );
                throw;
            }
		}

        /// <summary>
        /// Copy constructor: it creates fresh children copied from the other object's children,
        /// then copies Enabled in a way that depends on where the other object keeps its value.
        /// </summary>
        public RefineCorners( IVclContainer container, int handle, RefineCorners other ) : base( container, handle, other )
        {
            try
            {
                // If the container is buffering, this object buffers too, so values copied below
                // land in storage rather than in a native object that may not be ready.
                if( container.Get_Has_Storage())
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                if((object)other == null)
					return;

                __m_VCL_WindowSize = new SearchWindowSize( this, "WindowSize", other.WindowSize);
		        __m_VCL_ZeroZone = new ZeroZoneSize( this, "ZeroZone", other.ZeroZone);
		        __m_VCL_TerminationCriteria = new TerminationCriteria( this, "TerminationCriteria", other.TerminationCriteria);

                // When the other object is buffering, only an Enabled value it actually set is
                // copied. An unassigned flag is skipped, so it does not overwrite this object's
                // default.
                if(other.__VCL_TMP_Storage__ != null )
                {
                    if( ! other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
                    	return;

                    Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
                    return;
                }

                if( !other.Get_Has_Storage() &&( other.Get_Own_Handle() == 0 )) // It is from a constant. Don't copy
    	        	return;

				// In the remaining case the other object has no storage but owns a handle, so its
				// getter reads the native value.
				Enabled = other.Enabled;


			}
            catch
            {
                Dispose( true );
                throw;
            }
        }

        /// <summary>
        /// Same as the handle-only form, but buffering follows the container.
        /// </summary>
        public RefineCorners( IVclContainer container, int handle ) : base( container, handle )
        {
            try
            {
                if( container.Get_Has_Storage())
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                __m_VCL_WindowSize = new SearchWindowSize( this, "WindowSize");
		        __m_VCL_ZeroZone = new ZeroZoneSize( this, "ZeroZone");
		        __m_VCL_TerminationCriteria = new TerminationCriteria( this, "TerminationCriteria");
            }
            catch
            {
                Dispose( true );
                throw;
            }
		}

        /// <summary>
        /// Same copy logic as the handle-based copy constructor, but the object is tied to its
        /// container by property name.
        /// </summary>
        public RefineCorners( IVclContainer container, string property_name, RefineCorners other ) : base( container, property_name, other )
        {
            try
            {
                if( container.Get_Has_Storage())
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                if((object)other == null)
					return;

                __m_VCL_WindowSize = new SearchWindowSize( this, "WindowSize", other.WindowSize);
		        __m_VCL_ZeroZone = new ZeroZoneSize( this, "ZeroZone", other.ZeroZone);
		        __m_VCL_TerminationCriteria = new TerminationCriteria( this, "TerminationCriteria", other.TerminationCriteria);

                if(other.__VCL_TMP_Storage__ != null )
                {
                    if( ! other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
                    	return;

                    Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
                    return;
                }

                if( !other.Get_Has_Storage() &&( other.Get_Own_Handle() == 0 )) // It is from a constant. Don't copy
    	        	return;

				Enabled = other.Enabled;


			}
            catch
            {
                Dispose( true );
                throw;
            }
        }

        /// <summary>
        /// Creates default children bound by name to the container, and buffers only if the
        /// container does.
        /// </summary>
        public RefineCorners( IVclContainer container, string property_name ) : base( container, property_name )
        {
            try
            {
                if( container.Get_Has_Storage())
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                __m_VCL_WindowSize = new SearchWindowSize( this, "WindowSize");
		        __m_VCL_ZeroZone = new ZeroZoneSize( this, "ZeroZone");
		        __m_VCL_TerminationCriteria = new TerminationCriteria( this, "TerminationCriteria");
            }
            catch
            {
                Dispose( true );
                throw;
            }
		}

        /// <summary>
        /// The container-only form follows the same buffering rule as the other container
        /// constructors.
        /// </summary>
        public RefineCorners( IVclContainer container ) : base( container )
        {
            try
            {
                if( container.Get_Has_Storage())
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                __m_VCL_WindowSize = new SearchWindowSize( this, "WindowSize");
		        __m_VCL_ZeroZone = new ZeroZoneSize( this, "ZeroZone");
		        __m_VCL_TerminationCriteria = new TerminationCriteria( this, "TerminationCriteria");
            }
            catch
            {
                Dispose( true );
                throw;
            }
		}

        /// <summary>
        /// The parameterless constructor always starts buffering, because no handle exists yet.
        /// Every value set before a handle is attached is held in storage.
        /// </summary>
        public RefineCorners() 
        {
            try
            {
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                __m_VCL_WindowSize = new SearchWindowSize( this, "WindowSize");
		        __m_VCL_ZeroZone = new ZeroZoneSize( this, "ZeroZone");
		        __m_VCL_TerminationCriteria = new TerminationCriteria( this, "TerminationCriteria");
            }
            catch
            {
                Dispose( true );
                throw;
            }
		}

#region Composite properties functions
#endregion
        /// <summary>
        /// Disposes the three children first and then the storage, checking each for null because a
        /// constructor may have failed before creating it.
        /// </summary>
        void VCL_Dispose()
		{
            if( __m_VCL_WindowSize != null )
                __m_VCL_WindowSize.Dispose();
		    
            if( __m_VCL_ZeroZone != null )
                __m_VCL_ZeroZone.Dispose();
		    
            if( __m_VCL_TerminationCriteria != null )
                __m_VCL_TerminationCriteria.Dispose();
		    
		    if( __VCL_TMP_Storage__ != null )
		        (__VCL_TMP_Storage__ as IDisposable ) ?.Dispose();
				    
		}

        /// <summary>
        /// On explicit disposal the managed children are released, and base.Dispose(true) runs in a
        /// finally block so native cleanup still happens if a child's disposal throws. On
        /// finalization only the base is called.
        /// </summary>
        protected override void Dispose( [MarshalAs(UnmanagedType.I1)] bool Disposing )
        {
            if ( Disposing )
            {
    		    try
    		    {
                    VCL_Dispose();
                }
                finally
                {
    		        base.Dispose( true );
                }
            }
            else
		        base.Dispose( false );
        }
	}
} // Ixvotix.VisionLab
