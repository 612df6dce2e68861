/*
 * Wraps native audio-compression settings in designer-visible .NET objects whose properties either
 * keep values in a private temporary storage object or read and write them through a native handle
 * by property name. Each property checks storage first, then the own handle, and otherwise falls
 * back to a zero, false or null default; a setter creates storage when neither exists.
 * VCL_PopulateStorage copies native values into storage, and VCL_PopulateFromStorage writes the
 * assigned values back and drops the storage. DSAudioCompression owns a typed collection of
 * DSAudioCompressionItem objects, and the two event adapter classes pass native callbacks to
 * managed delegates.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Vcl.Native;

namespace Ixvotix.AudioLab
{
/// <summary>
/// One compression format entry with four integer-backed settings, each following the
/// storage-then-handle rule; the constructors decide at creation whether the item starts in storage
/// mode.
/// </summary>
[Description("DirectShow audio compression item.")]
public class DSAudioCompressionItem : DSCompressionItem
{
    /// <summary>
    /// One slot per property; IsAssigned tells whether a slot was ever set, so only set values are
    /// copied back or across.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
		public Vcl.VclTmpStorage<int> Channels;
		public Vcl.VclTmpStorage<int> BitsPerSample;
		public Vcl.VclTmpStorage<int> SamplesPerSec;
		public Vcl.VclTmpStorage<int> ChannelMask;
    }

    /// <summary>
    /// Non-null means storage mode: getters and setters use these slots instead of the native
    /// handle, and Get_Has_Storage reports exactly this.
    /// </summary>
    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

    public override void VCLUpdate ()
    {
        base.VCLUpdate();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Get_Has_Storage ()
    {
		return __VCL_TMP_Storage__ != null;
    }

    public override void VCL_PopulateStorage ([MarshalAs(UnmanagedType.U1)]bool InvalidateHandle)
    {
        // Storage is made only once; a second call keeps the existing slots and their values.
        if(__VCL_TMP_Storage__ == null)
        {
            __T_VCL_TMP_STORAGE__ newStorage = new __T_VCL_TMP_STORAGE__();
			// With no own handle there is nothing to read, so the new storage starts with every
			// slot unassigned.
			if(Get_Own_Handle() != 0)
			{
                // Each value is read through the property getter, which takes the native branch
                // because the field is still null until the assignment below.
                newStorage.Channels.Set(Channels);
                newStorage.BitsPerSample.Set(BitsPerSample);
                newStorage.SamplesPerSec.Set(SamplesPerSec);
                // The Speakers value is kept in integer form; the getter rebuilds a Speakers from
                // it.
                newStorage.ChannelMask.Set(ChannelMask.AsInt());
			}
            __VCL_TMP_Storage__ = newStorage;
		}
        base.VCL_PopulateStorage(InvalidateHandle);
    }

    public override void VCL_PopulateFromStorage ()
    {
        // Without an own handle the storage is left as is, because clearing it would only make
        // each setter create new storage.
        if(Get_Own_Handle() != 0)
        {
            // The finally disposes the detached storage object if its class implements
            // IDisposable, even when a native write throws.
            __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__; try {
            if (tmpStorage != null)
            {
                // Cleared before the assignments below: with an own handle and no storage, each
                // setter writes through to the native property instead of back into the slots.
                __VCL_TMP_Storage__ = null;
				// Only slots that were set are written, so unassigned ones leave the native values
				// untouched.
				if(tmpStorage.Channels.IsAssigned())
					Channels = tmpStorage.Channels.Get();
				if(tmpStorage.BitsPerSample.IsAssigned())
					BitsPerSample = tmpStorage.BitsPerSample.Get();
				if(tmpStorage.SamplesPerSec.IsAssigned())
					SamplesPerSec = tmpStorage.SamplesPerSec.Get();
				if(tmpStorage.ChannelMask.IsAssigned())
					ChannelMask.FromInt(tmpStorage.ChannelMask.Get());
            }} finally { if (tmpStorage != null && tmpStorage is IDisposable) ((IDisposable)tmpStorage).Dispose(); }
		}
        base.VCL_PopulateFromStorage();
    }

	[Browsable(true)]
	[Description("Number of channels to be compressed.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor),  typeof(System.Drawing.Design.UITypeEditor))]
	public int Channels
	{
		// With storage holding Channels set to 2 this returns 2 without native calls; with no
		// storage and an own handle it asks the native side for "Channels"; with neither it
		// returns 0.
		get
		{
            __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__;

            if (tmpStorage != null)
                return tmpStorage.Channels.Get();
            else if(Get_Own_Handle() != 0)
                return Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Channels");
            return 0;
		}
		set
		{
            // An item with no own handle and no storage gets storage here, so the value lands in a
            // slot instead of going to the native setter.
            if((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__;
            if (tmpStorage != null)
                tmpStorage.Channels.Set(value);
            else
                Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Channels", value);
		}
	}
	/// <summary>
	/// Same storage-then-handle pattern as Channels, under the native name "BitsPerSample".
	/// </summary>
	[Browsable(true)]
	[Description("Bits per sample for the compression.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor),  typeof(System.Drawing.Design.UITypeEditor))]
	public int BitsPerSample
	{
		get
		{
            __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__;

            if (tmpStorage != null)
                return tmpStorage.BitsPerSample.Get();
            else if(Get_Own_Handle() != 0)
                return Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "BitsPerSample");
            return 0;
		}
		set
		{
            if((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__;
            if (tmpStorage != null)
                tmpStorage.BitsPerSample.Set(value);
            else
                Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "BitsPerSample", value);
		}
	}
	/// <summary>
	/// Same pattern again, under the native name "SamplesPerSec".
	/// </summary>
	[Browsable(true)]
	[Description("Samples per second for the compression.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor),  typeof(System.Drawing.Design.UITypeEditor))]
	public int SamplesPerSec
	{
		get
		{
            __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__;

            if (tmpStorage != null)
                return tmpStorage.SamplesPerSec.Get();
            else if(Get_Own_Handle() != 0)
                return Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "SamplesPerSec");
            return 0;
		}
		set
		{
            if((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__;
            if (tmpStorage != null)
                tmpStorage.SamplesPerSec.Set(value);
            else
                Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "SamplesPerSec", value);
		}
	}
	[Browsable(true)]
	[Description("Desired channel mask (Active Speakers).")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor),  typeof(System.Drawing.Design.UITypeEditor))]
	public Speakers ChannelMask
	{
		get
		{
            __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__;

            if (tmpStorage != null)
            {
                // From storage, a new Speakers is built from the stored integer alone, with no
                // handle or property name.
                return new Speakers(tmpStorage.ChannelMask.Get());
            }
            else if(Get_Own_Handle() != 0)
            {
                int nativeMask = Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "ChannelMask");
                // From the handle, the Speakers receives the handle and property name along with
                // the current mask.
                return new Speakers(Get_VCL_Handle(), "ChannelMask", nativeMask);
            }
            // Null rather than an empty mask when there is neither storage nor an own handle.
            return null;
		}
		set
		{
            if((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            if(__VCL_TMP_Storage__ != null)
                __VCL_TMP_Storage__.ChannelMask.Set(value.AsInt());
            else
                Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "ChannelMask", value.AsInt());
		}
	}
    /// <summary>
    /// Makes no storage, unlike the parameterless form, so properties go to the native side
    /// whenever an own handle exists.
    /// </summary>
    public DSAudioCompressionItem(int handle) : base(handle)
    {
    }

    /// <summary>
    /// Creates storage when the container is itself in storage mode, then copies from other: only
    /// assigned slots if other has storage, nothing if it has neither storage nor own handle,
    /// otherwise all four values read through other's getters.
    /// </summary>
    public DSAudioCompressionItem(Vcl.IVclContainer container, int handle, DSAudioCompressionItem other) : base(container, handle, other)
    {
        // contructor_ok stays false if any step throws, so the finally disposes the base part of
        // the half-built object; each early return sets it true first.
        bool contructor_ok = false; try {
        if(container.Get_Has_Storage())
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        if(other == null)
        {
            contructor_ok = true; return;
        }
        __T_VCL_TMP_STORAGE__ tmpStorage = other.__VCL_TMP_Storage__;
        if (tmpStorage != null)
		{
			if(tmpStorage.Channels.IsAssigned()) Channels = other.__VCL_TMP_Storage__.Channels.Get();
			if(tmpStorage.BitsPerSample.IsAssigned()) BitsPerSample = other.__VCL_TMP_Storage__.BitsPerSample.Get();
			if(tmpStorage.SamplesPerSec.IsAssigned()) SamplesPerSec = other.__VCL_TMP_Storage__.SamplesPerSec.Get();
			// An unassigned mask ends the copy here; the three values above were already taken.
			if(!tmpStorage.ChannelMask.IsAssigned())
            { contructor_ok = true; return; }
			ChannelMask = new Speakers(other.__VCL_TMP_Storage__.ChannelMask.Get());
            contructor_ok = true; return;
        }
        // Since tmpStorage was null, other has no storage, so only its own handle decides whether
        // there is anything to read.
        if(!other.Get_Has_Storage() && (other.Get_Own_Handle() == 0))
        { contructor_ok = true; return; }

		// Each assignment lands in this item's storage or native handle according to its own
		// setter rule.
		Channels = other.Channels;
		BitsPerSample = other.BitsPerSample;
		SamplesPerSec = other.SamplesPerSec;
		ChannelMask = other.ChannelMask;
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    /// <summary>
    /// Takes storage only when the container has it, so items under a stored parent stay in storage
    /// mode too.
    /// </summary>
    public DSAudioCompressionItem(Vcl.IVclContainer container, int handle) : base(container, handle)
    {
        bool contructor_ok = false; try {
        if(!container.Get_Has_Storage())
        { contructor_ok = true; return; }

        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    /// <summary>
    /// Same copy sequence as the handle-based copy constructor, with the base given a property name
    /// instead of a handle.
    /// </summary>
    public DSAudioCompressionItem(Vcl.IVclContainer container, string property_name, DSAudioCompressionItem other) : base(container, property_name, other)
    {
        bool contructor_ok = false; try {
        if(container.Get_Has_Storage())
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        if(other == null)
        {
            contructor_ok = true; return;
        }
        __T_VCL_TMP_STORAGE__ tmpStorage = other.__VCL_TMP_Storage__;
        if (tmpStorage != null)
		{
			if(tmpStorage.Channels.IsAssigned()) Channels = other.__VCL_TMP_Storage__.Channels.Get();
			if(tmpStorage.BitsPerSample.IsAssigned()) BitsPerSample = other.__VCL_TMP_Storage__.BitsPerSample.Get();
			if(tmpStorage.SamplesPerSec.IsAssigned()) SamplesPerSec = other.__VCL_TMP_Storage__.SamplesPerSec.Get();
			if(!tmpStorage.ChannelMask.IsAssigned())
            { contructor_ok = true; return; }
			ChannelMask = new Speakers(other.__VCL_TMP_Storage__.ChannelMask.Get());
            contructor_ok = true; return;
        }
        if(!other.Get_Has_Storage() && (other.Get_Own_Handle() == 0))
        { contructor_ok = true; return; }

		Channels = other.Channels;
		BitsPerSample = other.BitsPerSample;
		SamplesPerSec = other.SamplesPerSec;
		ChannelMask = other.ChannelMask;
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    /// <summary>
    /// Property-name counterpart of the container-and-handle constructor; storage again follows the
    /// container.
    /// </summary>
    public DSAudioCompressionItem(Vcl.IVclContainer container, string property_name) : base(container, property_name)
    {
        bool contructor_ok = false; try {
        if(!container.Get_Has_Storage())
        { contructor_ok = true; return; }

        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    public DSAudioCompressionItem(Vcl.IVclContainer container) : base(container)
    {
        bool contructor_ok = false; try {
        if(!container.Get_Has_Storage())
        { contructor_ok = true; return; }

        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    /// <summary>
    /// Always starts in storage mode, so every setter writes to slots until VCL_PopulateFromStorage
    /// runs with an own handle.
    /// </summary>
    public DSAudioCompressionItem() 
    {
        bool contructor_ok = false; try {
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    /// <summary>
    /// Disposes the storage only if its class implements IDisposable; the field itself is not
    /// cleared.
    /// </summary>
    private void _Destroy_()
    {
        __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__; if (tmpStorage != null)
        {
            if (tmpStorage is IDisposable) ((IDisposable)tmpStorage).Dispose();
        }
    }

    /// <summary>
    /// On explicit disposal the base is disposed in the finally, so it runs even if _Destroy_
    /// throws; the other path skips this level's cleanup.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool bDisposing)  
    {
        if(bDisposing) {
            try
            {
                _Destroy_();
            }
            finally
            {
                base.Dispose(true);
            }
        } else
            base.Dispose(false);
    }
}

/// <summary>
/// Typed collection of audio compression items; every member forwards to the generic base, with new
/// hiding base members to expose the item type.
/// </summary>
[Editor(typeof(DSAudioCompressionItemsCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
public class DSAudioCompressionItems : DSCompressionItems<DSAudioCompressionItem>
{
	/// <summary>
	/// Factory overrides give the base concrete items: a copy under a container and property name,
	/// one built from a handle, or a fresh storage-mode item.
	/// </summary>
	protected override DSAudioCompressionItem CreateInstance(Vcl.IVclContainer container, string property_name, DSAudioCompressionItem other)
	{
		return new DSAudioCompressionItem(container, property_name, other);
	}
    protected override DSAudioCompressionItem CreateInstance(int CollectionItem)
    {
        return new DSAudioCompressionItem(CollectionItem);
    }
    protected override DSAudioCompressionItem CreateInstance()
    {
        return new DSAudioCompressionItem();
    }
	/// <summary>
	/// Hides the base indexer so callers get DSAudioCompressionItem without a cast.
	/// </summary>
	public new DSAudioCompressionItem this[int index]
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
	internal new DSAudioCompressionItem IntAdd()
	{
		return base.IntAdd();
	}
	public void Insert(int index, DSAudioCompressionItem value)
	{
		base.Insert(index, value);
	}
	public void Add(DSAudioCompressionItem value)
	{
		base.Add(value);
	}
	public new DSAudioCompressionItem Add()
	{
		return base.Add();
	}
	public new void Add(int count)
	{
		base.Add(count);
	}
	public void AddRange(DSAudioCompressionItem[] value)
	{
		base.AddRange(value);
	}
	public new void Remove(int index)
	{
		base.Remove(index);
	}
	public void Remove(DSAudioCompressionItem value)
	{
		base.Remove(value);
	}
	public int IndexOf(DSAudioCompressionItem value)
	{
        return base.List.IndexOf(value);
	}
    public DSAudioCompressionItems(int handle) : base(handle)
    {
    }

    public DSAudioCompressionItems(Vcl.IVclContainer container, int handle, DSAudioCompressionItems other) : base(container, handle, other)
    {
    }
    public DSAudioCompressionItems(Vcl.IVclContainer container, int handle) : base(container, handle)
    {
    }
    public DSAudioCompressionItems(Vcl.IVclContainer container, string property_name, DSAudioCompressionItems other) : base(container, property_name, other)
    {
    }
    public DSAudioCompressionItems(Vcl.IVclContainer container, string property_name) : base(container, property_name)
    {
    }
    public DSAudioCompressionItems(Vcl.IVclContainer container) : base(container)
    {
    }
    public DSAudioCompressionItems() 
    {
    }
}
/// <summary>
/// Top-level compression settings: an Enabled flag with the same storage-then-handle rule as the
/// items, plus a Compressions collection created in every constructor.
/// </summary>
[Description("DirectShow Audio compression settings class.")]
public class DSAudioCompression : Vcl.VclProperty
{
    private class __T_VCL_TMP_STORAGE__
    {
		public Vcl.VclTmpStorage<bool> Enabled;
    }

    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	/// <summary>
	/// The setter never stores the assigned collection itself; it always builds a new one.
	/// </summary>
	private DSAudioCompressionItems __m_VCL_Compressions = null;
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Get_Has_Storage ()
    {
		return __VCL_TMP_Storage__ != null;
    }

    public override void VCL_PopulateStorage ([MarshalAs(UnmanagedType.U1)]bool InvalidateHandle)
    {
        if(__VCL_TMP_Storage__ == null)
        {
            __T_VCL_TMP_STORAGE__ newStorage = new __T_VCL_TMP_STORAGE__();
			// Only with an own handle is the current native flag read into the slot, through the
			// getter while the field is still null.
			if(Get_Own_Handle() != 0)
			{
                newStorage.Enabled.Set(Enabled);
			}
            __VCL_TMP_Storage__ = newStorage;
		}
        base.VCL_PopulateStorage(InvalidateHandle);
    }

    public override void VCL_PopulateFromStorage ()
    {
        if(Get_Own_Handle() != 0)
        {
            __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__; try {
            if (tmpStorage != null)
            {
                // Cleared first so the Enabled setter below writes through to the native handle.
                __VCL_TMP_Storage__ = null;
				if(tmpStorage.Enabled.IsAssigned())
					Enabled = tmpStorage.Enabled.Get();
            }} finally { if (tmpStorage != null && tmpStorage is IDisposable) ((IDisposable)tmpStorage).Dispose(); }
		}
        base.VCL_PopulateFromStorage();
    }

	[Browsable(true)]
	[Description("Collection of compressions.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public DSAudioCompressionItems Compressions
	{
		get
		{
			return __m_VCL_Compressions;
		}
		// The assigned collection serves only as a copy source; the property keeps a new
		// collection bound to this object under the name "Compressions".
		set
		{
			__m_VCL_Compressions = new DSAudioCompressionItems(this, "Compressions", value);
		}
	}
	[Browsable(true)]
	[Description("Enables/Disables the compression.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue(false)]
	[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor),  typeof(System.Drawing.Design.UITypeEditor))]
	public bool Enabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
            // The native side stores an integer: any nonzero value reads as true and the setter
            // writes 1 or 0, so a native 2 reads as true and comes back as 1 after a round trip
            // through storage.
            __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__;

            if (tmpStorage != null)
                return tmpStorage.Enabled.Get();
            else if(Get_Own_Handle() != 0)
                return Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled") != 0;
            return false;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
            // Same rule as the item setters: with no own handle and no storage, storage is created
            // so the flag is kept in a slot.
            if((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__;
            if (tmpStorage != null)
                tmpStorage.Enabled.Set(value);
            else
                Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", (value ? 1 : 0));
		}
	}
	/// <summary>
	/// Passes the own handle and the caller's list handle to the native routine and returns its
	/// result unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public bool GetCompressorList(int ADevicesList)
	{
		return Native.TALDSAudioCompression.GetCompressorList(Get_Own_Handle(), ADevicesList);
	}
    /// <summary>
    /// Handle-based form: no storage is made, but the Compressions collection still is.
    /// </summary>
    public DSAudioCompression(int handle) : base(handle)
    {
        bool contructor_ok = false; try {
        __m_VCL_Compressions = new DSAudioCompressionItems(this, "Compressions");
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }

    /// <summary>
    /// Storage follows the container, and the collection is built before Enabled is copied.
    /// </summary>
    public DSAudioCompression(Vcl.IVclContainer container, int handle, DSAudioCompression other) : base(container, handle, other)
    {
        bool contructor_ok = false; try {
        if(container.Get_Has_Storage())
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        if(other == null)
        {
            __m_VCL_Compressions = new DSAudioCompressionItems(this, "Compressions");
            contructor_ok = true; return;
        }
        // With a source, the collection is created as a copy of its compressions.
        __m_VCL_Compressions = new DSAudioCompressionItems(this, "Compressions", other.Compressions);
        __T_VCL_TMP_STORAGE__ tmpStorage = other.__VCL_TMP_Storage__;
        if (tmpStorage != null)
		{
			// An unassigned Enabled slot ends the copy, with the collection already copied.
			if(!tmpStorage.Enabled.IsAssigned())
            { contructor_ok = true; return; }
			Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
            contructor_ok = true; return;
        }
        if(!other.Get_Has_Storage() && (other.Get_Own_Handle() == 0))
        { contructor_ok = true; return; }

		// Reads other's flag through its getter, which goes to the native side here.
		Enabled = other.Enabled;
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    public DSAudioCompression(Vcl.IVclContainer container, int handle) : base(container, handle)
    {
        bool contructor_ok = false; try {
        if(container.Get_Has_Storage())
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        __m_VCL_Compressions = new DSAudioCompressionItems(this, "Compressions");
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    public DSAudioCompression(Vcl.IVclContainer container, string property_name, DSAudioCompression other) : base(container, property_name, other)
    {
        bool contructor_ok = false; try {
        if(container.Get_Has_Storage())
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        if(other == null)
        {
            __m_VCL_Compressions = new DSAudioCompressionItems(this, "Compressions");
            contructor_ok = true; return;
        }
        __m_VCL_Compressions = new DSAudioCompressionItems(this, "Compressions", other.Compressions);
        __T_VCL_TMP_STORAGE__ tmpStorage = other.__VCL_TMP_Storage__;
        if (tmpStorage != null)
		{
			if(!tmpStorage.Enabled.IsAssigned())
            { contructor_ok = true; return; }
			Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
            contructor_ok = true; return;
        }
        if(!other.Get_Has_Storage() && (other.Get_Own_Handle() == 0))
        { contructor_ok = true; return; }

		Enabled = other.Enabled;
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    public DSAudioCompression(Vcl.IVclContainer container, string property_name) : base(container, property_name)
    {
        bool contructor_ok = false; try {
        if(container.Get_Has_Storage())
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        __m_VCL_Compressions = new DSAudioCompressionItems(this, "Compressions");
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    public DSAudioCompression(Vcl.IVclContainer container) : base(container)
    {
        bool contructor_ok = false; try {
        if(container.Get_Has_Storage())
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        __m_VCL_Compressions = new DSAudioCompressionItems(this, "Compressions");
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    public DSAudioCompression() 
    {
        bool contructor_ok = false; try {
        // Storage is set before the collection is created, so this object already reports storage
        // while the collection is built.
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        __m_VCL_Compressions = new DSAudioCompressionItems(this, "Compressions");
        contructor_ok = true; } finally { if (!contructor_ok) base.Dispose(true); }
    }
    /// <summary>
    /// Frees the storage first, then the owned collection.
    /// </summary>
    private void _Destroy_()
    {
        __T_VCL_TMP_STORAGE__ tmpStorage = __VCL_TMP_Storage__; if (tmpStorage != null)
        {
            if (tmpStorage is IDisposable) ((IDisposable)tmpStorage).Dispose();
        }
        if (__m_VCL_Compressions != null) __m_VCL_Compressions.Dispose();
    }

    /// <summary>
    /// Same disposal order as the item class, with _Destroy_ also disposing the collection.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool bDisposing)  
    {
        if(bDisposing) {
            try
            {
                _Destroy_();
            }
            finally
            {
                base.Dispose(true);
            }
        } else
            base.Dispose(false);
    }
}

/// <summary>
/// Designer editor named in the Editor attribute on DSAudioCompressionItems; all behavior comes
/// from the generic base.
/// </summary>
class DSAudioCompressionItemsCollectionEditor : Vcl.VCLCustomCollectionEditor<DSAudioCompressionItems, DSAudioCompressionItem>
{
    public DSAudioCompressionItemsCollectionEditor(Type type) : base(type)
    {
    }
}


/// <summary>
/// Carries one player status from the native callback to managed handlers and cannot be changed
/// after construction.
/// </summary>
public class ASFPlayerStatusEventArgs : EventArgs
{
    public ASFPlayerStatus AStatus
	{
        get
        {
            return _m_AStatus;
        }
    }
    private ASFPlayerStatus _m_AStatus;
    
    public ASFPlayerStatusEventArgs(ASFPlayerStatus _a_AStatus)
    {
        this._m_AStatus = _a_AStatus;
    }
}
}

namespace Ixvotix.AudioLab.Native.MLASFPlayer
{
/// <summary>
/// Adapts a native status callback to one managed ASFPlayerStatusEvent delegate, registered under a
/// handle and event name through the base helpers.
/// </summary>
public class _ASFPlayerStatusEvent_ : _ASFPlayerStatusEventBase_
{
    /// <summary>
    /// Holds a single delegate; AddReff and RemoveReff replace it rather than combine delegates.
    /// </summary>
    protected AudioLab.ASFPlayerStatusEvent mCallBack;

    public _ASFPlayerStatusEvent_ (object aOwner) : base(aOwner) {}
    
    /// <summary>
    /// P1 is not used; P2 becomes the event arguments and mOwner the sender.
    /// </summary>
    public override void Delegate(System.Int32 P1 , AudioLab.ASFPlayerStatus P2)
    {
        AudioLab.ASFPlayerStatusEventArgs InitEventArgs = new AudioLab.ASFPlayerStatusEventArgs(P2);

        mCallBack(mOwner,InitEventArgs);
    }

    public void AddReff(Int32 aHandle, String aEventName, AudioLab.ASFPlayerStatusEvent aDelegate)
    {
        mCallBack = aDelegate;

        AddReffInt(aHandle, aEventName);
    }

    public void RemoveReff(Int32 aHandle, String aEventName, AudioLab.ASFPlayerStatusEvent aDelegate)
    {
        // A null delegate unregisters the native event; a non-null one only swaps the stored
        // callback and keeps the registration.
        if(aDelegate == null)
            ClearReff(aHandle, aEventName);
        else
            mCallBack = aDelegate;
    }

    public void CheckReff(Int32 aHandle, String aEventName, AudioLab.ASFPlayerStatusEvent aDelegate)
    {
        // A non-null delegate always has at least one entry in its invocation list, so any
        // non-null delegate is cleared and registered again.
        if(aDelegate != null)
            if(aDelegate.GetInvocationList().GetLength(0) > 0)
            {
                ClearReff(aHandle, aEventName);

                AddReff(aHandle, aEventName, aDelegate);
            }
    }
}

/// <summary>
/// Same adapter pattern for native error reports, with a by-reference flag the handler can change.
/// </summary>
public class _DSErrorEvent_ : _DSErrorEventBase_
{
    protected AudioLab.DSErrorEvent mCallBack;

    public _DSErrorEvent_ (object aOwner) : base(aOwner) {}
    
    public override void Delegate(System.Int32 P1 , System.String P2 , System.Int32 P3 , ref System.Boolean P4 )
    {
        // P1 is not used; P2, P3 and the incoming P4 go into the event arguments.
        AudioLab.DSErrorEventArgs InitEventArgs = new AudioLab.DSErrorEventArgs(P2 , P3 , P4);

        mCallBack(mOwner,InitEventArgs);


        // Copies the handler's Handled value back into the by-reference P4 so the native caller
        // sees it.
        P4 = InitEventArgs.Handled;
    }

    public void AddReff(Int32 aHandle, String aEventName, AudioLab.DSErrorEvent aDelegate)
    {
        mCallBack = aDelegate;

        AddReffInt(aHandle, aEventName);
    }

    public void RemoveReff(Int32 aHandle, String aEventName, AudioLab.DSErrorEvent aDelegate)
    {
        if(aDelegate == null)
            ClearReff(aHandle, aEventName);
        else
            mCallBack = aDelegate;
    }

    /// <summary>
    /// Re-registers a non-null delegate in the same way as the status adapter.
    /// </summary>
    public void CheckReff(Int32 aHandle, String aEventName, AudioLab.DSErrorEvent aDelegate)
    {
        if(aDelegate != null)
            if(aDelegate.GetInvocationList().GetLength(0) > 0)
            {
                ClearReff(aHandle, aEventName);

                AddReff(aHandle, aEventName, aDelegate);
            }
    }
}
}
