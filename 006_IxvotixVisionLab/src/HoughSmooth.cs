/*
 * Wraps the smoothing settings of a Hough filter as a nested property object: an Enabled flag held
 * either in temporary storage or in a native integer property, plus a MaskSize sub-object. The
 * storage pattern matches its owner: setters buffer while there is no own handle,
 * VCL_PopulateFromStorage pushes buffered values once a handle exists, and VCL_PopulateStorage
 * captures native values back into storage. Constructors taking a container create storage when
 * the container itself has storage, so settings made before the owner's native object exists are
 * kept. The copy constructors also carry over MaskSize and, when its value can be known, Enabled
 * from another instance.
 */
namespace Ixvotix.VisionLab
{
	#region /* DOC CS */
	/// <summary>
	/// Hough smoothing parameters class.
	/// </summary>
	[System.ComponentModel.Description("Hough smoothing parameters class.")]
	#endregion /* DOC CS */
	public class HoughSmooth : Vcl.VclProperty
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Get_Has_Storage()
		{
			return (__VCL_TMP_Storage__ != null);
		}

		public override void VCL_PopulateStorage(bool InvalidateHandle)
		{
			if(__VCL_TMP_Storage__ == null)
			{
				HoughSmooth.__T_VCL_TMP_STORAGE__ local_tmp_storage = new HoughSmooth.__T_VCL_TMP_STORAGE__();
				// The capture happens only with a handle; storage is still null here, so Enabled
				// reads the native value.
				if(Get_Own_Handle() != 0)
				{
					local_tmp_storage.Enabled.Set(Enabled);
				}
				__VCL_TMP_Storage__ = local_tmp_storage;
			}
			base.VCL_PopulateStorage(InvalidateHandle);
		}

		public override void VCL_PopulateFromStorage()
		{
			if(Get_Own_Handle() != 0)
			{
				HoughSmooth.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				if(local_tmp_storage != null)
				{
					// Cleared before assigning so the Enabled setter writes to the native object
					// instead of back into storage.
					__VCL_TMP_Storage__ = null;
					if(local_tmp_storage.Enabled.IsAssigned())
					{
						Enabled = local_tmp_storage.Enabled.Get();
					}
					System.IDisposable local_tmp_disp_obj = local_tmp_storage as System.IDisposable;
					if(local_tmp_disp_obj != null)
					{
						local_tmp_disp_obj.Dispose();
					}
				}
			}
			base.VCL_PopulateFromStorage();
		}

		#region /* DOC CS */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Size of the mask for the smoothing.")]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		#endregion /* DOC CS */
		public Ixvotix.VideoLab.MaskSize MaskSize
		{
			get
			{
				return __m_VCL_MaskSize;
			}

			set
			{
				// Assignment builds a new MaskSize bound to this object under the name MaskSize,
				// initialized from value.
				__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize", value);
			}
		}

		#region /* DOC CS */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Enables/Disables the Hough smoothing.")]
		#endregion /* DOC CS */
		public bool Enabled
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				HoughSmooth.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				if(local_tmp_storage != null)
				{
					return local_tmp_storage.Enabled.Get();
				}
				else
				if(Get_Own_Handle() != 0)
				{
					// The native side stores an integer; any nonzero value counts as enabled.
					return Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled") != 0;
				}
				else
				{
					// With neither storage nor handle the getter reports true, matching the
					// designer's DefaultValue.
					return true;
				}
			}

			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				// Without a handle storage is created on demand; when both a handle and storage
				// exist, the value still goes to storage until VCL_PopulateFromStorage.
				if(Get_Own_Handle() == 0)
				{
					if(__VCL_TMP_Storage__ == null)
					{
						__VCL_TMP_Storage__ = new HoughSmooth.__T_VCL_TMP_STORAGE__();
					}
				}
				HoughSmooth.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				if(local_tmp_storage != null)
				{
					local_tmp_storage.Enabled.Set(value);
				}
				else
				{
					// true is sent as 1 and false as 0.
					Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", value ? 1 : 0);
				}
			}
		}

		HoughSmooth.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		Ixvotix.VideoLab.MaskSize __m_VCL_MaskSize;

		public HoughSmooth(int handle) : base(handle)
		{
			bool initialized = false;
			try
			{
				__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
				initialized = true;
			}
			finally
			{
				if(!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public HoughSmooth(Vcl.IVclContainer container, int handle, HoughSmooth other) : base(container, handle, other)
		{
			bool initialized = false;
			try
			{
				// Storage follows the container: if the owner is still buffering, this object
				// buffers too.
				if(container.Get_Has_Storage())
				{
					__VCL_TMP_Storage__ = new HoughSmooth.__T_VCL_TMP_STORAGE__();
				}
				// With no source object only a default MaskSize is created and Enabled is left
				// unset.
				if(other == null)
				{
					__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
					initialized = true;
					return;
				}
				__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize", other.MaskSize);
				HoughSmooth.__T_VCL_TMP_STORAGE__ other_tmp_obj = other.__VCL_TMP_Storage__;
				// Enabled is copied only when its value is known: from the source's storage if
				// assigned there, or from its native object when it has a handle and no storage; a
				// source with neither leaves Enabled untouched.
				if(other_tmp_obj != null)
				{
					// An unassigned buffered value means the source never set Enabled, so nothing
					// is copied.
					if(! other_tmp_obj.Enabled.IsAssigned()) 
					{
						initialized = true;
						return;
					}
					Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
				}
				else
				if(! other.Get_Has_Storage() && other.Get_Own_Handle() == 0) 
				{
					initialized = true;
					return;
				}
				else
				{
					// Reaching this branch means the source has no storage but does have a handle,
					// so this reads its live native value.
					Enabled = other.Enabled;
				}
				initialized = true;
			}
			finally
			{
				if(!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public HoughSmooth(Vcl.IVclContainer container, int handle) : base(container, handle)
		{
			bool initialized = false;
			try
			{
				if(container.Get_Has_Storage())
				{
					__VCL_TMP_Storage__ = new HoughSmooth.__T_VCL_TMP_STORAGE__();
				}
				__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
				initialized = true;
			}
			finally
			{
				if(!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Same copying rules as the handle-based copy constructor, with the base bound by property
		/// name instead.
		/// </summary>
		public HoughSmooth(Vcl.IVclContainer container, string property_name, HoughSmooth other) : base(container, property_name, other)
		{
			bool initialized = false;
			try
			{
				if(container.Get_Has_Storage())
				{
					__VCL_TMP_Storage__ = new HoughSmooth.__T_VCL_TMP_STORAGE__();
				}
				if(other == null)
				{
					__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
					initialized = true;
					return;
				}
				__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize", other.MaskSize);
				HoughSmooth.__T_VCL_TMP_STORAGE__ other_tmp_obj = other.__VCL_TMP_Storage__;
				if(other_tmp_obj != null)
				{
					if(! other_tmp_obj.Enabled.IsAssigned()) 
					{
						initialized = true;
						return;
					}
					Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
				}
				else
				if(! other.Get_Has_Storage() && other.Get_Own_Handle() == 0) 
				{
					initialized = true;
					return;
				}
				else
				{
					Enabled = other.Enabled;
				}
				initialized = true;
			}
			finally
			{
				if(!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public HoughSmooth(Vcl.IVclContainer container, string property_name) : base(container, property_name)
		{
			bool initialized = false;
			try
			{
				if(container.Get_Has_Storage())
				{
					__VCL_TMP_Storage__ = new HoughSmooth.__T_VCL_TMP_STORAGE__();
				}
				__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
				initialized = true;
			}
			finally
			{
				if(!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public HoughSmooth(Vcl.IVclContainer container) : base(container)
		{
			bool initialized = false;
			try
			{
				if(container.Get_Has_Storage())
				{
					__VCL_TMP_Storage__ = new HoughSmooth.__T_VCL_TMP_STORAGE__();
				}
				__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
				initialized = true;
			}
			finally
			{
				if(!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public HoughSmooth()
		{
			bool initialized = false;
			try
			{
				// Storage is created unconditionally, so values set on a standalone instance are
				// buffered.
				__VCL_TMP_Storage__ = new HoughSmooth.__T_VCL_TMP_STORAGE__();
				__m_VCL_MaskSize = new Ixvotix.VideoLab.MaskSize(this, "MaskSize");
				initialized = true;
			}
			finally
			{
				if(!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Disposes the pending storage if it is disposable, then the MaskSize sub-object.
		/// </summary>
		void __Dispose()
		{
			HoughSmooth.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
			System.IDisposable local_tmp_disp_obj;
			if(local_tmp_storage != null)
			{
				local_tmp_disp_obj = local_tmp_storage as System.IDisposable;
				if(local_tmp_disp_obj != null)
				{
					local_tmp_disp_obj.Dispose();
				}
			}
			local_tmp_disp_obj = __m_VCL_MaskSize;
			if(local_tmp_disp_obj != null)
			{
				local_tmp_disp_obj.Dispose();
			}
		}

		/// <summary>
		/// Managed cleanup runs only on explicit disposal, and base.Dispose(true) runs even if that
		/// cleanup throws.
		/// </summary>
		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Disposing)
		{
			if(Disposing)
			{
				try
				{
					__Dispose();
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

		/// <summary>
		/// Only Enabled is buffered here; MaskSize keeps its own state.
		/// </summary>
		class __T_VCL_TMP_STORAGE__ // Temporary Storage for non-existing Object
		{
			public Vcl.VclTmpStorage<bool> Enabled;
		}

	}

}
