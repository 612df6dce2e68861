/*
 * Base for splitter components that own one OpenWire sink pin and a list of output pins, plus a
 * CountChannels setting. While no native handle exists, CountChannels lives in a private storage
 * object; otherwise it lives in the native object. VCL_PopulateStorage snapshots the current value
 * into storage. VCL_PopulateFromStorage writes it back once a handle exists and then drops the
 * storage. Pins are created and registered during initialization, registered or deleted again
 * through the register hooks, and deleted and disposed in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using OpenWire;

using Ixvotix.AudioLab.Native;

namespace Ixvotix.AudioLab
{
    /// <summary>	<para>	Abstract base class for audio splitter components.	</para>	</summary>
	[Description("Abstract base class for audio splitter components.")]
    public class CommonSplitter : Vcl.VclComponent
	{
		private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		private OpenWire.Proxy.PinList __m_VCL_OutputPins;
		public override Boolean Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

		public override void VCL_PopulateStorage(bool InvalidateHandle)
		{
			if(__VCL_TMP_Storage__ == null)
			{
				// Storage is built only once. If it already exists, its values are kept and only
				// the base call runs.
				var VCL_Storage = new __T_VCL_TMP_STORAGE__();
                
				// With no handle there is nothing to read, so CountChannels stays unassigned and
				// the getter falls back to 2.
				if( Get_Own_Handle() != 0 )
				{
					VCL_Storage.CountChannels.Set( CountChannels );
				
				}
				
				__VCL_TMP_Storage__ = VCL_Storage;
			}
			
			base.VCL_PopulateStorage( InvalidateHandle );
		}


		public override void VCL_PopulateFromStorage()
		{
			// Without a handle the storage stays in place, because there is no native object to
			// receive the values.
			if( Get_Own_Handle() != 0 ) 
			{
				__T_VCL_TMP_STORAGE__ VCL_Storage = __VCL_TMP_Storage__;
				if( VCL_Storage != null )
				{
					// Storage is cleared before the assignment, so the CountChannels setter below
					// sees no storage and writes to the native object instead of back into the
					// storage being drained.
					__VCL_TMP_Storage__ = null;
					
					if( VCL_Storage.CountChannels.IsAssigned() )
					{
						CountChannels = VCL_Storage.CountChannels.Get();
					}
					
					System.IDisposable VCL_Disposable = VCL_Storage as System.IDisposable;
					if( VCL_Disposable != null )
						VCL_Disposable.Dispose();
				}
			}
			
			base.VCL_PopulateFromStorage();
		}

		/// <summary>	<para>	The input pin of the component.	</para>	</summary>
		[Description("The input pin of the component.")]
		[Browsable(true)]
		[Category("OpenWire")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SinkPin InputPin
		{
			get { return __m_VCL_InputPin; }
			// The assigned pin is wrapped in a new SinkPin bound to this component under the name
			// InputPin, and that new wrapper is what gets stored and registered.
			set { __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value ); OpenWire.Proxy.Pin.OWPinRegister( InputPin ); }
		}

		/// <summary>	<para>	The output pins of the component.	</para>	</summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("The output pins of the component.")]
		[Category("OpenWire")]
		public OpenWire.Proxy.PinList OutputPins
		{
			get { return __m_VCL_OutputPins; }
			// Same wrapping as InputPin, using a new PinList named OutputPins.
			set { __m_VCL_OutputPins = new OpenWire.Proxy.PinList( this, "OutputPins", value ); OpenWire.Proxy.Pin.OWPinRegister( OutputPins ); }
		}

		/// <summary>	<para>	Specifies the expected number of channels to be split (count output pins).	</para>	</summary>
		[Browsable(true)]
		[DefaultValue(2)]
		[Description("Specifies the expected number of channels to be split (count output pins).")]
		[Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( UITypeEditor ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public int CountChannels
		{
			// Resolution order is an assigned stored value first, then the native object when a
			// handle exists, then 2, which matches the DefaultValue attribute.
			get
			{
				__T_VCL_TMP_STORAGE__ VCL_Storage = __VCL_TMP_Storage__;
				if( VCL_Storage != null && VCL_Storage.CountChannels.IsAssigned() )
				{
					return VCL_Storage.CountChannels.Get();
				}

				if( Get_Own_Handle() != 0 )
				{
                    return Ixvotix.AudioLab.Native.TALCommonSplitter.GetCountChannels( Get_Own_Handle() );
				}

				return 2;
			}

			set
			{
				// Example: with no handle, setting 4 creates storage and records 4. If a handle
				// exists but storage is still present, values keep going to storage until
				// VCL_PopulateFromStorage drains it.
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

				__T_VCL_TMP_STORAGE__ VCL_Storage = __VCL_TMP_Storage__;
				if( VCL_Storage != null)
				{
					VCL_Storage.CountChannels.Set( value );
				}

				else
				{
                    // Reached only when a handle exists and no storage is pending.
                    Ixvotix.AudioLab.Native.TALCommonSplitter.SetCountChannelsProp( Get_Own_Handle(), value );
				}

			}

		}
		 
		 
		private class __T_VCL_TMP_STORAGE__
		{
			/// <summary>
			/// IsAssigned on this field decides whether VCL_PopulateFromStorage and the getter use
			/// the stored value at all.
			/// </summary>
			public Vcl.VclTmpStorage<int> CountChannels;
			
		}
		
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPins );

			base._VCL_RegisterPins();
		}

		/// <summary>
		/// Counterpart of _VCL_RegisterPins: both pins are deleted before the base class
		/// unregisters its own.
		/// </summary>
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPins );

			base._VCL_UnRegisterPins();
		}

		protected void _VCL_InitializeDefaults(bool FormInitSection)
		{

			// Fresh pins are created here with no source pin, unlike the property setters, which
			// wrap an assigned one.
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			__m_VCL_OutputPins = new OpenWire.Proxy.PinList( this, "OutputPins" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPins );

			base._VCL_InitializeDefaults( FormInitSection );
		}

		public CommonSplitter(bool FormInitSection) : base( FormInitSection )
		{

			try
			{
				_VCL_InitializeDefaults( FormInitSection );
			}

			catch
			{
				// base.Dispose(true) skips this class's Dispose override, so the pins created so
				// far are not deleted here before rethrowing.
				base.Dispose( true );
				throw;
			}

		}

		public CommonSplitter( System.ComponentModel.IComponent root ) : base( root )
		{

			try
			{
				// A non-null root is treated as form initialization.
				_VCL_InitializeDefaults( root != null );
			}

			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		public CommonSplitter()
		{

			try
			{
				_VCL_InitializeDefaults( false );
			}

			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					System.IDisposable VCL_Disposable = __VCL_TMP_Storage__ as System.IDisposable;
					if( VCL_Disposable != null )
					{
						VCL_Disposable.Dispose();
					}
					// Registrations are deleted before the pin objects themselves are disposed.
					OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
					OpenWire.Proxy.Pin.OWPinDeleted( OutputPins );

						System.IDisposable VCL_InputPinDisposable = __m_VCL_InputPin as System.IDisposable;
						if( VCL_InputPinDisposable != null )
							VCL_InputPinDisposable.Dispose();
						if( __m_VCL_OutputPins != null )
							__m_VCL_OutputPins.Dispose();
				}

				finally
				{
					// Runs even if pin cleanup throws, so the base part is still released.
					base.Dispose( true );
				}
			}

			else
				base.Dispose( false );
		}

	}
}
