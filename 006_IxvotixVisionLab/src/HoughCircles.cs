/*
 * Wraps a native Hough circle detector as a designer component, keeping four numeric settings and
 * two nested parameter objects in step with a native object reached through a handle. While there
 * is no own handle, setters write into a temporary storage object and getters read from it; once a
 * handle exists and storage is gone, reads and writes go straight to the native property by name.
 * VCL_PopulateStorage and VCL_PopulateFromStorage move values between the two sides, and the
 * latter also registers the CirclesDetect handlers again with the native dispatcher. Construction
 * runs _VCL_InitializeDefaults so that the dispatcher and the nested wrappers exist before any
 * event or property use.
 */
namespace Ixvotix.VisionLab
{
	#region /* DOC CS */
	[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
	[System.ComponentModel.Description("Finds circles in the image using Hough transform.")]
	[System.ComponentModel.Designer(typeof(Ixvotix.Design.VisionLab.LocalComponentDesigner))]
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(HoughCircles))]
	#endregion /* DOC CS */
	public class HoughCircles : Ixvotix.VideoLab.SinkFilter
	{
		#region /* DOC */
		/// <summary>
		/// Occurs each time circles are detected.
		/// </summary>
		#endregion /* DOC */
		[System.ComponentModel.Description("Occurs each time circles are detected.")]
		public event HoughCirclesNotifyEvent CirclesDetect
		{
			add
			{
				// Combines the new handler with any existing ones and hands the whole combined
				// chain, not just the added handler, to the dispatcher under the native event name
				// for this handle.
				HoughCirclesNotifyEvent local_event = (HoughCirclesNotifyEvent)System.Delegate.Combine(__m_VCL_OnCirclesDetect, value);
				__m_VCL_OnCirclesDetect = local_event;
				__m_VCL_OnCirclesDetectDispatch.AddReff(Get_Own_Handle(), "OnCirclesDetect", local_event);
			}

			remove
			{
				// When the last handler is removed the result is null; the dispatcher receives
				// that result, so it sees the remaining chain rather than the removed handler.
				HoughCirclesNotifyEvent local_event = (HoughCirclesNotifyEvent)System.Delegate.Remove(__m_VCL_OnCirclesDetect, value);
				__m_VCL_OnCirclesDetect = local_event;
				__m_VCL_OnCirclesDetectDispatch.RemoveReff(Get_Own_Handle(), "OnCirclesDetect", local_event);
			}
		}

		/// <summary>
		/// Managed handler chain, kept alongside the dispatcher so VCL_PopulateFromStorage can
		/// register it again once a native handle exists.
		/// </summary>
		HoughCirclesNotifyEvent __m_VCL_OnCirclesDetect;
		Ixvotix.VisionLab.Native.VLHoughCircles._HoughCirclesNotifyEvent_ __m_VCL_OnCirclesDetectDispatch;

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Get_Has_Storage()
		{
			return (__VCL_TMP_Storage__ != null);
		}

		public override void VCL_PopulateStorage(bool InvalidateHandle)
		{
			// An existing storage already holds pending values, so it is kept as is and not
			// replaced.
			if(__VCL_TMP_Storage__ == null)
			{
				HoughCircles.__T_VCL_TMP_STORAGE__ local_tmp_storage = new HoughCircles.__T_VCL_TMP_STORAGE__();
				// Current values are captured only when a native object exists; storage is still
				// null at this point, so each getter reads the native property. Without a handle
				// the new storage starts with nothing assigned.
				if(this.Get_Own_Handle() != 0)
				{
					local_tmp_storage.Resolution.Set(Resolution);
					local_tmp_storage.MinDistance.Set(MinDistance);
					local_tmp_storage.MinRadius.Set(MinRadius);
					local_tmp_storage.MaxRadius.Set(MaxRadius);
				}
				// Assigned only after the capture, so the getters above read from the native
				// object and not from the empty storage.
				__VCL_TMP_Storage__ = local_tmp_storage;
			}
			base.VCL_PopulateStorage(InvalidateHandle);
		}

		public override void VCL_PopulateFromStorage()
		{
			// Without a handle there is nowhere to push values, so storage stays in place and
			// setters keep buffering.
			if(this.Get_Own_Handle() != 0)
			{
				HoughCircles.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				if(local_tmp_storage != null)
				{
					// Storage is cleared before the setters run; otherwise each setter would see
					// storage and write back into it instead of into the native object.
					__VCL_TMP_Storage__ = null;
					// Only values set while buffering are pushed; unassigned ones leave the native
					// object's own value in place.
					if(local_tmp_storage.Resolution.IsAssigned())
					{
						Resolution = local_tmp_storage.Resolution.Get();
					}
					if(local_tmp_storage.MinDistance.IsAssigned())
					{
						MinDistance = local_tmp_storage.MinDistance.Get();
					}
					if(local_tmp_storage.MinRadius.IsAssigned())
					{
						MinRadius = local_tmp_storage.MinRadius.Get();
					}
					if(local_tmp_storage.MaxRadius.IsAssigned())
					{
						MaxRadius = local_tmp_storage.MaxRadius.Get();
					}
					System.IDisposable local_tmp_disp_obj = local_tmp_storage as System.IDisposable;
					if(local_tmp_disp_obj != null)
					{
						local_tmp_disp_obj.Dispose();
					}
				}
				// Handlers attached before the handle existed are registered again, now against
				// the live handle.
				__m_VCL_OnCirclesDetectDispatch.CheckReff(this.Get_Own_Handle(), "OnCirclesDetect", __m_VCL_OnCirclesDetect);
			}
			base.VCL_PopulateFromStorage();
		}

		#region /* DOC CS */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Smoothing will be performed on the image.")]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		#endregion /* DOC CS */
		public HoughSmooth Smooth
		{
			get
			{
				return __m_VCL_Smooth;
			}

			set
			{
				// Each assignment builds a new wrapper bound to this component under the name
				// Smooth, taking its settings from value, rather than storing value itself.
				__m_VCL_Smooth = new HoughSmooth(this, "Smooth", value);
			}
		}

		#region /* DOC CS */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Threshold of the Hough detection.")]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		#endregion /* DOC CS */
		public HoughThreshold Threshold
		{
			get
			{
				return __m_VCL_Threshold;
			}

			set
			{
				__m_VCL_Threshold = new HoughThreshold(this, "Threshold", value);
			}
		}

		#region /* DOC CS */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Resolution of the accumulator used to detect centers of the circles.")]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		#endregion /* DOC CS */
		public double Resolution
		{
			get
			{
				// Lookup order: pending storage first, then the native property, then 0 when
				// neither exists.
				HoughCircles.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				if(local_tmp_storage != null)
				{
					return local_tmp_storage.Resolution.Get();
				}
				else
				if(this.Get_Own_Handle() != 0)
				{
					return Vcl.Native.Access.VCL_GetDoubleProperty(this.Get_VCL_Handle(), "Resolution");
				}
				else
				{
					return 0;
				}
			}

			set
			{
				// With no handle, storage is created on demand so the value is kept until
				// VCL_PopulateFromStorage pushes it.
				if(this.Get_Own_Handle() == 0)
				{
					if(__VCL_TMP_Storage__ == null)
					{
						__VCL_TMP_Storage__ = new HoughCircles.__T_VCL_TMP_STORAGE__();
					}
				}
				HoughCircles.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				// Storage can also exist while a handle is live, for example after
				// VCL_PopulateStorage; writes then still go to storage and not to the native
				// object.
				if(local_tmp_storage != null)
				{
					local_tmp_storage.Resolution.Set(value);
				}
				else
				{
					Vcl.Native.Access.VCL_SetDoubleProperty(this.Get_VCL_Handle(), "Resolution", value);
				}
			}
		}

		#region /* DOC CS */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Minimum distance between centers of the detected circles.")]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		#endregion /* DOC CS */
		public double MinDistance
		{
			get
			{
				HoughCircles.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				if(local_tmp_storage != null)
				{
					return local_tmp_storage.MinDistance.Get();
				}
				else
				if(this.Get_Own_Handle() != 0)
				{
					return Vcl.Native.Access.VCL_GetDoubleProperty(this.Get_VCL_Handle(), "MinDistance");
				}
				else
				{
					return 0;
				}
			}

			set
			{
				if(this.Get_Own_Handle() == 0)
				{
					if(__VCL_TMP_Storage__ == null)
					{
						__VCL_TMP_Storage__ = new HoughCircles.__T_VCL_TMP_STORAGE__();
					}
				}
				HoughCircles.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				if(local_tmp_storage != null)
				{
					local_tmp_storage.MinDistance.Set(value);
				}
				else
				{
					Vcl.Native.Access.VCL_SetDoubleProperty(this.Get_VCL_Handle(), "MinDistance", value);
				}
			}
		}

		#region /* DOC CS */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Minimal radius of the circles to search for.")]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		#endregion /* DOC CS */
		public uint MinRadius
		{
			get
			{
				HoughCircles.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				if(local_tmp_storage != null)
				{
					return local_tmp_storage.MinRadius.Get();
				}
				else
				if(this.Get_Own_Handle() != 0)
				{
					// The native side stores an int; casting back to uint restores the value the
					// setter wrote, including values above int.MaxValue.
					return (uint)Vcl.Native.Access.VCL_GetIntegerProperty(this.Get_VCL_Handle(), "MinRadius");
				}
				else
				{
					return 0;
				}
			}

			set
			{
				if(this.Get_Own_Handle() == 0)
				{
					if(__VCL_TMP_Storage__ == null)
					{
						__VCL_TMP_Storage__ = new HoughCircles.__T_VCL_TMP_STORAGE__();
					}
				}
				HoughCircles.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				if(local_tmp_storage != null)
				{
					local_tmp_storage.MinRadius.Set(value);
				}
				else
				{
					// In an unchecked context the cast wraps values above int.MaxValue, e.g.
					// 3000000000 is sent as -1294967296, and the getter's cast turns it back into
					// 3000000000.
					Vcl.Native.Access.VCL_SetIntegerProperty(this.Get_VCL_Handle(), "MinRadius", (int)value);
				}
			}
		}

		#region /* DOC CS */
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Maximal radius of the circles to search for.")]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		#endregion /* DOC CS */
		public uint MaxRadius
		{
			get
			{
				HoughCircles.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				if(local_tmp_storage != null)
				{
					return local_tmp_storage.MaxRadius.Get();
				}
				else
				if(this.Get_Own_Handle() != 0)
				{
					return (uint)Vcl.Native.Access.VCL_GetIntegerProperty(this.Get_VCL_Handle(), "MaxRadius");
				}
				else
				{
					return 0;
				}
			}

			set
			{
				if(this.Get_Own_Handle() == 0)
				{
					if(__VCL_TMP_Storage__ == null)
					{
						__VCL_TMP_Storage__ = new HoughCircles.__T_VCL_TMP_STORAGE__();
					}
				}
				HoughCircles.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
				if(local_tmp_storage != null)
				{
					local_tmp_storage.MaxRadius.Set(value);
				}
				else
				{
					Vcl.Native.Access.VCL_SetIntegerProperty(this.Get_VCL_Handle(), "MaxRadius", (int)value);
				}
			}
		}

		/// <summary>
		/// Non-null while there is no own handle or after VCL_PopulateStorage; its presence alone
		/// decides whether the properties buffer or go to the native object.
		/// </summary>
		HoughCircles.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		HoughSmooth __m_VCL_Smooth;
		HoughThreshold __m_VCL_Threshold;

		protected void _VCL_InitializeDefaults([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)] bool FormInitSection)
		{
			Ixvotix.VisionLab.Native.TVLHoughCircles._LoagVCLLibrary_();
			// The native object is opened only when m_InUpdate is 0.
			if(this.m_InUpdate == 0)
			{
				OpenVcl("TVLHoughCircles", FormInitSection);
			}
			// The dispatcher and the nested wrappers are created on every path, even when the open
			// is skipped, so the event accessors and the Smooth and Threshold getters find them
			// set after construction.
			__m_VCL_OnCirclesDetectDispatch = new Ixvotix.VisionLab.Native.VLHoughCircles._HoughCirclesNotifyEvent_(this);
			__m_VCL_Smooth = new HoughSmooth(this, "Smooth");
			__m_VCL_Threshold = new HoughThreshold(this, "Threshold");
			base._VCL_InitializeDefaults(FormInitSection);
		}

		public HoughCircles([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)] bool FormInitSection) : base(FormInitSection)
		{
			// If initialization throws, the finally block calls base.Dispose(true) before the
			// exception propagates.
			bool initialized = false;
			try
			{
				this._VCL_InitializeDefaults(FormInitSection);
				initialized = true;
			}
			finally
			{
				if( ! initialized )
				{
					base.Dispose(true);
				}
			}
		}

		public HoughCircles(System.ComponentModel.IComponent root) : base(root)
		{
			bool initialized = false;
			try
			{
				// FormInitSection is true exactly when a root component is supplied.
				bool FormInitSection = root != null;
				this._VCL_InitializeDefaults(FormInitSection);
				initialized = true;
			}
			finally
			{
				if(! initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public HoughCircles()
		{
			bool initialized = false;
			try
			{
				this._VCL_InitializeDefaults(false);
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
		/// Releases what this class holds: the pending storage if it is disposable, the native
		/// event registration for this handle, and the Smooth and Threshold wrappers.
		/// </summary>
		void __Dispose()
		{
			HoughCircles.__T_VCL_TMP_STORAGE__ local_tmp_storage = __VCL_TMP_Storage__;
			System.IDisposable local_tmp_disp_obj;
			if(local_tmp_storage != null)
			{
				local_tmp_disp_obj = local_tmp_storage as System.IDisposable;
				if(local_tmp_disp_obj != null)
				{
					local_tmp_disp_obj.Dispose();
				}
			}
			// Clears the native event registration no matter how many managed handlers are still
			// attached.
			__m_VCL_OnCirclesDetectDispatch.ClearReff(this.Get_Own_Handle(), "OnCirclesDetect");
			local_tmp_disp_obj = __m_VCL_Smooth;
			if(local_tmp_disp_obj != null)
			{
				local_tmp_disp_obj.Dispose();
			}
			local_tmp_disp_obj = __m_VCL_Threshold;
			if(local_tmp_disp_obj != null)
			{
				local_tmp_disp_obj.Dispose();
			}
		}

		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Disposing)
		{
			// On explicit disposal the managed cleanup runs first and base.Dispose(true) still
			// runs if it throws; otherwise only base.Dispose(false) runs.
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
		/// Holds pending property values while there is no native object; each field tracks whether
		/// it was assigned, so only values actually set are pushed later.
		/// </summary>
		class __T_VCL_TMP_STORAGE__ // Temporary Storage for non-existing Object
		{
			public Vcl.VclTmpStorage<double> Resolution;
			public Vcl.VclTmpStorage<double> MinDistance;
			public Vcl.VclTmpStorage<uint> MinRadius;
			public Vcl.VclTmpStorage<uint> MaxRadius;
		}

	}
}
