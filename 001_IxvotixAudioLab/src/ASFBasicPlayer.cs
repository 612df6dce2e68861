/*
 * Two managed wrappers over native player objects: one holds login credentials and the other
 * exposes player settings, event hooks, connection pins and playback commands. Each wrapper reads
 * and writes its properties in one of two places. While a temporary storage object exists, values
 * are buffered there; otherwise they go straight to the native side through the handle.
 * VCL_PopulateStorage moves values into the buffer, and VCL_PopulateFromStorage later replays the
 * assigned ones onto the native object once Get_Own_Handle() is nonzero. ASFBasicPlayer owns an
 * ASFCredentials instance, its pins and its event dispatchers, and it releases them in
 * _VCL_DestroyComponents.
 */
namespace Ixvotix
{
namespace AudioLab
{
	/// <summary>
	/// Credential settings that are kept in the owning player's native object under the property
	/// name "Credentials" in the player's setup, or buffered locally while no native handle is
	/// available.
	/// </summary>
	[System.ComponentModel.Description("ASF Player credentials login settings class.")]
	public class ASFCredentials : Vcl.VclProperty
	{
		/// <summary>
		/// Buffer for each credential property; each slot tracks whether it was assigned, so only
		/// assigned values are replayed onto the native object.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage <string> UserName = new Vcl.VclTmpStorage <string> ();
			public Vcl.VclTmpStorage <string> Password = new Vcl.VclTmpStorage <string> ();
		}
		/// <summary>
		/// Non-null means properties are buffered rather than read from or written to the native
		/// object; Get_Has_Storage reports exactly this.
		/// </summary>
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}
		/// <summary>
		/// Creates the buffer only if none exists, so an existing buffer with pending edits is
		/// never overwritten; the base call runs afterwards in every case.
		/// </summary>
		public override void VCL_PopulateStorage (bool InvalidateHandle)
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ Storage = new __T_VCL_TMP_STORAGE__();
				// With no native handle there is nothing to snapshot, so the new buffer starts
				// with no slot assigned.
				if( Get_Own_Handle() != 0 )
				{
					Storage.UserName.Set( this.UserName );
					Storage.Password.Set( this.Password );
				}

				__VCL_TMP_Storage__ = Storage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		/// <summary>
		/// Replays buffered values onto the native object, but only once a handle exists; without
		/// one the buffer is kept for a later call.
		/// </summary>
		public override void VCL_PopulateFromStorage ()
		{
			if( Get_Own_Handle() != 0 )
			{
				__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
				if( Storage != null )
				{
					// The field is cleared before the setters run so that they see no buffer and
					// write through the handle; otherwise they would just store the values back
					// into the buffer.
					__VCL_TMP_Storage__ = null;

					// Unassigned slots are skipped, so native values that were never edited keep
					// their current state.
					if( Storage.UserName.IsAssigned() )
						this.UserName = Storage.UserName.Get();

					if( Storage.Password.IsAssigned() )
						this.Password = Storage.Password.Get();

					(Storage as System.IDisposable)?.Dispose();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		[System.ComponentModel.Description("Login user name.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Editor("Ixvotix.Design.AudioLabBasic.LocalPropertyEditor, AudioLabBasicDesigners", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public string UserName {

			// Read order: buffer first, then the native property, then "" when neither exists,
			// which matches the DefaultValue attribute.
			get
			{
				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					return LStorage.UserName.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "UserName" );

				return "";
			}

			set 
			{
				// With neither a buffer nor a handle, a buffer is created on demand so the value
				// is not lost; it reaches the native side later through VCL_PopulateFromStorage.
				if( ( __VCL_TMP_Storage__ == null ) && ( Get_Own_Handle() == 0 ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					LStorage.UserName.Set( value );

				else
					Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "UserName", value );
			}
		}

		/// <summary>
		/// Uses the same buffer-or-native logic as UserName, keyed by the native property name
		/// "Password".
		/// </summary>
		[System.ComponentModel.Description("Login password.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Editor("Ixvotix.Design.AudioLabBasic.LocalPropertyEditor, AudioLabBasicDesigners", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public string Password {

			get
			{
				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					return LStorage.Password.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "Password" );

				return "";
			}

			set 
			{
				if( ( __VCL_TMP_Storage__ == null ) && ( Get_Own_Handle() == 0 ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					LStorage.Password.Set( value );

				else
					Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "Password", value );
			}
		}

		public ASFCredentials( int handle  ) :
			base( handle )
		{
		}

		/// <summary>
		/// Copy constructor: it buffers when the container buffers, then copies from other only
		/// what other actually holds.
		/// </summary>
		public ASFCredentials( Vcl.IVclContainer container, int handle, ASFCredentials other ) :
			base( container, handle, other )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
					return;

				// When other is buffering, only its assigned slots are copied, so the unset fields
				// of this instance stay at their defaults.
				__T_VCL_TMP_STORAGE__ LStorage = other.__VCL_TMP_Storage__;
				if( LStorage != null )
				{
					if ( LStorage.UserName.IsAssigned() )
						this.UserName = other.__VCL_TMP_Storage__.UserName.Get();

					if ( LStorage.Password.IsAssigned() )
						this.Password = other.__VCL_TMP_Storage__.Password.Get();

					return;
				}

				// When other has neither a buffer nor a handle, it holds no values to copy.
				if( ( ! other.Get_Has_Storage()) && ( other.Get_Own_Handle() == 0 ) )
						return;

				// Reading other's properties here fetches its native values, and writing them goes
				// to this instance's buffer or handle.
				this.UserName = other.UserName;
				this.Password = other.Password;
				return;
			}

			catch
			{
				// If construction fails, the base is disposed before rethrowing, so a half-built
				// wrapper does not keep what base( ... ) acquired.
				base.Dispose( true );
				throw;
			}
		}

		/// <summary>
		/// Buffers only when the container buffers, so this object stays in step with its owner's
		/// buffering state.
		/// </summary>
		public ASFCredentials( Vcl.IVclContainer container, int handle ) :
			base( container, handle )
		{
			try
			{
				if( ! container.Get_Has_Storage() )
					return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}

			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		/// <summary>
		/// Same copy rules as the handle-based copy constructor, but this instance is bound to its
		/// container by property name.
		/// </summary>
		public ASFCredentials( Vcl.IVclContainer container, string property_name, ASFCredentials other ) :
			base( container, property_name, other )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
					return;

				__T_VCL_TMP_STORAGE__ LStorage = other.__VCL_TMP_Storage__;
				if( LStorage != null )
				{
					if ( LStorage.UserName.IsAssigned() )
						this.UserName = other.__VCL_TMP_Storage__.UserName.Get();

					if ( LStorage.Password.IsAssigned() )
						this.Password = other.__VCL_TMP_Storage__.Password.Get();

					return;
				}

				if( ( ! other.Get_Has_Storage()) && ( other.Get_Own_Handle() == 0 ) )
						return;

				this.UserName = other.UserName;
				this.Password = other.Password;
				return;
			}

			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		public ASFCredentials( Vcl.IVclContainer container, string property_name ) :
			base( container, property_name )
		{
			try
			{
				if( ! container.Get_Has_Storage() )
					return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}

			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		public ASFCredentials( Vcl.IVclContainer container ) :
			base( container )
		{
			try
			{
				if( ! container.Get_Has_Storage() )
					return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}

			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		/// <summary>
		/// With no container or handle there is no native object to write to, so this constructor
		/// always starts buffering.
		/// </summary>
		public ASFCredentials()
		{
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}

			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		void _VCL_DestroyComponents()
		{
			(__VCL_TMP_Storage__ as System.IDisposable)?.Dispose();
		}

		/// <summary>
		/// On explicit disposal the buffer is released first, and base.Dispose(true) still runs
		/// through finally if that step throws; finalization skips straight to base.Dispose(false).
		/// </summary>
		protected override void Dispose( bool __VCL_Disposing )
		{
			if( __VCL_Disposing )
			{
				try
				{
					_VCL_DestroyComponents();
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
}
}
namespace Ixvotix
{
namespace AudioLab
{
	/// <summary>
	/// Player component that buffers Enabled, FileName, Timeout and Paused in the same way as
	/// ASFCredentials, forwards status and error events through native dispatchers, and exposes
	/// four connection pins together with commands such as Open, Start and Pump.
	/// </summary>
	[System.ComponentModel.Description("Abstract base class for ASF Video and Audio player components.")]
	public class ASFBasicPlayer : Vcl.VclComponent
	{
		/// <summary>
		/// One buffered slot for each player property that VCL_PopulateStorage snapshots and
		/// VCL_PopulateFromStorage replays.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage <bool> Enabled = new Vcl.VclTmpStorage <bool> ();
			public Vcl.VclTmpStorage <string> FileName = new Vcl.VclTmpStorage <string> ();
			public Vcl.VclTmpStorage <int> Timeout = new Vcl.VclTmpStorage <int> ();
			public Vcl.VclTmpStorage <bool> Paused = new Vcl.VclTmpStorage <bool> ();
		}
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}
		public override void VCL_PopulateStorage (bool InvalidateHandle)
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ Storage = new __T_VCL_TMP_STORAGE__();
				// The four properties are read through their getters here; because the buffer
				// field is still null at this point, each getter returns the native value.
				if( Get_Own_Handle() != 0 )
				{
					Storage.Enabled.Set( this.Enabled );
					Storage.FileName.Set( this.FileName );
					Storage.Timeout.Set( this.Timeout );
					Storage.Paused.Set( this.Paused );
				}

				__VCL_TMP_Storage__ = Storage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage ()
		{
			if( Get_Own_Handle() != 0 )
			{
				__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
				if( Storage != null )
				{
					// The field is cleared first so the setters below write to the native object
					// instead of back into the buffer.
					__VCL_TMP_Storage__ = null;

					if( Storage.Enabled.IsAssigned() )
						this.Enabled = Storage.Enabled.Get();

					if( Storage.FileName.IsAssigned() )
						this.FileName = Storage.FileName.Get();

					if( Storage.Timeout.IsAssigned() )
						this.Timeout = Storage.Timeout.Get();

					if( Storage.Paused.IsAssigned() )
						this.Paused = Storage.Paused.Get();

					(Storage as System.IDisposable)?.Dispose();
				}

				// Once the handle exists, both dispatchers are given the current combined handler
				// for that handle, so handlers attached while buffering can still take effect.
				__m_VCL_OnPlayerStatusDispatch.CheckReff( Get_Own_Handle(), "OnPlayerStatus", __m_VCL_OnPlayerStatus );
				__m_VCL_OnErrorDispatch.CheckReff( Get_Own_Handle(), "OnError", __m_VCL_OnError );
			}

			base.VCL_PopulateFromStorage();
		}

		/// <summary>
		/// Combined delegate of every PlayerStatus subscriber; the dispatcher in the next field
		/// links it to the native "OnPlayerStatus" event.
		/// </summary>
		ASFPlayerStatusEvent __m_VCL_OnPlayerStatus;
		Ixvotix.AudioLab.Native.MLASFPlayer._ASFPlayerStatusEvent_ __m_VCL_OnPlayerStatusDispatch;
		[System.ComponentModel.Description("Occurs when the status of the ASF player is changed, as example from Started to Stopped etc.")]
		public event ASFPlayerStatusEvent PlayerStatus
		{
			add
			{
				// The whole combined delegate, not just the new handler, is stored and passed to
				// AddReff, so the dispatcher always holds the full list of subscribers.
				ASFPlayerStatusEvent LHandler = (ASFPlayerStatusEvent)System.Delegate.Combine( __m_VCL_OnPlayerStatus, value );
				__m_VCL_OnPlayerStatus = LHandler;
				__m_VCL_OnPlayerStatusDispatch.AddReff( Get_Own_Handle(), "OnPlayerStatus", LHandler );
			}

			remove
			{
				// Delegate.Remove returns null once the last handler is gone, and RemoveReff is
				// handed that null.
				ASFPlayerStatusEvent LHandler = (ASFPlayerStatusEvent)System.Delegate.Remove( __m_VCL_OnPlayerStatus, value );
				__m_VCL_OnPlayerStatus = LHandler;
				__m_VCL_OnPlayerStatusDispatch.RemoveReff( Get_Own_Handle(), "OnPlayerStatus", LHandler );
			}
		}

		/// <summary>
		/// Same pattern as PlayerStatus, linked to the native "OnError" event.
		/// </summary>
		DSErrorEvent __m_VCL_OnError;
		Ixvotix.AudioLab.Native.MLASFPlayer._DSErrorEvent_ __m_VCL_OnErrorDispatch;
		[System.ComponentModel.Description("Occurs when error occurs in the ASF player.")]
		public event DSErrorEvent Error
		{
			add
			{
				DSErrorEvent LHandler = (DSErrorEvent)System.Delegate.Combine( __m_VCL_OnError, value );
				__m_VCL_OnError = LHandler;
				__m_VCL_OnErrorDispatch.AddReff( Get_Own_Handle(), "OnError", LHandler );
			}

			remove
			{
				DSErrorEvent LHandler = (DSErrorEvent)System.Delegate.Remove( __m_VCL_OnError, value );
				__m_VCL_OnError = LHandler;
				__m_VCL_OnErrorDispatch.RemoveReff( Get_Own_Handle(), "OnError", LHandler );
			}
		}

		/// <summary>
		/// Assigning a pin wraps the given value in a new pin named "FileNamePin" and registers it;
		/// the other three pin properties follow the same pattern with their own names.
		/// </summary>
		[System.ComponentModel.Description("The File Name pin of the Player.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SinkPin FileNamePin
		{
			get
			{
				return __m_VCL_FileNamePin;
			}

			set
			{
				__m_VCL_FileNamePin = new OpenWire.Proxy.SinkPin( this, "FileNamePin", value );
				OpenWire.Proxy.Pin.OWPinRegister( FileNamePin );
			}
		}

		[System.ComponentModel.Description("The enable pin of the generator.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.StatePin EnablePin
		{
			get
			{
				return __m_VCL_EnablePin;
			}

			set
			{
				__m_VCL_EnablePin = new OpenWire.Proxy.StatePin( this, "EnablePin", value );
				OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
			}
		}

		[System.ComponentModel.Description("The Pause Pin of the Player.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.StatePin PausePin
		{
			get
			{
				return __m_VCL_PausePin;
			}

			set
			{
				__m_VCL_PausePin = new OpenWire.Proxy.StatePin( this, "PausePin", value );
				OpenWire.Proxy.Pin.OWPinRegister( PausePin );
			}
		}

		[System.ComponentModel.Description("The external clock pin for the player.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SinkPin ClockPin
		{
			get
			{
				return __m_VCL_ClockPin;
			}

			set
			{
				__m_VCL_ClockPin = new OpenWire.Proxy.SinkPin( this, "ClockPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( ClockPin );
			}
		}

		[System.ComponentModel.Description("Specifies credentials login information.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor("Ixvotix.Design.AudioLabBasic.LocalPropertyEditor, AudioLabBasicDesigners", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public Ixvotix.AudioLab.ASFCredentials Credentials
		{
			get
			{
				return __m_VCL_Credentials;
			}

			set
			{
				// Assignment never keeps the given instance: it builds a new ASFCredentials owned
				// by this player under "Credentials" and copies value into it using the copy
				// constructor's rules.
				__m_VCL_Credentials = new Ixvotix.AudioLab.ASFCredentials( this, "Credentials", value );
			}
		}

		Ixvotix.AudioLab.ASFCredentials __m_VCL_Credentials;
		OpenWire.Proxy.SinkPin __m_VCL_FileNamePin;
		OpenWire.Proxy.StatePin __m_VCL_EnablePin;
		OpenWire.Proxy.StatePin __m_VCL_PausePin;
		OpenWire.Proxy.SinkPin __m_VCL_ClockPin;
		/// <summary>
		/// The native side stores this as an integer: any nonzero value reads as true, and writes
		/// send 1 or 0.
		/// </summary>
		[System.ComponentModel.Description("Enables/Disables the generator.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Editor("Ixvotix.Design.AudioLabBasic.LocalPropertyEditor, AudioLabBasicDesigners", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public bool Enabled {

			get
			{
				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					return LStorage.Enabled.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0;

				// Fallback when neither a buffer nor a handle exists; it matches
				// DefaultValue(true).
				return true;
			}

			set 
			{
				// Same on-demand buffering as the credential setters, so a value set before a
				// handle exists is kept in the buffer.
				if( ( __VCL_TMP_Storage__ == null ) && ( Get_Own_Handle() == 0 ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					LStorage.Enabled.Set( value );

				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1: 0 );
			}
		}

		[System.ComponentModel.Description("Name of the file to be played.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Editor("Ixvotix.Design.AudioLabBasic.LocalPropertyEditor, AudioLabBasicDesigners", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public string FileName {

			get
			{
				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					return LStorage.FileName.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "FileName" );

				return "";
			}

			set 
			{
				if( ( __VCL_TMP_Storage__ == null ) && ( Get_Own_Handle() == 0 ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					LStorage.FileName.Set( value );

				else
					Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "FileName", value );
			}
		}

		/// <summary>
		/// Stored as a plain integer on the native side; no range check is done here.
		/// </summary>
		[System.ComponentModel.Description("Timeout period for the component when opening remote streams.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(30000)]
		[System.ComponentModel.Editor("Ixvotix.Design.AudioLabBasic.LocalPropertyEditor, AudioLabBasicDesigners", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public int Timeout {

			get
			{
				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					return LStorage.Timeout.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Timeout" );

				// Fallback of 30000, equal to the DefaultValue attribute.
				return 30000;
			}

			set 
			{
				if( ( __VCL_TMP_Storage__ == null ) && ( Get_Own_Handle() == 0 ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					LStorage.Timeout.Set( value );

				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Timeout", value );
			}
		}

		/// <summary>
		/// Same integer encoding as Enabled, but it defaults to false.
		/// </summary>
		[System.ComponentModel.Description("Pauses or resumes the playback.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Editor("Ixvotix.Design.AudioLabBasic.LocalPropertyEditor, AudioLabBasicDesigners", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public bool Paused {

			get
			{
				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					return LStorage.Paused.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Paused" ) != 0;

				return false;
			}

			set 
			{
				if( ( __VCL_TMP_Storage__ == null ) && ( Get_Own_Handle() == 0 ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					LStorage.Paused.Set( value );

				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Paused", value ? 1: 0 );
			}
		}

		/// <summary>
		/// The native call fills both ref arguments for the player's own handle and returns its
		/// bool result unchanged.
		/// </summary>
		public bool GetBufferingState( ref int APercentDone, ref long ATimeRemaining )
		{
			return Ixvotix.AudioLab.Native.TMLASFBasicPlayer.GetBufferingState( Get_Own_Handle(), ref APercentDone, ref ATimeRemaining );
		}

		/// <summary>
		/// Each command from here down to Pump forwards Get_Own_Handle() to the matching static
		/// native call, whatever the buffering state, so buffered properties are not applied first.
		/// </summary>
		public void Open()
		{
			Ixvotix.AudioLab.Native.TMLASFBasicPlayer.Open( Get_Own_Handle() );
		}

		public void Close()
		{
			Ixvotix.AudioLab.Native.TMLASFBasicPlayer.Close( Get_Own_Handle() );
		}

		public void Pause()
		{
			Ixvotix.AudioLab.Native.TMLASFBasicPlayer.Pause( Get_Own_Handle() );
		}

		public void Resume()
		{
			Ixvotix.AudioLab.Native.TMLASFBasicPlayer.Resume( Get_Own_Handle() );
		}

		public void Start()
		{
			Ixvotix.AudioLab.Native.TMLASFBasicPlayer.Start( Get_Own_Handle() );
		}

		public void Stop()
		{
			Ixvotix.AudioLab.Native.TMLASFBasicPlayer.Stop( Get_Own_Handle() );
		}

		public void Pump()
		{
			Ixvotix.AudioLab.Native.TMLASFBasicPlayer.Pump( Get_Own_Handle() );
		}

		/// <summary>
		/// Registers the four pins and then lets the base register its own pins.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( FileNamePin );
			OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
			OpenWire.Proxy.Pin.OWPinRegister( PausePin );
			OpenWire.Proxy.Pin.OWPinRegister( ClockPin );
			base._VCL_RegisterPins();
		}

		/// <summary>
		/// Mirrors _VCL_RegisterPins: the same four pins are deleted, then the base runs.
		/// </summary>
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( FileNamePin );
			OpenWire.Proxy.Pin.OWPinDeleted( EnablePin );
			OpenWire.Proxy.Pin.OWPinDeleted( PausePin );
			OpenWire.Proxy.Pin.OWPinDeleted( ClockPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// Initialization runs inside try, so a failure disposes the base before rethrowing.
		/// </summary>
		public ASFBasicPlayer( bool FormInitSection ) :
			base( FormInitSection )
		{
			try
			{
				_VCL_InitializeDefaults( FormInitSection );
			}

			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		/// <summary>
		/// Dispatchers are created first because the event accessors and VCL_PopulateFromStorage
		/// call them directly; each pin is registered right after it is created, and the base
		/// defaults run last.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection )
		{
			__m_VCL_OnPlayerStatusDispatch = new Ixvotix.AudioLab.Native.MLASFPlayer._ASFPlayerStatusEvent_( this );
			__m_VCL_OnErrorDispatch = new Ixvotix.AudioLab.Native.MLASFPlayer._DSErrorEvent_( this );
			// The credentials are bound by property name, so they buffer whenever this player does
			// at that point.
			__m_VCL_Credentials = new Ixvotix.AudioLab.ASFCredentials( this, "Credentials" );
			__m_VCL_FileNamePin = new OpenWire.Proxy.SinkPin( this, "FileNamePin" );
			OpenWire.Proxy.Pin.OWPinRegister( FileNamePin );
			__m_VCL_EnablePin = new OpenWire.Proxy.StatePin( this, "EnablePin" );
			OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
			__m_VCL_PausePin = new OpenWire.Proxy.StatePin( this, "PausePin" );
			OpenWire.Proxy.Pin.OWPinRegister( PausePin );
			__m_VCL_ClockPin = new OpenWire.Proxy.SinkPin( this, "ClockPin" );
			OpenWire.Proxy.Pin.OWPinRegister( ClockPin );
			base._VCL_InitializeDefaults( FormInitSection );
		}

		/// <summary>
		/// A non-null root is passed on as FormInitSection = true.
		/// </summary>
		public ASFBasicPlayer( System.ComponentModel.IComponent root ) :
			base( root )
		{
			try
			{
				_VCL_InitializeDefaults( root != null );
			}

			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		/// <summary>
		/// With no root, defaults are initialized with FormInitSection = false.
		/// </summary>
		public ASFBasicPlayer()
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

		/// <summary>
		/// Release order: the buffer, then pin registrations, then the native event links, and
		/// finally disposal of the owned credentials and pin objects.
		/// </summary>
		void _VCL_DestroyComponents()
		{
			(__VCL_TMP_Storage__ as System.IDisposable)?.Dispose();
			// Pins are unregistered before they are disposed below.
			OpenWire.Proxy.Pin.OWPinDeleted( FileNamePin );
			OpenWire.Proxy.Pin.OWPinDeleted( EnablePin );
			OpenWire.Proxy.Pin.OWPinDeleted( PausePin );
			OpenWire.Proxy.Pin.OWPinDeleted( ClockPin );
			// Both dispatchers drop their native links for this handle, so no handler stays
			// attached once the player is torn down.
			__m_VCL_OnPlayerStatusDispatch.ClearReff( Get_Own_Handle(), "OnPlayerStatus" );
			__m_VCL_OnErrorDispatch.ClearReff( Get_Own_Handle(), "OnError" );

			__m_VCL_Credentials?.Dispose();
			(__m_VCL_FileNamePin as System.IDisposable)?.Dispose();
			(__m_VCL_EnablePin as System.IDisposable)?.Dispose();
			(__m_VCL_PausePin as System.IDisposable)?.Dispose();
			(__m_VCL_ClockPin as System.IDisposable)?.Dispose();
		}

		/// <summary>
		/// The explicit path releases the owned parts and reaches base.Dispose(true) through
		/// finally even if a release throws; finalization calls only base.Dispose(false).
		/// </summary>
		protected override void Dispose( bool __VCL_Disposing )
		{
			if( __VCL_Disposing )
			{
				try
				{
					_VCL_DestroyComponents();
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
}
}
