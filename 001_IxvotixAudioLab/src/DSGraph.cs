/*
 * Wraps a handle-based graph settings object, plus an audio output device class, its item
 * collection and the design-time collection editors. While DSGraph has no own handle, it keeps the
 * Register flag in a private temporary store. VCL_PopulateFromStorage moves that flag out to the
 * handle's integer property, and VCL_PopulateStorage copies it back into a new store. Each of the
 * six events keeps a managed delegate chain and passes every new chain, with a handler name
 * string, to its own dispatch object, so chains can be passed again after population and cleared
 * on dispose. Constructors given a non-null other instance build their collections from that
 * instance's collections.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;
using Vcl;

namespace Ixvotix.AudioLab
{
	/// <summary>
	/// Graph settings object. Register lives either in the temporary store or behind the own
	/// handle, never read from both at once, and the events are forwarded to dispatch objects
	/// created in every constructor.
	/// </summary>
	[ DescriptionAttribute( "DirectShow Graph settings class." )]
	public class DSGraph : global::Vcl.VclProperty
	{
		/// <summary>
		/// One dispatch object per event, each built with this instance as argument. Every add,
		/// remove, repopulation and dispose passes the matching handler name string ("OnError",
		/// "OnWarning" and so on) to it, so those names must stay paired with the right dispatcher.
		/// </summary>
		private global::Ixvotix.AudioLab.Native.DSGraphProperty._DSErrorEvent_ __m_VCL_OnErrorDispatch;
		private global::Ixvotix.AudioLab.Native.DSGraphProperty._DSWarningEvent_ __m_VCL_OnWarningDispatch;
		private global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_ __m_VCL_OnGraphBuiltDispatch;
		private global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_ __m_VCL_OnDeviceLostDispatch;
		private global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_ __m_VCL_OnAbortedDispatch;
		private global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_ __m_VCL_OnStarvationDispatch;
		/// <summary>
		/// Built in every constructor except the copy constructors when other is null; in that case
		/// it stays null, which Dispose allows for.
		/// </summary>
		private global::Ixvotix.AudioLab.DSFilterItems __m_VCL_AdditionalFilters;

		/// <summary>
		/// Current managed chain for Error. It is null until the first handler is added and again
		/// after the last one is removed.
		/// </summary>
		private global::Ixvotix.AudioLab.DSErrorEvent __m_VCL_OnError;

		private global::Ixvotix.AudioLab.DSWarningEvent __m_VCL_OnWarning;

		/// <summary>
		/// The four EventHandler chains below follow the same add/remove pattern as Error, each
		/// with its own dispatcher and handler name.
		/// </summary>
		private global::System.EventHandler __m_VCL_OnGraphBuilt;

		private global::System.EventHandler __m_VCL_OnDeviceLost;

		private global::System.EventHandler __m_VCL_OnAborted;

		private global::System.EventHandler __m_VCL_OnStarvation;

		/// <summary>
		/// True exactly while the temporary store object exists. Constructors that take a container
		/// use the container's answer to decide whether to start with a store.
		/// </summary>
		[return: MarshalAs( UnmanagedType.U1 )]
		public override bool Get_Has_Storage()
        {
        	return __VCL_TMP_Storage__ != null;
        }

		/// <summary>
		/// Moves this object into store mode. A store is created only if none exists, so calling
		/// this twice keeps the first store and its values, and the base class is always asked to
		/// populate its own storage afterwards.
		/// </summary>
		public override void VCL_PopulateStorage( [MarshalAs( UnmanagedType.U1 )] bool InvalidateHandle )
        {
	        if( __VCL_TMP_Storage__ == null )
            {
            	// With own handle 0 the new store is left empty, so Register.IsAssigned stays
            	// false until something sets it.
            	__T_VCL_TMP_STORAGE__ TempVCLStorage = new __T_VCL_TMP_STORAGE__();
                // This reads Register before the store is published below, so the getter still
                // goes through the handle; assigning the field first would make the getter read
                // the new, unset store instead.
                if( Get_Own_Handle() != 0 )
                	TempVCLStorage.Register.Set( Register );

                __VCL_TMP_Storage__ = TempVCLStorage;
            }

        	base.VCL_PopulateStorage( InvalidateHandle );
        }

		/// <summary>
		/// Leaves store mode once a handle exists. It writes any stored Register value through the
		/// handle, drops the store, and passes each current delegate chain to its dispatcher again;
		/// with own handle 0 only the base step runs.
		/// </summary>
		public override void VCL_PopulateFromStorage()
        {
        	if( Get_Own_Handle() != 0 )
            {
					__T_VCL_TMP_STORAGE__ TempVCLStorage = __VCL_TMP_Storage__;
					if( TempVCLStorage != null )
					{
						// The field is cleared before Register is assigned so that the setter
						// takes its handle branch instead of writing the value back into the store
						// being emptied.
						__VCL_TMP_Storage__ = null;
						if( TempVCLStorage.Register.IsAssigned() )
							Register = TempVCLStorage.Register.Get();

						// The store is released only if it implements IDisposable; otherwise
						// dropping the reference is all that happens.
						IDisposable LDisposeStorage = TempVCLStorage as IDisposable;
						if( LDisposeStorage != null )
							LDisposeStorage.Dispose();
					}

					// Each dispatcher gets the chain gathered while no handle existed, so handlers
					// added before population reach the handle side; a null chain is passed as is.
					__m_VCL_OnErrorDispatch.CheckReff( Get_Own_Handle(), "OnError", __m_VCL_OnError );
					__m_VCL_OnWarningDispatch.CheckReff( Get_Own_Handle(), "OnWarning", __m_VCL_OnWarning );
					__m_VCL_OnGraphBuiltDispatch.CheckReff( Get_Own_Handle(), "OnGraphBuilt", __m_VCL_OnGraphBuilt );
					__m_VCL_OnDeviceLostDispatch.CheckReff( Get_Own_Handle(), "OnDeviceLost", __m_VCL_OnDeviceLost );
					__m_VCL_OnAbortedDispatch.CheckReff( Get_Own_Handle(), "OnAborted", __m_VCL_OnAborted );
					__m_VCL_OnStarvationDispatch.CheckReff( Get_Own_Handle(), "OnStarvation", __m_VCL_OnStarvation );
            }

			// The base class repopulates after this class's own state, whether or not a handle
			// exists.
			base.VCL_PopulateFromStorage();
        }

		/// <summary>
		/// Delegate.Combine with a null chain returns value itself, so the first handler becomes
		/// the whole chain; the updated chain, not the single handler, is what the dispatcher
		/// receives.
		/// </summary>
		[DescriptionAttribute( "Occurs on DirectShow error." )]
		public event DSErrorEvent Error
        {
          add
          {
             DSErrorEvent LNewDelegate = ( DSErrorEvent )Delegate.Combine( __m_VCL_OnError, value );
			__m_VCL_OnError = LNewDelegate;
			__m_VCL_OnErrorDispatch.AddReff( Get_Own_Handle(), "OnError", LNewDelegate );
           }
          remove
          {
             // Delegate.Remove returns null once the last handler goes, and that null chain is
             // passed to RemoveReff. Removing a handler that was never added leaves the chain
             // unchanged but still calls RemoveReff.
             DSErrorEvent LNewDelegate = ( DSErrorEvent )Delegate.Remove( __m_VCL_OnError, value );
			__m_VCL_OnError = LNewDelegate;
			__m_VCL_OnErrorDispatch.RemoveReff( Get_Own_Handle(), "OnError", LNewDelegate );
           }
        }

		/// <summary>
		/// Same combine-then-forward pattern as Error, using the warning chain and the "OnWarning"
		/// name.
		/// </summary>
		[DescriptionAttribute( "Occurs on DirectShow warning." )]
		public event DSWarningEvent Warning
        {
          add
          {
             DSWarningEvent LNewDelegate = ( DSWarningEvent )Delegate.Combine( __m_VCL_OnWarning, value );
			__m_VCL_OnWarning = LNewDelegate;
			__m_VCL_OnWarningDispatch.AddReff( Get_Own_Handle(), "OnWarning", LNewDelegate );
           }
          remove
          {
             DSWarningEvent LNewDelegate = ( DSWarningEvent )Delegate.Remove( __m_VCL_OnWarning, value );
			__m_VCL_OnWarning = LNewDelegate;
			__m_VCL_OnWarningDispatch.RemoveReff( Get_Own_Handle(), "OnWarning", LNewDelegate );
           }
        }

		/// <summary>
		/// Adds or removes GraphBuilt handlers, keeping the managed chain and the dispatcher's copy
		/// in step under "OnGraphBuilt".
		/// </summary>
		[DescriptionAttribute( "Occurs when the DirectShow graph has been built." )]
		public event EventHandler GraphBuilt
        {
          add
          {
             EventHandler LNewDelegate = ( EventHandler )Delegate.Combine( __m_VCL_OnGraphBuilt, value );
			__m_VCL_OnGraphBuilt = LNewDelegate;
			__m_VCL_OnGraphBuiltDispatch.AddReff( Get_Own_Handle(), "OnGraphBuilt", LNewDelegate );
           }
          remove
          {
             EventHandler LNewDelegate = ( EventHandler )Delegate.Remove( __m_VCL_OnGraphBuilt, value );
			__m_VCL_OnGraphBuilt = LNewDelegate;
			__m_VCL_OnGraphBuiltDispatch.RemoveReff( Get_Own_Handle(), "OnGraphBuilt", LNewDelegate );
           }
        }

		/// <summary>
		/// Same pattern for device-loss handlers under "OnDeviceLost".
		/// </summary>
		[DescriptionAttribute( "Occurs when contact with capture or playback device has been lost." )]
		public event EventHandler DeviceLost
        {
          add
          {
             EventHandler LNewDelegate = ( EventHandler )Delegate.Combine( __m_VCL_OnDeviceLost, value );
			__m_VCL_OnDeviceLost = LNewDelegate;
			__m_VCL_OnDeviceLostDispatch.AddReff( Get_Own_Handle(), "OnDeviceLost", LNewDelegate );
           }
          remove
          {
             EventHandler LNewDelegate = ( EventHandler )Delegate.Remove( __m_VCL_OnDeviceLost, value );
			__m_VCL_OnDeviceLost = LNewDelegate;
			__m_VCL_OnDeviceLostDispatch.RemoveReff( Get_Own_Handle(), "OnDeviceLost", LNewDelegate );
           }
        }

		/// <summary>
		/// Same pattern for abort handlers under "OnAborted".
		/// </summary>
		[DescriptionAttribute( "Occurs when the data streaming has been aborted." )]
		public event EventHandler Aborted
        {
          add
          {
             EventHandler LNewDelegate = ( EventHandler )Delegate.Combine( __m_VCL_OnAborted, value );
			__m_VCL_OnAborted = LNewDelegate;
			__m_VCL_OnAbortedDispatch.AddReff( Get_Own_Handle(), "OnAborted", LNewDelegate );
           }
          remove
          {
             EventHandler LNewDelegate = ( EventHandler )Delegate.Remove( __m_VCL_OnAborted, value );
			__m_VCL_OnAborted = LNewDelegate;
			__m_VCL_OnAbortedDispatch.RemoveReff( Get_Own_Handle(), "OnAborted", LNewDelegate );
           }
        }

		/// <summary>
		/// Same pattern for starvation handlers under "OnStarvation".
		/// </summary>
		[DescriptionAttribute( "Occurs when DirectShow is starving for data buffers." )]
		public event EventHandler Starvation
        {
          add
          {
             EventHandler LNewDelegate = ( EventHandler )Delegate.Combine( __m_VCL_OnStarvation, value );
			__m_VCL_OnStarvation = LNewDelegate;
			__m_VCL_OnStarvationDispatch.AddReff( Get_Own_Handle(), "OnStarvation", LNewDelegate );
           }
          remove
          {
             EventHandler LNewDelegate = ( EventHandler )Delegate.Remove( __m_VCL_OnStarvation, value );
			__m_VCL_OnStarvation = LNewDelegate;
			__m_VCL_OnStarvationDispatch.RemoveReff( Get_Own_Handle(), "OnStarvation", LNewDelegate );
           }
        }

		/// <summary>
		/// The getter returns the owned collection, which can be null after a copy from a null
		/// other. The setter never keeps the caller's object: it builds a new collection owned by
		/// this instance under the name "AdditionalFilters" from the given value.
		/// </summary>
		[DescriptionAttribute( "Additional DirectShow filters for the DirectShow graph during construction." ),BrowsableAttribute(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public global::Ixvotix.AudioLab.DSFilterItems AdditionalFilters
        {
        	get
            {
            	return __m_VCL_AdditionalFilters;
            }

        	set
            {
            	// The previous collection is replaced here without being disposed.
            	__m_VCL_AdditionalFilters = new global::Ixvotix.AudioLab.DSFilterItems( this, "AdditionalFilters", value );
            }
        }

		/// <summary>
		/// Boolean stored through the handle as an integer property named "Register", or in the
		/// temporary store while one exists.
		/// </summary>
		[EditorAttribute( typeof( global::Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ), DefaultValue( false ),BrowsableAttribute(true)]
		[DescriptionAttribute( "Registers the graph into the Windows Running Object Table." )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Register
		{
        	[return: MarshalAs( UnmanagedType.U1 )]
        	get
            {
            	// The store wins over the handle. During a copy constructor or after
            	// VCL_PopulateStorage, the value comes from the store even if a handle exists.
            	__T_VCL_TMP_STORAGE__ TempVCLStorage = __VCL_TMP_Storage__;
            	if( TempVCLStorage != null )
            		return TempVCLStorage.Register.Get();

            	// Any nonzero integer reads as true, so a stored 2 returns true just like 1.
            	if( Get_Own_Handle() != 0 )
            		return global::Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Register" ) != 0;

            	// No store and no handle means nothing has been set, so false is returned,
            	// matching the DefaultValue of false.
            	return false;
            }

        	[param: MarshalAs( UnmanagedType.U1 )]
        	set
            {
            	// With own handle 0 and no store, a store is created so the value is kept. For
            	// example, Register = true on a handle-less object records true, and a later
            	// VCL_PopulateFromStorage writes 1 through the handle.
            	if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
            		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            	__T_VCL_TMP_STORAGE__ TempVCLStorage = __VCL_TMP_Storage__;
            	// When a store exists, the value goes into it even if a handle is present.
            	// Otherwise true is written as 1 and false as 0.
            	if( TempVCLStorage != null )
            		TempVCLStorage.Register.Set( value );

            	else
            		global::Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Register", value ? 1 : 0 );
            }
        }

		/// <summary>
		/// Passes the own handle and the integer argument straight to the handle-side call and
		/// returns its boolean result. No check is made for handle 0.
		/// </summary>
		[return: MarshalAs( UnmanagedType.U1 )]
		public bool GetFilterList( int AFiltersList )
		{
			return global::Ixvotix.AudioLab.Native.TDSGraph.GetFilterList( Get_Own_Handle(), AFiltersList );
		}

		/// <summary>
		/// Forwards to the handle-side builder creation and reports its boolean result; nothing on
		/// the managed side changes.
		/// </summary>
		[return: MarshalAs( UnmanagedType.U1 )]
		public bool CreateGraphBuilder()
		{
			return global::Ixvotix.AudioLab.Native.TDSGraph.CreateGraphBuilder( Get_Own_Handle() );
		}

		/// <summary>
		/// Hands the file name and own handle to the handle-side save and returns its result; the
		/// string is passed without checks.
		/// </summary>
		[return: MarshalAs( UnmanagedType.U1 )]
		public bool SaveToFile( string AFileName )
		{
			return global::Ixvotix.AudioLab.Native.TDSGraph.SaveToFile( Get_Own_Handle(), AFileName );
		}

		/// <summary>
		/// Wraps an existing handle. No store is created, so Register reads and writes go through
		/// the handle from the start.
		/// </summary>
		public DSGraph( int handle ) : base( handle )
		{
			// The flag is set only after the last member is created. If any step throws, the
			// finally block runs the base dispose before the exception leaves the constructor.
			bool FullyConstructed = false;
			try
			{
				__m_VCL_OnErrorDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSErrorEvent_( this );
				__m_VCL_OnWarningDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSWarningEvent_( this );
				__m_VCL_OnGraphBuiltDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnDeviceLostDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnAbortedDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnStarvationDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_AdditionalFilters = new global::Ixvotix.AudioLab.DSFilterItems( this, "AdditionalFilters" );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Copies from other when it is given. If the container has storage, Register assignments
		/// below go into this object's new store rather than through the handle.
		/// </summary>
		public DSGraph( global::Vcl.IVclContainer container, int handle, global::Ixvotix.AudioLab.DSGraph other ) : base( container, handle, other )
		{
			bool FullyConstructed = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_OnErrorDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSErrorEvent_( this );
				__m_VCL_OnWarningDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSWarningEvent_( this );
				__m_VCL_OnGraphBuiltDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnDeviceLostDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnAbortedDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnStarvationDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				// With a null other only the dispatchers exist, and AdditionalFilters stays null.
				if( other == null )
				{
					FullyConstructed = true;
					return;
				}

				// The filter collection is built from other's collection, owned by this instance
				// under the same property name.
				__m_VCL_AdditionalFilters = new global::Ixvotix.AudioLab.DSFilterItems( this, "AdditionalFilters", other.AdditionalFilters );

				// If other is still in store mode, its stored Register is copied only when it was
				// assigned, so an unset value is not turned into an explicit false.
				global::Ixvotix.AudioLab.DSGraph.__T_VCL_TMP_STORAGE__	TempVCLTemporaryLocalStore = other.__VCL_TMP_Storage__;
				if( TempVCLTemporaryLocalStore != null )
				{
					if( !TempVCLTemporaryLocalStore.Register.IsAssigned() )
					{
						FullyConstructed = true;
						return;
					}

					Register = other.__VCL_TMP_Storage__.Register.Get();
					FullyConstructed = true;
					return;
				}

				// If other has neither a store nor a handle, there is no value to read and
				// Register is left untouched.
				if( !other.Get_Has_Storage() )
        		{
                	if( other.Get_Own_Handle() == 0 )
                    {
						FullyConstructed = true;
						return;
					}
				}

				// Here other's getter supplies the value, normally read through other's handle.
				Register = other.Register;
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Container-and-handle form. A store is created only when the container reports storage,
		/// and the members start empty.
		/// </summary>
		public DSGraph( global::Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			bool FullyConstructed = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_OnErrorDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSErrorEvent_( this );
				__m_VCL_OnWarningDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSWarningEvent_( this );
				__m_VCL_OnGraphBuiltDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnDeviceLostDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnAbortedDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnStarvationDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_AdditionalFilters = new global::Ixvotix.AudioLab.DSFilterItems( this, "AdditionalFilters" );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Same copy rules as the handle-based copy constructor, but the base is addressed by
		/// property name instead of by handle.
		/// </summary>
		public DSGraph( global::Vcl.IVclContainer container, string property_name, global::Ixvotix.AudioLab.DSGraph other ) : base( container, property_name, other )
		{
			bool FullyConstructed = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_OnErrorDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSErrorEvent_( this );
				__m_VCL_OnWarningDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSWarningEvent_( this );
				__m_VCL_OnGraphBuiltDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnDeviceLostDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnAbortedDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnStarvationDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				// A null other leaves AdditionalFilters null, as in the other copy constructor.
				if( other == null )
				{
					FullyConstructed = true;
					return;
				}

				__m_VCL_AdditionalFilters = new global::Ixvotix.AudioLab.DSFilterItems( this, "AdditionalFilters", other.AdditionalFilters );

				// Stored Register values are copied only when assigned; otherwise other's getter
				// is used if other has a handle.
				global::Ixvotix.AudioLab.DSGraph.__T_VCL_TMP_STORAGE__	TempVCLTemporaryLocalStore = other.__VCL_TMP_Storage__;
				if( TempVCLTemporaryLocalStore != null )
				{
					if( !TempVCLTemporaryLocalStore.Register.IsAssigned() )
					{
						FullyConstructed = true;
						return;
					}

					Register = other.__VCL_TMP_Storage__.Register.Get();
					FullyConstructed = true;
					return;
				}

				if( !other.Get_Has_Storage() )
        		{
                	if( other.Get_Own_Handle() == 0 )
                    {
						FullyConstructed = true;
						return;
					}
				}

				Register = other.Register;
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Named-property form without a source object. The store depends on the container, and
		/// every member starts fresh.
		/// </summary>
		public DSGraph( global::Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			bool FullyConstructed = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_OnErrorDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSErrorEvent_( this );
				__m_VCL_OnWarningDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSWarningEvent_( this );
				__m_VCL_OnGraphBuiltDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnDeviceLostDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnAbortedDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnStarvationDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_AdditionalFilters = new global::Ixvotix.AudioLab.DSFilterItems( this, "AdditionalFilters" );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Container-only form. The store again follows the container's storage state.
		/// </summary>
		public DSGraph( global::Vcl.IVclContainer container ) : base( container )
		{
			bool FullyConstructed = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_OnErrorDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSErrorEvent_( this );
				__m_VCL_OnWarningDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSWarningEvent_( this );
				__m_VCL_OnGraphBuiltDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnDeviceLostDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnAbortedDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnStarvationDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_AdditionalFilters = new global::Ixvotix.AudioLab.DSFilterItems( this, "AdditionalFilters" );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// The parameterless form always starts in store mode, so Register stays local until
		/// VCL_PopulateFromStorage runs with a handle.
		/// </summary>
		public DSGraph() : base()
		{
			bool FullyConstructed = false;
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__m_VCL_OnErrorDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSErrorEvent_( this );
				__m_VCL_OnWarningDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._DSWarningEvent_( this );
				__m_VCL_OnGraphBuiltDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnDeviceLostDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnAbortedDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_OnStarvationDispatch = new global::Ixvotix.AudioLab.Native.DSGraphProperty._EventHandler_( this );
				__m_VCL_AdditionalFilters = new global::Ixvotix.AudioLab.DSFilterItems( this, "AdditionalFilters" );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// On explicit disposal, releases the store and clears every dispatcher under its handler
		/// name, then the filter collection. The base dispose sits in the finally block so it runs
		/// even if one of these steps throws.
		/// </summary>
		protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool ADisposing )
		{
			if( ADisposing )
			{
				try
				{
					// The store is released without clearing the field.
					IDisposable LDisposeStorage = __VCL_TMP_Storage__ as IDisposable;
					if( LDisposeStorage != null )
						LDisposeStorage.Dispose();

					// Each dispatcher is cleared with the current own handle, which may be 0 for
					// an object that was never populated.
					__m_VCL_OnErrorDispatch.ClearReff( Get_Own_Handle(), "OnError" );
					__m_VCL_OnWarningDispatch.ClearReff( Get_Own_Handle(), "OnWarning" );
					__m_VCL_OnGraphBuiltDispatch.ClearReff( Get_Own_Handle(), "OnGraphBuilt" );
					__m_VCL_OnDeviceLostDispatch.ClearReff( Get_Own_Handle(), "OnDeviceLost" );
					__m_VCL_OnAbortedDispatch.ClearReff( Get_Own_Handle(), "OnAborted" );
					__m_VCL_OnStarvationDispatch.ClearReff( Get_Own_Handle(), "OnStarvation" );
					// Null check needed because a copy from a null other never creates the
					// collection.
					if( __m_VCL_AdditionalFilters != null)
						__m_VCL_AdditionalFilters.Dispose();
				}
				finally
				{
					base.Dispose( true );
				}

			}
			else
				base.Dispose( false );
		}

		/// <summary>
		/// Pending values kept while no handle is used; Register.IsAssigned separates an explicit
		/// false from never set.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public global::Vcl.VclTmpStorage<bool> Register;
		}

		/// <summary>
		/// Untyped backing field. The property below casts it, so it must only ever hold a store
		/// object or null.
		/// </summary>
		System.Object __VCL_TMP_STORAGE__;
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__
		{
			get { return (__T_VCL_TMP_STORAGE__)__VCL_TMP_STORAGE__; }
			set { __VCL_TMP_STORAGE__ = value; }
		}

	}

	#region DSFilterItems

	/// <summary>
	/// Design-time editor tied to the filter collection type and its item type; it only passes the
	/// edited type to the generic base.
	/// </summary>
	class DSFilterItemsCollectionEditor : global::Vcl.VCLCustomCollectionEditor<global::Ixvotix.AudioLab.DSFilterItems, DSFilterItem>
	{
		public DSFilterItemsCollectionEditor( Type type ) : base( type ) {}
	}

	#endregion

	#region DSAudioOutputDeviceItem

	/// <summary>
	/// Device item for audio output. Every constructor forwards straight to DSDeviceItem and adds
	/// no state of its own.
	/// </summary>
	[ DescriptionAttribute( "DirectShow audio output device collection item." )]
	public class DSAudioOutputDeviceItem : global::Ixvotix.AudioLab.DSDeviceItem
	{
		/// <summary>
		/// Only calls the base update; it adds nothing.
		/// </summary>
		public override void VCLUpdate()
		{
			base.VCLUpdate();
		}

		public DSAudioOutputDeviceItem( int handle ) : base( handle )
		{
		}

		public DSAudioOutputDeviceItem( global::Vcl.IVclContainer container, int handle, global::Ixvotix.AudioLab.DSAudioOutputDeviceItem other ) : base( container, handle, other )
		{
		}

		public DSAudioOutputDeviceItem( global::Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
		}

		public DSAudioOutputDeviceItem( global::Vcl.IVclContainer container, string property_name, global::Ixvotix.AudioLab.DSAudioOutputDeviceItem other ) : base( container, property_name, other )
		{
		}

		public DSAudioOutputDeviceItem( global::Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public DSAudioOutputDeviceItem( global::Vcl.IVclContainer container ) : base( container )
		{
		}

		public DSAudioOutputDeviceItem() : base()
		{
		}
	}
	#endregion

	#region DSAudioOutputDeviceItems

	/// <summary>
	/// Typed collection of audio output device items, edited at design time by the editor declared
	/// at the end of this file.
	/// </summary>
	[EditorAttribute( typeof( DSAudioOutputDeviceItemsCollectionEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
	public class DSAudioOutputDeviceItems : global::Vcl.VclCollectionProperty<global::Ixvotix.AudioLab.DSAudioOutputDeviceItem>
	{
		/// <summary>
		/// Factory the base collection uses when copying from an item, passing container, property
		/// name and source item through.
		/// </summary>
		protected override global::Ixvotix.AudioLab.DSAudioOutputDeviceItem CreateInstance( global::Vcl.IVclContainer container, string property_name, global::Ixvotix.AudioLab.DSAudioOutputDeviceItem other ) 
		{
			return new global::Ixvotix.AudioLab.DSAudioOutputDeviceItem( container, property_name, other );
		}

		/// <summary>
		/// Builds an item that wraps an existing collection item handle.
		/// </summary>
		protected override global::Ixvotix.AudioLab.DSAudioOutputDeviceItem CreateInstance( int CollectionItem )
		{
			return new global::Ixvotix.AudioLab.DSAudioOutputDeviceItem( CollectionItem );
        }

		/// <summary>
		/// Builds a handle-less item through its parameterless constructor.
		/// </summary>
		protected override global::Ixvotix.AudioLab.DSAudioOutputDeviceItem CreateInstance()
		{
			return new global::Ixvotix.AudioLab.DSAudioOutputDeviceItem();
        }

		/// <summary>
		/// Typed access that delegates to the base GetItem and SetItem; index checks belong to the
		/// base.
		/// </summary>
		public DSAudioOutputDeviceItem this[ int index ] 
		{
			get { return GetItem( index ); }
			set { SetItem( index, value ); }
		}
		
		/// <summary>
		/// Internal typed pass-through of the base IntAdd.
		/// </summary>
		internal DSAudioOutputDeviceItem IntAdd()
		{
			return base.IntAdd();
		}

		public void Insert( int index, global::Ixvotix.AudioLab.DSAudioOutputDeviceItem value )
		{
			base.Insert( index, value );
		}

		public void Add( global::Ixvotix.AudioLab.DSAudioOutputDeviceItem value )
		{
			base.Add( value );
		}

		public global::Ixvotix.AudioLab.DSAudioOutputDeviceItem Add()
		{
			return base.Add();
		}

		/// <summary>
		/// Delegates to the base with the given count.
		/// </summary>
		public void Add( int count )
		{
			base.Add( count );
		}

		public void AddRange( global::Ixvotix.AudioLab.DSAudioOutputDeviceItem[] value )
		{
			base.AddRange( value );
		}

		public void Remove( int index )
		{
			base.Remove( index );
		}

		public void Remove( global::Ixvotix.AudioLab.DSAudioOutputDeviceItem value )
		{
			base.Remove( value );
		}

		/// <summary>
		/// Searches the base List, so the result follows that list's equality rules.
		/// </summary>
		public int IndexOf( global::Ixvotix.AudioLab.DSAudioOutputDeviceItem value )
		{
			return base.List.IndexOf( value );
		}

		/// <summary>
		/// All constructors pass their arguments to the base collection unchanged.
		/// </summary>
		public DSAudioOutputDeviceItems( int handle ) : base( handle )
		{
		}

		public DSAudioOutputDeviceItems( global::Vcl.IVclContainer container, int handle, global::Ixvotix.AudioLab.DSAudioOutputDeviceItems other ) : base( container, handle, other )
		{
		}

		public DSAudioOutputDeviceItems( global::Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
		}

		public DSAudioOutputDeviceItems( global::Vcl.IVclContainer container, string property_name, global::Ixvotix.AudioLab.DSAudioOutputDeviceItems other ) : base( container, property_name, other )
		{
		}

		public DSAudioOutputDeviceItems( global::Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public DSAudioOutputDeviceItems( global::Vcl.IVclContainer container ) : base( container )
		{
		}

		public DSAudioOutputDeviceItems() : base()
		{
		}
	}
	#endregion

	#region DSAudioOutputDevice

	/// <summary>
	/// Audio output device settings that own a collection of alternative device items. The
	/// collection is created in every constructor except the copy constructors when other is null.
	/// </summary>
	[ DescriptionAttribute( "Audio output device settings class." )]
	public class DSAudioOutputDevice : global::Ixvotix.AudioLab.DSDevice
	{
		/// <summary>
		/// Owned collection, disposed in Dispose. It stays null after a copy from a null other.
		/// </summary>
		private global::Ixvotix.AudioLab.DSAudioOutputDeviceItems __m_VCL_AlternativeDevices;

		[DescriptionAttribute( "Collection of alternative devices." ),BrowsableAttribute(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public global::Ixvotix.AudioLab.DSAudioOutputDeviceItems AlternativeDevices
        {
        	get
            {
            	return __m_VCL_AlternativeDevices;
            }

        	// Like AdditionalFilters, the setter builds a new collection owned by this instance
        	// from value, under the name "AlternativeDevices", and does not dispose the old one.
        	set
            {
            	__m_VCL_AlternativeDevices = new global::Ixvotix.AudioLab.DSAudioOutputDeviceItems( this, "AlternativeDevices", value );
            }
        }

		/// <summary>
		/// Creates an empty alternative device collection. If that throws, the base is disposed
		/// before the exception leaves the constructor.
		/// </summary>
		public DSAudioOutputDevice( int handle ) : base( handle )
		{
			bool FullyConstructed = false;
			try
			{
				__m_VCL_AlternativeDevices = new global::Ixvotix.AudioLab.DSAudioOutputDeviceItems( this, "AlternativeDevices" );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Copies other's alternative devices into a new owned collection; a null other skips this
		/// and leaves the field null.
		/// </summary>
		public DSAudioOutputDevice( global::Vcl.IVclContainer container, int handle, global::Ixvotix.AudioLab.DSAudioOutputDevice other ) : base( container, handle, other )
		{
			bool FullyConstructed = false;
			try
			{
				if( other == null )
				{
					FullyConstructed = true;
					return;
				}

				__m_VCL_AlternativeDevices = new global::Ixvotix.AudioLab.DSAudioOutputDeviceItems( this, "AlternativeDevices", other.AlternativeDevices );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		public DSAudioOutputDevice( global::Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			bool FullyConstructed = false;
			try
			{
				__m_VCL_AlternativeDevices = new global::Ixvotix.AudioLab.DSAudioOutputDeviceItems( this, "AlternativeDevices" );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Named-property copy form, with the same null-other early exit as the handle form.
		/// </summary>
		public DSAudioOutputDevice( global::Vcl.IVclContainer container, string property_name, global::Ixvotix.AudioLab.DSAudioOutputDevice other ) : base( container, property_name, other )
		{
			bool FullyConstructed = false;
			try
			{
				if( other == null )
				{
				FullyConstructed = true;
				return;
			}

				__m_VCL_AlternativeDevices = new global::Ixvotix.AudioLab.DSAudioOutputDeviceItems( this, "AlternativeDevices", other.AlternativeDevices );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Non-copying forms all start with an empty owned collection.
		/// </summary>
		public DSAudioOutputDevice( global::Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			bool FullyConstructed = false;
			try
			{
				__m_VCL_AlternativeDevices = new global::Ixvotix.AudioLab.DSAudioOutputDeviceItems( this, "AlternativeDevices" );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		public DSAudioOutputDevice( global::Vcl.IVclContainer container ) : base( container )
		{
			bool FullyConstructed = false;
			try
			{
				__m_VCL_AlternativeDevices = new global::Ixvotix.AudioLab.DSAudioOutputDeviceItems( this, "AlternativeDevices" );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		public DSAudioOutputDevice() : base()
		{
			bool FullyConstructed = false;
			try
			{
				__m_VCL_AlternativeDevices = new global::Ixvotix.AudioLab.DSAudioOutputDeviceItems( this, "AlternativeDevices" );
				FullyConstructed = true;
			}
			finally
			{
				if( !FullyConstructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Disposes the owned collection when present and then always runs the base dispose, even
		/// if the collection's dispose throws.
		/// </summary>
		protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool ADisposing )
		{
			if( ADisposing )
			{
				try
				{
					if( __m_VCL_AlternativeDevices != null)
						__m_VCL_AlternativeDevices.Dispose();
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

	#endregion

	/// <summary>
	/// Editor referenced by the attribute on DSAudioOutputDeviceItems; like the filter editor, it
	/// only forwards the edited type.
	/// </summary>
	class DSAudioOutputDeviceItemsCollectionEditor : global::Vcl.VCLCustomCollectionEditor<global::Ixvotix.AudioLab.DSAudioOutputDeviceItems, DSAudioOutputDeviceItem>
	{
		public DSAudioOutputDeviceItemsCollectionEditor( Type type ) : base( type ) {}
	}
}
