/*
 * ASFProfile wraps a native property object that has a FileName string and a ProfileLoad event.
 * While no native handle exists, FileName is kept in a temporary storage object.
 * VCL_PopulateFromStorage writes the kept value to the native side once a handle exists, then
 * registers the event handlers again. The _ASFProfileLoadEvent_ dispatcher connects the native
 * callback to the managed handlers. The constructors create that dispatcher, create storage when
 * needed, may copy FileName from another instance, and dispose the base if setup throws.
 */
namespace Ixvotix.AudioLab
{

/// <summary>
/// ALoaded can be set as well as read, so a handler can change the flag and the dispatcher passes
/// the new value back to the native caller.
/// </summary>
public class ASFProfileLoadEventArgs : System.EventArgs
{

	private bool _m_ALoaded;

	public bool ALoaded
	{
		get { return _m_ALoaded; }
		set { _m_ALoaded = value; }
	}

	public ASFProfileLoadEventArgs( bool _a_ALoaded )
	{
		_m_ALoaded = _a_ALoaded;
	}
}

}


namespace Ixvotix.AudioLab.Native.MLASFProfile
{
	using Ixvotix.AudioLab;

public class _ASFProfileLoadEvent_ : _ASFProfileLoadEventBase_
{
	protected Ixvotix.AudioLab.ASFProfileLoadEvent mCallBack;
public _ASFProfileLoadEvent_(object aOwner)
	: base(aOwner)
{
}

	/// <summary>
	/// Native callback: P2 comes in as the starting ALoaded value, and whatever the handlers leave
	/// in args is written back through the ref. P1 is not read. mCallBack is whatever AddReff,
	/// RemoveReff or CheckReff last stored.
	/// </summary>
	public override void Delegate(ref int P1, ref bool P2)
	{
		Ixvotix.AudioLab.ASFProfileLoadEventArgs args = new Ixvotix.AudioLab.ASFProfileLoadEventArgs(P2);

		mCallBack(mOwner, args);

		P2 = args.ALoaded;
	}

	/// <summary>
	/// Takes the full combined delegate, not just the newly added handler, and then registers the
	/// event name for the handle on the native side.
	/// </summary>
	public void AddReff( int aHandle, string aEventName, Ixvotix.AudioLab.ASFProfileLoadEvent aDelegate)
	{
		mCallBack			= aDelegate;
		AddReffInt( aHandle, aEventName );
	}

	/// <summary>
	/// Delegate.Remove gives null once the last handler is gone, and that clears the native
	/// registration. Otherwise only the stored delegate is swapped and the registration stays.
	/// </summary>
	public void RemoveReff( int aHandle, string aEventName, Ixvotix.AudioLab.ASFProfileLoadEvent aDelegate)
	{
		if( aDelegate == null )
			ClearReff( aHandle, aEventName );
		else
			mCallBack = aDelegate;
	}

	/// <summary>
	/// Acts only when at least one handler exists. It clears before adding so that registration is
	/// made again for the current handle.
	/// </summary>
	public void CheckReff( int aHandle, string aEventName, Ixvotix.AudioLab.ASFProfileLoadEvent aDelegate)
	{
		if( (aDelegate != null) && ( aDelegate.GetInvocationList().GetLength(0) > 0 ) )
		{
			ClearReff( aHandle, aEventName );
			AddReff(aHandle, aEventName, aDelegate );
		}
	}
}
}


namespace Ixvotix.AudioLab
{
[System.ComponentModel.Description("Windows Media Format Profile property type.")]
public class ASFProfile : Vcl.VclProperty
{

	private ASFProfileLoadEvent __m_VCL_OnProfileLoad;
	private Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_ __m_VCL_OnProfileLoadDispatch;

	/// <summary>
	/// VclTmpStorage records whether a value was set (IsAssigned), so an unset FileName can be told
	/// apart from one set to an empty string.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{

		public Vcl.VclTmpStorage<string> FileName;

	}

	private ASFProfile.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

	public override bool Get_Has_Storage()
	{
		return ( __VCL_TMP_Storage__ != null );

	}

	/// <summary>
	/// Storage is created only once. When a handle exists, the current native FileName is copied in
	/// so VCL_PopulateFromStorage can restore it later.
	/// </summary>
	public override void VCL_PopulateStorage( bool InvalidateHandle )
	{

		if( ( __VCL_TMP_Storage__ == null ) )
		{

			ASFProfile.__T_VCL_TMP_STORAGE__ tmp = new ASFProfile.__T_VCL_TMP_STORAGE__();
			if( Get_Own_Handle() != 0 )
			{

				tmp.FileName.Set(this.FileName);


			}

			__VCL_TMP_Storage__ = tmp;

		}


		base.VCL_PopulateStorage(InvalidateHandle);

	}

	public override void VCL_PopulateFromStorage()
	{

		// The storage field is set to null before FileName is assigned, so the setter writes to
		// the native property and not back into storage. An unassigned FileName leaves the native
		// value as it is.
		if( Get_Own_Handle() != 0 )
		{

			ASFProfile.__T_VCL_TMP_STORAGE__ tmp;

			if( ( ( tmp = __VCL_TMP_Storage__ ) != null ) )
			{

				__VCL_TMP_Storage__ = null;

				if( tmp.FileName.IsAssigned() )
				{

					this.FileName = tmp.FileName.Get();

				}


				if( tmp is System.IDisposable )
					((System.IDisposable)tmp).Dispose();


			}


			// Handlers added while no handle existed are registered against the current handle
			// here.
			__m_VCL_OnProfileLoadDispatch.CheckReff( Get_Own_Handle(), "OnProfileLoad", __m_VCL_OnProfileLoad );


		}


		base.VCL_PopulateFromStorage();
	}

	[System.ComponentModel.Description("Occurs when the Windows Media Encoder encoding profile has been loaded.")]
	public event ASFProfileLoadEvent ProfileLoad
	{
		// Combine keeps every earlier handler, so the dispatcher always holds the whole invocation
		// list.
		add
		{
			ASFProfileLoadEvent tmp = (ASFProfileLoadEvent)( System.Delegate.Combine( __m_VCL_OnProfileLoad, value ) );
			__m_VCL_OnProfileLoad = tmp;
			__m_VCL_OnProfileLoadDispatch.AddReff( Get_Own_Handle(), "OnProfileLoad", tmp );
		}
		remove
		{
			ASFProfileLoadEvent tmp = (ASFProfileLoadEvent)( System.Delegate.Remove( __m_VCL_OnProfileLoad, value ) );
			__m_VCL_OnProfileLoad = tmp;
			__m_VCL_OnProfileLoadDispatch.RemoveReff( Get_Own_Handle(), "OnProfileLoad", tmp );
		}
	}
	[System.ComponentModel.Description("File Name of the profile to be loaded.")]
	[System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue("")]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public System.String FileName
	{
		// Lookup order is storage, then the native property, then "" when there is neither storage
		// nor a handle.
		get { if( this.__VCL_TMP_Storage__ != null ) { return this.__VCL_TMP_Storage__.FileName.Get(); }
		if( Get_Own_Handle() != 0 )
		{
			return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "FileName");

		}
		return ""; }
		// With no handle, storage is created on demand. While storage exists the value is buffered
		// even if a handle is present, and only without storage does it go to the native side.
		set { if( ( this.Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) ) { this.__VCL_TMP_Storage__ = new ASFProfile.__T_VCL_TMP_STORAGE__(); }
		if( this.__VCL_TMP_Storage__ != null ) { this.__VCL_TMP_Storage__.FileName.Set(value); }
		else {		Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "FileName",  value );

		} }
	}

	/// <summary>
	/// bOK stays false if creating the dispatcher throws, so the finally block disposes the base
	/// before the exception propagates.
	/// </summary>
	public ASFProfile( int handle )
		: base( handle )
	{

		bool bOK = false;

		try
		{
			__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_(this);

			bOK = true;
		}
		finally
		{
			if( ! bOK )
				base.Dispose( true );
		}
	}
/// <summary>
/// Storage is created only if the container buffers values. The copy prefers the other instance's
/// stored FileName when that value is assigned, and otherwise reads through its FileName property.
/// </summary>
public ASFProfile( Vcl.IVclContainer container, int handle, ASFProfile other ) : base( container, handle, other )
{

	bool bOK = false;

	try
	{
		if( container.Get_Has_Storage() )
		{

			__VCL_TMP_Storage__ = new ASFProfile.__T_VCL_TMP_STORAGE__();

		}


		__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_(this);

		if( other != null )
		{

			if( other.__VCL_TMP_Storage__ != null )
			{

				if( other.__VCL_TMP_Storage__.FileName.IsAssigned() )
					this.FileName = other.__VCL_TMP_Storage__.FileName.Get();

			}
			else if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
			{

				this.FileName = other.FileName;

			}

		}

		 bOK = true;
	}
	finally
	{

		if( !bOK )
			base.Dispose( true );

	}
}
/// <summary>
/// Same as the copying constructor but copies nothing.
/// </summary>
public ASFProfile( Vcl.IVclContainer container, int handle ) : base( container, handle )
{

	bool bOK = false;

	try
	{
		if( container.Get_Has_Storage() )
		{

			__VCL_TMP_Storage__ = new ASFProfile.__T_VCL_TMP_STORAGE__();

		}


		__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_(this);

		 bOK = true;
	}
	finally
	{

		if( !bOK )
			base.Dispose( true );

	}
}
/// <summary>
/// Bound by property name, with the same storage and copy rules as the handle-based copying
/// constructor.
/// </summary>
public ASFProfile( Vcl.IVclContainer container, System.String property_name, ASFProfile other ) : base( container, property_name, other )
{

	bool bOK = false;

	try
	{
		if( container.Get_Has_Storage() )
		{

			__VCL_TMP_Storage__ = new ASFProfile.__T_VCL_TMP_STORAGE__();

		}


		__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_(this);

		if( other != null )
		{

			if( other.__VCL_TMP_Storage__ != null )
			{

				if( other.__VCL_TMP_Storage__.FileName.IsAssigned() )
					this.FileName = other.__VCL_TMP_Storage__.FileName.Get();

			}
			else if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
			{

				this.FileName = other.FileName;

			}

		}

		 bOK = true;
	}
	finally
	{

		if( !bOK )
			base.Dispose( true );

	}
}
public ASFProfile( Vcl.IVclContainer container, System.String property_name ) : base( container, property_name )
{

	bool bOK = false;

	try
	{
		if( container.Get_Has_Storage() )
		{

			__VCL_TMP_Storage__ = new ASFProfile.__T_VCL_TMP_STORAGE__();

		}


		__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_(this);

		 bOK = true;
	}
	finally
	{

		if( !bOK )
			base.Dispose( true );

	}
}
public ASFProfile( Vcl.IVclContainer container ) : base( container )
{
	bool bOK = false;

	try
	{
		if( container.Get_Has_Storage() )
		{

			__VCL_TMP_Storage__ = new ASFProfile.__T_VCL_TMP_STORAGE__();

		}


		__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_(this);

		 bOK = true;
	}
	finally
	{

		if( !bOK )
			base.Dispose( true );

	}
}
/// <summary>
/// Always starts with storage, so FileName is buffered from the start.
/// </summary>
public ASFProfile()
{
	bool bOK = false;

	try
	{
		__VCL_TMP_Storage__ = new ASFProfile.__T_VCL_TMP_STORAGE__();

		__m_VCL_OnProfileLoadDispatch = new Ixvotix.AudioLab.Native.MLASFProfile._ASFProfileLoadEvent_(this);

		 bOK = true;
	}
	finally
	{

		if( !bOK )
			base.Dispose( true );

	}
}
/// <summary>
/// The storage is disposed only if it implements IDisposable. The native OnProfileLoad registration
/// for this handle is then cleared.
/// </summary>
private void _VCL_DestroyComponents()
{

		ASFProfile.__T_VCL_TMP_STORAGE__ tmp;

		if( ( tmp = __VCL_TMP_Storage__ ) != null )
		{

			if( tmp is System.IDisposable )
				((System.IDisposable)tmp).Dispose();


		}

		__m_VCL_OnProfileLoadDispatch.ClearReff( Get_Own_Handle(), "OnProfileLoad" );

}

/// <summary>
/// On the Disposing path, the try/finally makes base.Dispose(true) run even if the component
/// cleanup throws.
/// </summary>
protected override void Dispose( bool Disposing )
{
	if( Disposing )
	{

		try
		{

			_VCL_DestroyComponents();

		}
		finally
		{

			base.Dispose(true);

		}

	}
	else
	{

		base.Dispose(false);
	}
}
}

}
