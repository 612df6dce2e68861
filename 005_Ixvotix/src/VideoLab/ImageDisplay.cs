namespace Ixvotix.VideoLab
{
	/// <summary>
	/// A control that shows the video frames reaching its input pin, and the bitmaps given to
	/// DisplayBitmap, scaled to its size. Its native display object paints on it.
	/// </summary>
	[System.ComponentModel.Description("Displays video frames and images.")]
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(ImageDisplay))]
	public class ImageDisplay : System.Windows.Forms.Control, Vcl.IVclContainer, System.ComponentModel.ISupportInitialize
	{
		readonly int m_Handle;
		// The native bitmap that hands DisplayBitmap's images to the display.
		readonly int m_Bitmap;
		OpenWire.Proxy.SinkPin __m_VCL_InputPin;

		public ImageDisplay( System.ComponentModel.IComponent root ) : this()
		{
		}

		public ImageDisplay()
		{
			// Frames follow each other on it without flicker.
			DoubleBuffered = true;
			Ixvotix.VideoLab.Native.TVLImageDisplay._LoagVCLLibrary_();
			m_Handle = Vcl.Native.NativeObject.Create( "TVLImageDisplay", this ).Handle;
			m_Bitmap = Vcl.Native.NativeObject.Create( "TVLBitmap", null ).Handle;
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		}

		public bool Get_Has_Storage()
		{
			return false;
		}

		// The native display is open from the start, so there is nothing to defer.
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		[System.ComponentModel.Description("The input pin of the display.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SinkPin InputPin
		{
			get { return __m_VCL_InputPin; }
			set
			{
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			}
		}

		/// <summary>
		/// Shows a copy of ABitmap; it may be called from any thread.
		/// </summary>
		public unsafe void DisplayBitmap( System.Drawing.Bitmap ABitmap )
		{
			System.Drawing.Imaging.BitmapData LData = ABitmap.LockBits( new System.Drawing.Rectangle( 0, 0, ABitmap.Width, ABitmap.Height ), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb );
			try
			{
				Ixvotix.VideoLab.Native.TVLBitmap.SetWidth( m_Bitmap, ABitmap.Width );
				Ixvotix.VideoLab.Native.TVLBitmap.SetHeight( m_Bitmap, ABitmap.Height );
				Ixvotix.VideoLab.Native.TVLBitmap.FromBuffer( m_Bitmap, (byte*)LData.Scan0, LData.Stride );
			}
			finally
			{
				ABitmap.UnlockBits( LData );
			}

			Ixvotix.VideoLab.Native.TVLCommonImageDisplay.DisplayBitmap( m_Handle, m_Bitmap );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
				Vcl.Native.NativeObject.FromHandle( m_Handle )?.Close();
				Vcl.Native.NativeObject.FromHandle( m_Bitmap )?.Close();
			}

			base.Dispose( disposing );
		}
	}
}
