/*
 * Wraps the termination settings for an iterative search: a set of termination types, a maximum
 * iteration count and an accuracy epsilon. Values live in a temporary storage object while no
 * native handle is owned or while the container buffers, and are otherwise read and written by
 * name through the native property calls. For example, after the parameterless constructor,
 * setting MaxIteration to 30 only fills storage. Once a handle exists, VCL_PopulateFromStorage
 * clears the storage and sends 30 to the native MaxIteration, while an unassigned Epsilon leaves
 * the native value alone.
 */
using System;
using System.Runtime.InteropServices;

using Vcl;

namespace Ixvotix.VisionLab
{
	/// <summary>
	/// Termination criteria properties class.
	/// </summary>
	[System.ComponentModel.Description( "Termination criteria properties class." )]
	public class TerminationCriteria : Vcl.VclProperty
	{
		/// <summary>
		/// TerminationTypes is buffered as its plain integer form, from AsInt, rather than as the
		/// object itself.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<int> TerminationTypes;
			public VclTmpStorage<int> MaxIteration;
			public VclTmpStorage<double> Epsilon;
		} __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;



		/// <summary>
		/// True exactly while the temporary storage object exists.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		public override bool Get_Has_Storage()
		{
			if(__VCL_TMP_Storage__ == null)
				return false;

			return true;
		}
		/// <summary>
		/// The snapshot is built in a local and published at the end, so the three getters below
		/// still read native values instead of the empty buffer.
		/// </summary>
		public override void VCL_PopulateStorage( [MarshalAs(UnmanagedType.I1)] bool InvalidateHandle)
		{
			if(__VCL_TMP_Storage__ == null)
			{
				__T_VCL_TMP_STORAGE__ ATemp = new __T_VCL_TMP_STORAGE__();
				// With no handle, storage starts empty and all three slots stay unassigned.
				if ( Get_Own_Handle() != 0 )
				{
					ATemp.TerminationTypes.Set( TerminationTypes.AsInt() );
					ATemp.MaxIteration.Set( MaxIteration );
					ATemp.Epsilon.Set( Epsilon );
				}

				__VCL_TMP_Storage__ = ATemp;
			}

			base.VCL_PopulateStorage(InvalidateHandle);
		}
		/// <summary>
		/// Write-back happens only with a handle. Without one, the buffered values are kept for
		/// later.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0)
			{
				__T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
				if(Temp != null)
				{
					// Storage is cleared first, so the setters and the getter below take their
					// native branches instead of writing back into the buffer.
					__VCL_TMP_Storage__ = null;
					// TerminationTypes is restored by calling FromInt on the object the getter
					// returns. With storage cleared and a handle present, that object is built
					// with the handle and the property name.
					if( Temp.TerminationTypes.IsAssigned() )
						TerminationTypes.FromInt( Temp.TerminationTypes.Get() );

					if( Temp.MaxIteration.IsAssigned() )
						MaxIteration = Temp.MaxIteration.Get();

					if( Temp.Epsilon.IsAssigned() )
						Epsilon = Temp.Epsilon.Get();

					// Fields whose slots were never assigned are skipped, so only values the user
					// set override the native ones.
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
        /// The getter builds a new TerminationTypes on each read. From storage it is built from the
        /// bare integer. With a handle it is built with the handle, the property name and the value
        /// just read. With neither it is built from 0.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ), System.ComponentModel.Editor( typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.Description( "Set of termination criteria that will be used." )]
        public TerminationTypes TerminationTypes
        {
            get
            {
                __T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
                if(Temp != null)
					return new TerminationTypes( Temp.TerminationTypes.Get());

				if ( Get_Own_Handle() != 0 )
				{
					// The native flag set is read as an integer and passed to the handle-bound
					// constructor together with the handle and the property name.
					int ATemp = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "TerminationTypes");
					return new TerminationTypes( Get_VCL_Handle(), "TerminationTypes", ATemp );
				}

				// With neither storage nor a handle, the result is an empty set built from 0.
				return new TerminationTypes( 0 );

            }
            set
            {
				// With no handle and no storage, storage is created so the value is kept until a
				// handle exists.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
    				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                // Whenever storage exists the value is only buffered, even if a handle is also
                // present.
                if(__VCL_TMP_Storage__ != null)
                {
					__VCL_TMP_Storage__.TerminationTypes.Set( value.AsInt() );
                    return;
                }



				// The flag set is written to the native object as its integer form from AsInt.
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "TerminationTypes", value.AsInt() );
            }
        }
        /// <summary>
        /// Read order is storage, then the native integer, then 0 when there is neither.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ), System.ComponentModel.Editor( typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.Description( "Number of iterations after which the search will be terminated." )]
        public int MaxIteration
        {
            get
            {
                __T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
                if(Temp != null)
                    return Temp.MaxIteration.Get();

                if ( Get_Own_Handle() != 0 )
                    return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "MaxIteration");
                else
                    return 0;
            }
            set
            {
				// The setter follows the same rules as the other setters: storage is created on
				// demand without a handle, existing storage always wins, and the native call is
				// used only when storage is absent.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
    				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                __T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
                if(Temp != null)
                {
                    Temp.MaxIteration.Set(value);
                    return;
                }



				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "MaxIteration", value );
            }
        }
        /// <summary>
        /// Epsilon is kept as a double and uses the native double property calls rather than the
        /// integer ones.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ), System.ComponentModel.Editor( typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.Description( "Accuracy (Epsilon) after which the search will be terminated." )]
        public double Epsilon
        {
            get
            {
                __T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
                if(Temp != null)
                    return Temp.Epsilon.Get();

                // With no storage and no handle, the getter returns 0.
                if ( Get_Own_Handle() != 0 )
                    return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Epsilon");
                else
                    return 0;
            }
            set
            {
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
    				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                __T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
                if(Temp != null)
                {
                    Temp.Epsilon.Set(value);
                    return;
                }



				// Reached only when storage is absent, which means a handle is present.
				Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Epsilon", value );
            }
        }

        /// <summary>
        /// The handle-only constructor never buffers, so every value goes directly to the native
        /// object.
        /// </summary>
        public TerminationCriteria( int handle ) : base( handle )
        {
            __VCL_Bridged__ = true;
		}

        /// <summary>
        /// Copy constructor: if the container buffers, this object buffers too. Values are then
        /// copied field by field, depending on where the other object keeps them.
        /// </summary>
        public TerminationCriteria( IVclContainer container, int handle, TerminationCriteria other ) : base( container, handle, other )
        {
            try
            {
                if( container.Get_Has_Storage())
                {
                    __VCL_Bridged__ = true;
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }

                if((object)other == null)
					return;

                // From a buffering source, only the slots it actually assigned are copied, and
                // each one goes through this object's setter.
                if(other.__VCL_TMP_Storage__ != null )
                {
                    if( other.__VCL_TMP_Storage__.TerminationTypes.IsAssigned() )
                        TerminationTypes = new TerminationTypes( other.__VCL_TMP_Storage__.TerminationTypes.Get() );

                    if( other.__VCL_TMP_Storage__.MaxIteration.IsAssigned() )
                        MaxIteration = other.__VCL_TMP_Storage__.MaxIteration.Get();

                    // Returning here when Epsilon is unassigned still keeps TerminationTypes and
                    // MaxIteration if they were copied above.
                    if( ! other.__VCL_TMP_Storage__.Epsilon.IsAssigned() )
                    	return;

                    Epsilon = other.__VCL_TMP_Storage__.Epsilon.Get();
                    return;
                }

                if( !other.Get_Has_Storage() &&( other.Get_Own_Handle() == 0 )) // It is from a constant. Don't copy
    	        	return;

				// The other object has a handle here, so these three getters read its native
				// values. The setters then buffer or write natively depending on this object's own
				// state.
				TerminationTypes = other.TerminationTypes;
				MaxIteration = other.MaxIteration;
				Epsilon = other.Epsilon;


			}
            catch
            {
                Dispose( true );
                throw;
            }
        }

        /// <summary>
        /// Creates storage only when the container buffers. Otherwise values go to the native
        /// object.
        /// </summary>
        public TerminationCriteria( IVclContainer container, int handle ) : base( container, handle )
        {
            try
            {
                if( !container.Get_Has_Storage())
                    return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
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
        public TerminationCriteria( IVclContainer container, string property_name, TerminationCriteria other ) : base( container, property_name, other )
        {
            try
            {
                if( container.Get_Has_Storage())
                {
                    __VCL_Bridged__ = true;
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }

                if((object)other == null)
					return;

                if(other.__VCL_TMP_Storage__ != null )
                {
                    if( other.__VCL_TMP_Storage__.TerminationTypes.IsAssigned() )
                        TerminationTypes = new TerminationTypes( other.__VCL_TMP_Storage__.TerminationTypes.Get() );

                    if( other.__VCL_TMP_Storage__.MaxIteration.IsAssigned() )
                        MaxIteration = other.__VCL_TMP_Storage__.MaxIteration.Get();

                    if( ! other.__VCL_TMP_Storage__.Epsilon.IsAssigned() )
                    	return;

                    Epsilon = other.__VCL_TMP_Storage__.Epsilon.Get();
                    return;
                }

                if( !other.Get_Has_Storage() &&( other.Get_Own_Handle() == 0 )) // It is from a constant. Don't copy
    	        	return;

				TerminationTypes = other.TerminationTypes;
				MaxIteration = other.MaxIteration;
				Epsilon = other.Epsilon;


			}
            catch
            {
                Dispose( true );
                throw;
            }
        }

        /// <summary>
        /// Binds by property name and buffers only if the container does.
        /// </summary>
        public TerminationCriteria( IVclContainer container, string property_name ) : base( container, property_name )
        {
            try
            {
                if( !container.Get_Has_Storage())
                    return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
            }
            catch
            {
                Dispose( true );
                throw;
            }
		}

        /// <summary>
        /// Buffers only if the container does.
        /// </summary>
        public TerminationCriteria( IVclContainer container ) : base( container )
        {
            try
            {
                if( !container.Get_Has_Storage())
                    return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
            }
            catch
            {
                Dispose( true );
                throw;
            }
		}

        /// <summary>
        /// The parameterless constructor always starts buffering, because no handle exists yet.
        /// </summary>
        public TerminationCriteria() 
        {
            try
            {
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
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
        /// Only the temporary storage needs releasing, because this class has no child property
        /// objects.
        /// </summary>
        void VCL_Dispose()
		{
		    if( __VCL_TMP_Storage__ != null )
		        (__VCL_TMP_Storage__ as IDisposable ) ?.Dispose();
				    }

        /// <summary>
        /// On explicit disposal the storage is released, and base.Dispose(true) runs in a finally
        /// block so base cleanup still happens if that throws. On finalization only the base is
        /// called.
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
