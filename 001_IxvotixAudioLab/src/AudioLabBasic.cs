/*
 * Wraps native audio generator components for .NET: CommonGen exposes pins, an audio format and
 * generator settings, GenericGen adds a user Generate event, and AudioOutDeviceItem with
 * AudioOutDeviceItems models a collection of named output devices. Each scalar property lives
 * either in a private temporary storage object or on the native object reached through
 * Get_VCL_Handle, chosen by whether storage is present and whether a native handle exists.
 * VCL_PopulateStorage snapshots native values into storage, and VCL_PopulateFromStorage pushes the
 * assigned values back once a handle exists, then drops the storage. Constructors run default
 * initialization and dispose themselves before rethrowing if it fails, and Dispose releases
 * storage, pins and native bindings before the base.
 */
namespace Ixvotix
{
namespace AudioLab
{
/// <summary>
/// Abstract base class for all the audio generators.
/// </summary>
[System.ComponentModel.Description("Abstract base class for all the audio generators.")]
public class CommonGen : Vcl.VclComponent {
	/// <summary>
	/// The output pin of the generator.
	/// </summary>
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Description("The output pin of the generator.")]
	public OpenWire.Proxy.SourcePin OutputPin { get {
		return this.__m_VCL_OutputPin;
	}
	 set {
		// Each assignment wraps the incoming value in a new SourcePin owned by this component
		// under the name OutputPin and registers that new pin, so the field holds the wrapper
		// rather than the assigned object.
		this.__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this,"OutputPin",value);
		OpenWire.Proxy.Pin.OWPinRegister(this.OutputPin);
	}
	}
	private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
	/// <summary>
	/// The enable pin of the generator.
	/// </summary>
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Description("The enable pin of the generator.")]
	public OpenWire.Proxy.StatePin EnablePin { get {
		return this.__m_VCL_EnablePin;
	}
	 set {
		// Same wrap-and-register pattern as OutputPin, here with a StatePin.
		this.__m_VCL_EnablePin = new OpenWire.Proxy.StatePin(this,"EnablePin",value);
		OpenWire.Proxy.Pin.OWPinRegister(this.EnablePin);
	}
	}
	private OpenWire.Proxy.StatePin __m_VCL_EnablePin;
	/// <summary>
	/// The clock pin of the generator.
	/// </summary>
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Description("The clock pin of the generator.")]
	public OpenWire.Proxy.SinkPin ClockPin { get {
		return this.__m_VCL_ClockPin;
	}
	 set {
		// Same wrap-and-register pattern, here with a SinkPin.
		this.__m_VCL_ClockPin = new OpenWire.Proxy.SinkPin(this,"ClockPin",value);
		OpenWire.Proxy.Pin.OWPinRegister(this.ClockPin);
	}
	}
	private OpenWire.Proxy.SinkPin __m_VCL_ClockPin;
	/// <summary>
	/// Specifies the desired output audio format.
	/// </summary>
	[System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.Description("Specifies the desired output audio format.")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public AudioFormat AudioFormat { get {
		return this.__m_VCL_AudioFormat;
	}
	 set {
		// The format is wrapped in a new AudioFormat owned by this component but, unlike the pins,
		// is not registered with OpenWire.
		this.__m_VCL_AudioFormat = new AudioFormat(this,"AudioFormat",value);
	}
	}
	private AudioFormat __m_VCL_AudioFormat;
	/// <summary>
	/// Enables/Disables the generator.
	/// </summary>
	[System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.DefaultValue(true)]
	[System.ComponentModel.Description("Enables/Disables the generator.")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public new bool Enabled { get {
		// Reads in priority order: pending temporary storage first, then the native object, then
		// true when neither exists.
		VCL_CommonGen_TMP_STORAGE  local_storage = this.__VCL_TMP_Storage__;
		if ( local_storage != null ) 
			return local_storage.Enabled.Get();

		// The native property is an integer, and any nonzero value, e.g. 1 or 2, reads as true.
		if( this.Get_Own_Handle() != 0 ) 
			return Vcl.Native.Access.VCL_GetIntegerProperty( this.Get_VCL_Handle(), "Enabled" ) != 0 ;

		return true;
}
	 set {
		// Without a native handle the value has nowhere else to go, so storage is created on
		// demand; e.g. setting Enabled = false before the handle opens creates storage and records
		// false, and the getter then returns false from it.
		if( this.Get_Own_Handle() == 0 && this.__VCL_TMP_Storage__ == null )
			this.__VCL_TMP_Storage__ = new VCL_CommonGen_TMP_STORAGE();

		VCL_CommonGen_TMP_STORAGE  local_storage = this.__VCL_TMP_Storage__;
		// Storage takes the write whenever it exists, even if a handle is also open, so writes
		// made between VCL_PopulateStorage and VCL_PopulateFromStorage stay in storage until
		// pushed back.
		if ( local_storage != null )
			local_storage.Enabled.Set( value );
		else
			Vcl.Native.Access.VCL_SetIntegerProperty( this.Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
	}
	}
	/// <summary>
	/// Specifies the priority of the component as a pump.
	/// </summary>
	[System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.Description("Specifies the priority of the component as a pump.")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public new int PumpPriority { get {
		// Same lookup order as Enabled, with 0 as the fallback when there is neither storage nor a
		// handle.
		VCL_CommonGen_TMP_STORAGE  local_storage = this.__VCL_TMP_Storage__;
		if ( local_storage != null ) 
			return local_storage.PumpPriority.Get();

		if( this.Get_Own_Handle() != 0 ) 
			return Vcl.Native.Access.VCL_GetIntegerProperty( this.Get_VCL_Handle(), "PumpPriority" );

		return 0;
}
	 set {
		// Same storage-or-native routing as the Enabled setter, and the integer is passed through
		// without any range check.
		if( this.Get_Own_Handle() == 0 && this.__VCL_TMP_Storage__ == null )
			this.__VCL_TMP_Storage__ = new VCL_CommonGen_TMP_STORAGE();

		VCL_CommonGen_TMP_STORAGE  local_storage = this.__VCL_TMP_Storage__;
		if ( local_storage != null )
			local_storage.PumpPriority.Set( value );
		else
			Vcl.Native.Access.VCL_SetIntegerProperty( this.Get_VCL_Handle(), "PumpPriority", value );
	}
	}
	/// <summary>
	/// Specifies the clock source for the generator.
	/// </summary>
	[System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.DefaultValue(Ixvotix.SignalLab.ClockSource.Internal)]
	[System.ComponentModel.Description("Specifies the clock source for the generator.")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public new Ixvotix.SignalLab.ClockSource ClockSource { get {
		VCL_CommonGen_TMP_STORAGE  local_storage = this.__VCL_TMP_Storage__;
		if ( local_storage != null ) 
			return local_storage.ClockSource.Get();

		// The native integer is cast straight to ClockSource, so a number outside the enum's named
		// values still comes back as that number.
		if( this.Get_Own_Handle() != 0 ) 
			return (Ixvotix.SignalLab.ClockSource)Vcl.Native.Access.VCL_GetIntegerProperty( this.Get_VCL_Handle(), "ClockSource" );

		// This must agree with the DefaultValue(ClockSource.Internal) attribute above, or the designer
		// will serialize the fallback as a change.
		return Ixvotix.SignalLab.ClockSource.Internal;
}
	 set {
		if( this.Get_Own_Handle() == 0 && this.__VCL_TMP_Storage__ == null )
			this.__VCL_TMP_Storage__ = new VCL_CommonGen_TMP_STORAGE();

		// On the native path the enum is written as its underlying integer.
		VCL_CommonGen_TMP_STORAGE  local_storage = this.__VCL_TMP_Storage__;
		if ( local_storage != null )
			local_storage.ClockSource.Set( value );
		else
			Vcl.Native.Access.VCL_SetIntegerProperty( this.Get_VCL_Handle(), "ClockSource", (int)(value) );
	}
	}
	/// <summary>
	///  Initiates the generator pump
	/// </summary>
	/// <remarks>Call this method to initiate the generator pump</remarks>
	public new void Pump() {
	// Forwards the component's own native handle to the native pump routine, and the managed side
	// keeps no pump state.
	Ixvotix.AudioLab.Native.TALCommonGen.Pump(this.Get_Own_Handle());
	}
	/// <summary>
	///  Sets the generator state to started
	/// </summary>
	/// <remarks>Call this method to set the generator state to started</remarks>
	public new void Start() {
	// Start and Stop likewise only forward the own handle to the native generator.
	Ixvotix.AudioLab.Native.TALCommonGen.Start(this.Get_Own_Handle());
	}
	/// <summary>
	///  Sets the generator state to stopped
	/// </summary>
	/// <remarks>Call this method to set the generator state to stopped</remarks>
	public new void Stop() {
	Ixvotix.AudioLab.Native.TALCommonGen.Stop(this.Get_Own_Handle());
	}

	#region DesignTime

	/// <summary>
	/// Non-null while property values are held on the managed side; its presence, not the handle,
	/// decides where the property setters write.
	/// </summary>
	private VCL_CommonGen_TMP_STORAGE __VCL_TMP_Storage__;

	public override bool Get_Has_Storage() {
		// Reports storage mode to callers, and the collection items below make the same kind of
		// query on their container to decide whether to start in storage mode.
		return this.__VCL_TMP_Storage__ != null;
	}

	public override void VCL_PopulateStorage( bool InvalidateHandle )
	{
		// Runs only once, so if storage already exists its pending values are kept rather than
		// overwritten by a fresh snapshot.
		if( this.__VCL_TMP_Storage__ == null )
		{

			VCL_CommonGen_TMP_STORAGE local_storage = new VCL_CommonGen_TMP_STORAGE();
			// Without a handle the storage starts with nothing assigned, so a later
			// VCL_PopulateFromStorage pushes nothing for fields that were never set.
			if( this.Get_Own_Handle() != 0 ) 
			{
				// These reads happen before the storage field is assigned below, so the getters
				// still see null storage and fetch the live native values.
				local_storage.Enabled.Set( this.Enabled );
				local_storage.PumpPriority.Set( this.PumpPriority );
				local_storage.ClockSource.Set( this.ClockSource );
			}

			this.__VCL_TMP_Storage__ = local_storage;
		}

		// The base runs only after this class's values are held in storage, and InvalidateHandle
		// is passed through unchanged.
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		// Without a handle the values stay in storage, since there is no native object to receive
		// them yet.
		if( this.Get_Own_Handle() != 0 )
		{
			VCL_CommonGen_TMP_STORAGE local_storage = this.__VCL_TMP_Storage__;
			if( local_storage != null )
			{
			// Clearing the field before the assignments is required: the setters route to storage
			// whenever it is present, so leaving it set would write the values back into storage
			// instead of the native object.
			this.__VCL_TMP_Storage__ = null;

				// Only values that were explicitly set are pushed, and unset ones leave the native
				// values untouched.
				if( local_storage.Enabled.IsAssigned() )
					this.Enabled = local_storage.Enabled.Get();

				if( local_storage.PumpPriority.IsAssigned() )
					this.PumpPriority = local_storage.PumpPriority.Get();

				if( local_storage.ClockSource.IsAssigned() )
					this.ClockSource = local_storage.ClockSource.Get();

				// Disposed only if the storage type implements IDisposable; the cast through
				// object lets the check compile for any type.
				System.IDisposable disposable_storage = (object) local_storage as System.IDisposable;
				if( disposable_storage != null )
					disposable_storage.Dispose();
			}
		}

		base.VCL_PopulateFromStorage();
	}
	
	/// <summary>
	/// Holds one VclTmpStorage per native-backed property, each answering IsAssigned as well as Get
	/// and Set.
	/// </summary>
	private class VCL_CommonGen_TMP_STORAGE
	{
		public Vcl.VclTmpStorage<bool> Enabled;
		public Vcl.VclTmpStorage<int> PumpPriority;
		public Vcl.VclTmpStorage<Ixvotix.SignalLab.ClockSource> ClockSource;
	}

	public override void _VCL_RegisterPins() 
	{
		// Registers all three pins with OpenWire before the base registers its own.
		OpenWire.Proxy.Pin.OWPinRegister( this.OutputPin );
		OpenWire.Proxy.Pin.OWPinRegister( this.EnablePin );
		OpenWire.Proxy.Pin.OWPinRegister( this.ClockPin );
		base._VCL_RegisterPins();
	}

	public override void _VCL_UnRegisterPins()
	{
		// Mirrors registration by telling OpenWire each pin is deleted, then lets the base do the
		// same.
		OpenWire.Proxy.Pin.OWPinDeleted( this.OutputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( this.EnablePin );
		OpenWire.Proxy.Pin.OWPinDeleted( this.ClockPin );
		base._VCL_UnRegisterPins();
	}

	#endregion

	#region VCLDefaults

	/// <summary>
	/// Creates pins without a connected value and an audio format owned by this component,
	/// registering each pin as it is made, then continues base initialization.
	/// </summary>
	protected void _VCL_InitializeDefaults( bool FormInitSection ) 
	{
		this.__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this,"OutputPin");
		OpenWire.Proxy.Pin.OWPinRegister(this.OutputPin);
		this.__m_VCL_EnablePin = new OpenWire.Proxy.StatePin(this,"EnablePin");
		OpenWire.Proxy.Pin.OWPinRegister(this.EnablePin);
		this.__m_VCL_ClockPin = new OpenWire.Proxy.SinkPin(this,"ClockPin");
		OpenWire.Proxy.Pin.OWPinRegister(this.ClockPin);
		this.__m_VCL_AudioFormat = new AudioFormat(this,"AudioFormat");
		base._VCL_InitializeDefaults( FormInitSection );
	}

	public CommonGen(bool FormInitSection) : base( FormInitSection )
	{
		try
		{
			// A derived generator runs these defaults from its own, once its native object is
			// open, so they run here only for a CommonGen itself.
			if( this.GetType() == typeof( CommonGen ) )
			this._VCL_InitializeDefaults( FormInitSection );
		}
		catch
		{
			// Disposing the partly built component releases whatever was created before the
			// failure, and the original exception is then rethrown.
			base.Dispose( true );
			throw;
		}
	}

	public CommonGen(System.ComponentModel.IComponent root) : base( root )
	{
		try
		{
			// The root argument becomes the FormInitSection flag, true whenever a root component
			// is supplied.
			if( this.GetType() == typeof( CommonGen ) )
			this._VCL_InitializeDefaults( root != null );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public CommonGen() 
	{
		try
		{
			// The parameterless form initializes as if outside a form init section.
			if( this.GetType() == typeof( CommonGen ) )
			this._VCL_InitializeDefaults( false );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	protected override void Dispose( bool Disposing )
	{
		// Managed resources are released only on explicit disposal; finalization goes straight to
		// the base with false.
		if( Disposing )
			try 
			{
				// Storage is released first, then each pin is reported deleted to OpenWire before
				// it is disposed, so no registration outlives its pin.
				System.IDisposable disposable_storage = (object)this.__VCL_TMP_Storage__ as System.IDisposable;
				if( disposable_storage != null )
					disposable_storage.Dispose();
					
				OpenWire.Proxy.Pin.OWPinDeleted( this.OutputPin );
				OpenWire.Proxy.Pin.OWPinDeleted( this.EnablePin );
				OpenWire.Proxy.Pin.OWPinDeleted( this.ClockPin );

				System.IDisposable disposable_output_pin = (object)this.__m_VCL_OutputPin as System.IDisposable;
				if( disposable_output_pin != null )
					disposable_output_pin.Dispose();

				System.IDisposable disposable_enable_pin = (object)this.__m_VCL_EnablePin as System.IDisposable;
				if( disposable_enable_pin != null )
					disposable_enable_pin.Dispose();

				System.IDisposable disposable_clock_pin = (object)this.__m_VCL_ClockPin as System.IDisposable;
				if( disposable_clock_pin != null )
					disposable_clock_pin.Dispose();

				// AudioFormat converts to IDisposable directly, so no cast through object is
				// needed here.
				System.IDisposable disposable_audio_format = this.__m_VCL_AudioFormat;
				if( disposable_audio_format != null )
					disposable_audio_format.Dispose();
			}
			finally
			{
				// Placed in finally so the base is disposed even if releasing storage, a pin or
				// the format throws.
				base.Dispose( true );
			}
		else
			base.Dispose( false );
	}

	#endregion VCLDefaults
};

} // AudioLab

} // Ixvotix
namespace Ixvotix
{
namespace AudioLab
{
/// <summary>
/// User defined generator for Audio data.
/// </summary>
[System.ComponentModel.Description("User defined generator for Audio data.")]
[System.Drawing.ToolboxBitmap(typeof(Ixvotix.AudioLab.GenericGen))]
[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
[System.ComponentModel.ToolboxItem(true)]
public class GenericGen : CommonGen {
	/// <summary>
	/// Occurs when a new buffer of data is generated.
	/// </summary>
	[System.ComponentModel.Description("Occurs when a new buffer of data is generated.")]
	public event AudioGenerateEvent Generate 
	{ 
		// The combined delegate is both kept in the field and handed to the dispatcher with the
		// native handle, so the native OnGenerate binding receives the full invocation list.
		add 
		{
			AudioGenerateEvent user_handler = (AudioGenerateEvent)System.Delegate.Combine(this.__m_VCL_Generate, value);
			this.__m_VCL_Generate = user_handler;
			this.__m_VCL_GenerateDispatch.AddReff(this.Get_Own_Handle(), "OnGenerate", user_handler);
		} 
		remove 
		{
			// Removing the last handler leaves null, which is passed to the dispatcher as the new
			// handler.
			AudioGenerateEvent user_handler = (AudioGenerateEvent)System.Delegate.Remove(this.__m_VCL_Generate, value);
			this.__m_VCL_Generate = user_handler;
			this.__m_VCL_GenerateDispatch.RemoveReff(this.Get_Own_Handle(), "OnGenerate", user_handler);
		} 
	}
	/// <summary>
	/// Managed copy of the subscribers, which VCL_PopulateFromStorage checks against the native
	/// binding once a handle exists.
	/// </summary>
	private AudioGenerateEvent __m_VCL_Generate;
	/// <summary>
	/// Created at the end of initialization and used by every add and remove, so it must exist
	/// before any handler is attached.
	/// </summary>
	private Ixvotix.AudioLab.Native.ALGenericGen._GenerateEvent_ __m_VCL_GenerateDispatch;

	#region VCLDefaults

	protected void _VCL_InitializeDefaults( bool FormInitSection ) 
	{
		// Loads the native library first, then opens the native object only while no update is in
		// progress, that is while m_InUpdate is 0.
		Ixvotix.AudioLab.Native.TALGenericGen._LoagVCLLibrary_();
		if ( this.m_InUpdate == 0 )
			this.OpenVcl("TALGenericVCGen",FormInitSection);
		// Calls CommonGen's version explicitly: this method hides it without overriding, so
		// nothing else would run the pin and format setup for a GenericGen.
		base._VCL_InitializeDefaults( FormInitSection );
		// The dispatcher is created last, after the native object and the pins exist.
		this.__m_VCL_GenerateDispatch = new Ixvotix.AudioLab.Native.ALGenericGen._GenerateEvent_();

	}

	public GenericGen(bool FormInitSection) : base( FormInitSection )
	{
		try
		{
			// Same failure handling as CommonGen: dispose the partly built object, then rethrow.
			this._VCL_InitializeDefaults( FormInitSection );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public GenericGen(System.ComponentModel.IComponent root) : base( root )
	{
		try
		{
			// A supplied root maps to a FormInitSection of true, as in CommonGen.
			this._VCL_InitializeDefaults( root != null );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public GenericGen() 
	{
		try
		{
			this._VCL_InitializeDefaults( false );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	#endregion VCLDefaults

	#region DesignTime
	/// <summary>
	/// Adds no pins of its own, so registration is entirely CommonGen's.
	/// </summary>
	public override void _VCL_RegisterPins() 
	{
		base._VCL_RegisterPins();
	}

	public override void _VCL_UnRegisterPins()
	{
		base._VCL_UnRegisterPins();
	}

	public override void VCL_PopulateFromStorage()
	{
		if( this.Get_Own_Handle() != 0 ) 
		{
			// With a handle, the managed handler list is checked against the native OnGenerate
			// binding before the base pushes stored property values.
			this.__m_VCL_GenerateDispatch.CheckReff(this.Get_Own_Handle(), "OnGenerate", this.__m_VCL_Generate);
		}

		base.VCL_PopulateFromStorage();
	}

	protected override void Dispose( bool Disposing )
	{
		if( Disposing ) 
			try
			{
				// Detaches the native OnGenerate binding before the base disposal runs.
				this.__m_VCL_GenerateDispatch.ClearReff(this.Get_Own_Handle(), "OnGenerate");
			}
			finally
			{
				base.Dispose( true );
			}
		else
			base.Dispose( false );
	}
	#endregion DesignTime
};

} // AudioLab

} // Ixvotix
namespace Ixvotix
{
namespace AudioLab
{
/// <summary>
/// Alternative audio out device.
/// </summary>
[System.ComponentModel.Description("Alternative audio out device.")]
public class AudioOutDeviceItem : Vcl.VclCollectionItem {
	/// <summary>
	/// User Friendly device name.
	/// </summary>
	[System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.DefaultValue("")]
	[System.ComponentModel.Description("User Friendly device name.")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public string DeviceName { get {
		// Storage first, then the native string property, then an empty string when neither
		// exists.
		VCL_AudioOutDeviceItem_TMP_STORAGE  local_storage = this.__VCL_TMP_Storage__;
		if ( local_storage != null ) 
			return local_storage.DeviceName.Get();

		if( this.Get_Own_Handle() != 0 ) 
			return Vcl.Native.Access.VCL_GetStringProperty( this.Get_VCL_Handle(), "DeviceName" );

		return "";
}
	 set {
		// Same routing as CommonGen's setters: storage is created when there is no handle, and
		// storage takes the write whenever present.
		if( this.Get_Own_Handle() == 0 && this.__VCL_TMP_Storage__ == null )
			this.__VCL_TMP_Storage__ = new VCL_AudioOutDeviceItem_TMP_STORAGE();

		VCL_AudioOutDeviceItem_TMP_STORAGE  local_storage = this.__VCL_TMP_Storage__;
		if ( local_storage != null )
			local_storage.DeviceName.Set( value );
		else
			Vcl.Native.Access.VCL_SetStringProperty( this.Get_VCL_Handle(), "DeviceName", value );
	}
	}
	#region DesignTime

	private VCL_AudioOutDeviceItem_TMP_STORAGE __VCL_TMP_Storage__;

	/// <summary>
	/// Adds nothing beyond the base update.
	/// </summary>
	public override void VCLUpdate() 
	{
		base.VCLUpdate();
	}

	public override bool Get_Has_Storage() {
		return this.__VCL_TMP_Storage__ != null;
	}
	
	public override void VCL_PopulateStorage( bool InvalidateHandle )
	{
		// Runs only once, keeping any pending storage rather than overwriting it with a fresh
		// snapshot.
		if( this.__VCL_TMP_Storage__ == null )
		{

			VCL_AudioOutDeviceItem_TMP_STORAGE local_storage = new VCL_AudioOutDeviceItem_TMP_STORAGE();
			// Reads the native name before storage is assigned, so the getter still reaches the
			// native object.
			if( this.Get_Own_Handle() != 0 ) 
				local_storage.DeviceName.Set( this.DeviceName );

			this.__VCL_TMP_Storage__ = local_storage;
		}

		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		if( this.Get_Own_Handle() != 0 )
		{
			VCL_AudioOutDeviceItem_TMP_STORAGE local_storage = this.__VCL_TMP_Storage__;
			if( local_storage != null ) 
			{
			// Cleared before assigning so the DeviceName setter writes to the native item rather
			// than back into storage.
			this.__VCL_TMP_Storage__ = null;

				if( local_storage.DeviceName.IsAssigned() )
					this.DeviceName = local_storage.DeviceName.Get();

				System.IDisposable disposable_storage = (object) local_storage as System.IDisposable;
				if( disposable_storage != null )
					disposable_storage.Dispose();
			}
		}

		base.VCL_PopulateFromStorage();
	}
	
	private class VCL_AudioOutDeviceItem_TMP_STORAGE
	{
		public Vcl.VclTmpStorage<string> DeviceName;
	}


	#endregion

	/// <summary>
	/// Wraps an existing native item by handle and never creates storage.
	/// </summary>
	public AudioOutDeviceItem(int handle) : base( handle )
	{
	}

	public AudioOutDeviceItem(Vcl.IVclContainer container, int handle, AudioOutDeviceItem other) : base( container, handle, other )
	{
		try
		{
			// The item follows its container, entering storage mode only when the container itself
			// holds storage.
			if( container.Get_Has_Storage() )
				this.__VCL_TMP_Storage__= new VCL_AudioOutDeviceItem_TMP_STORAGE();

			if( other == null )
				return;

			// When copying from another item, its pending storage wins and only an assigned name
			// is copied; e.g. if other has storage with no name set, this item's name stays at its
			// default.
			if( other.__VCL_TMP_Storage__ != null ) 
			{
				if( other.__VCL_TMP_Storage__.DeviceName.IsAssigned() )
					this.DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();

				return;
			}

			// An item with neither storage nor a handle has no value to read, so nothing is
			// copied.
			if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
				return;

			// Reads the other item's current name from storage or native and writes it through
			// this item's setter, which makes its own storage-or-native choice.
			this.DeviceName = other.DeviceName;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioOutDeviceItem(Vcl.IVclContainer container, int handle) : base( container, handle )
	{
		try
		{
			if( container.Get_Has_Storage() )
				this.__VCL_TMP_Storage__= new VCL_AudioOutDeviceItem_TMP_STORAGE();
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	/// <summary>
	/// Same copy rules as the handle-based copy constructor, with the item identified by property
	/// name instead.
	/// </summary>
	public AudioOutDeviceItem(Vcl.IVclContainer container, string property_name, AudioOutDeviceItem other) : base( container, property_name, other )
	{
		try
		{
			if( container.Get_Has_Storage() )
				this.__VCL_TMP_Storage__= new VCL_AudioOutDeviceItem_TMP_STORAGE();

			if( other == null )
				return;

			if( other.__VCL_TMP_Storage__ != null ) 
			{
				if( other.__VCL_TMP_Storage__.DeviceName.IsAssigned() )
					this.DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();

				return;
			}

			if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
				return;

			this.DeviceName = other.DeviceName;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioOutDeviceItem(Vcl.IVclContainer container, string property_name) : base( container, property_name )
	{
		try
		{
			if( container.Get_Has_Storage() )
				this.__VCL_TMP_Storage__= new VCL_AudioOutDeviceItem_TMP_STORAGE();
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public AudioOutDeviceItem(Vcl.IVclContainer container) : base( container )
	{
		try
		{
			if( container.Get_Has_Storage() )
				this.__VCL_TMP_Storage__= new VCL_AudioOutDeviceItem_TMP_STORAGE();
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	/// <summary>
	/// A standalone item always starts in storage mode, since it has no native object.
	/// </summary>
	public AudioOutDeviceItem () : base()
	{
		try
		{
				this.__VCL_TMP_Storage__ = new VCL_AudioOutDeviceItem_TMP_STORAGE();
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	/// <summary>
	/// Releases storage on explicit disposal, with the base disposed in finally either way.
	/// </summary>
	protected override void Dispose( bool Disposing )
	{
		if (Disposing)
			try
			{
				System.IDisposable disposable_storage = (object)this.__VCL_TMP_Storage__ as System.IDisposable;
				if( disposable_storage != null )
					disposable_storage.Dispose();
			}
			finally
			{
				base.Dispose( Disposing );
			}
		else
			base.Dispose( false );
	}
}

} // AudioLab

} // Ixvotix
namespace Ixvotix
{
namespace AudioLab
{
/// <summary>
/// Typed collection of device items with its own designer editor; every member forwards to the
/// generic VclCollectionProperty base.
/// </summary>
[System.ComponentModel.Editor(typeof(Ixvotix.AudioLab.AudioOutDeviceItemsCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
public class AudioOutDeviceItems : Vcl.VclCollectionProperty<AudioOutDeviceItem> {
	/// <summary>
	/// Factory the base uses to build an item from a container and property name, copying from
	/// other when one is given.
	/// </summary>
	protected override AudioOutDeviceItem CreateInstance( Vcl.IVclContainer container, string property_name, AudioOutDeviceItem other) 
	{
		return new AudioOutDeviceItem(container, property_name, other);
	}

	/// <summary>
	/// Factory for an item that wraps an existing native item handle.
	/// </summary>
	protected override AudioOutDeviceItem CreateInstance(int CollectionItem)
	{
		return new AudioOutDeviceItem(CollectionItem);
	}

	/// <summary>
	/// Factory for a standalone item, which starts in storage mode.
	/// </summary>
	protected override AudioOutDeviceItem CreateInstance()
	{
		return new AudioOutDeviceItem();
	}
			
	/// <summary>
	/// Typed indexer that reads and writes through the base item accessors.
	/// </summary>
	new public AudioOutDeviceItem this[int index] 
	{
        get 
		{ 
			return base.GetItem(index); 
		}
		set 
		{ 
			base.SetItem(index, value); 
		}
	}

	internal new AudioOutDeviceItem IntAdd() { return base.IntAdd(); }
	public new void Insert(int index, AudioOutDeviceItem value) { base.Insert(index,value); }
	public new void Add(AudioOutDeviceItem value) 	{ base.Add(value); }
	public new AudioOutDeviceItem Add() { return base.Add();}
	public new void Add(int count) 	{ base.Add(count);  }
	public new void AddRange(AudioOutDeviceItem[] value) { base.AddRange(value);  }
	public new void Remove(int index) { base.Remove(index); }
	public new void Remove(AudioOutDeviceItem value) { base.Remove(value); }
	/// <summary>
	/// Searches the base's List directly rather than calling a base IndexOf.
	/// </summary>
	public new int IndexOf(AudioOutDeviceItem value) { return this.List.IndexOf(value); }

	/// <summary>
	/// The constructors add nothing and only pass their arguments to the base collection.
	/// </summary>
	public AudioOutDeviceItems(int handle) : base( handle )
	{
	}

	public AudioOutDeviceItems(Vcl.IVclContainer container, int handle, AudioOutDeviceItems other) : base( container, handle, other )
	{
	}

	public AudioOutDeviceItems(Vcl.IVclContainer container, int handle) : base( container, handle )
	{
	}

	public AudioOutDeviceItems(Vcl.IVclContainer container, string property_name, AudioOutDeviceItems other) : base( container, property_name, other )
	{
	}

	public AudioOutDeviceItems(Vcl.IVclContainer container, string property_name) : base( container, property_name )
	{
	}

	public AudioOutDeviceItems(Vcl.IVclContainer container) : base( container )
	{
	}

	public AudioOutDeviceItems () : base()
	{
	}
}

} // AudioLab

} // Ixvotix
