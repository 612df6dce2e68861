/*
 * Wraps an Int32 bit set of three capture-dialog flags in a value type and lets the form designer
 * write it back as code. Each boolean property maps one bit of m_Value. The setters call AsInt()
 * first, change one bit, then pass the whole value to FromInt(). The attached converter turns an
 * instance into an InstanceDescriptor for the single-Int32 constructor, so serialization reduces
 * the struct to one number.
 */
using System;
using System.Runtime.InteropServices;

using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace Ixvotix.AudioLab
{
  	[TypeConverter( typeof( _DSCaptureDialogs_VclConverter_ ) )]
	public partial struct DSCaptureDialogs
	{
		/// <summary>
		/// The handle, name, getter and setter stay 0 or empty unless the wider constructors supply
		/// them; m_Value holds the flag bits.
		/// </summary>
		private Int32 m_Handle;
		private string m_Name;
		private Int32 m_Value;
		private Int32 m_Getter;
		private Int32 m_Setter;

#region Properties
		/// <summary>
		/// AudioCapture, TVAudio and AudioCapturePin use bits 0, 1 and 2. With m_Value 5 (binary
		/// 101), AudioCapture and AudioCapturePin read true and TVAudio reads false.
		/// </summary>
		public bool AudioCapture {
			[return: MarshalAs( UnmanagedType.U1 )]
			get {
				AsInt();
				return ( m_Value & ( 1 << 0 ) ) != 0;
			}
			[param:MarshalAs(UnmanagedType.U1 )]
			set {
				AsInt();
				if( value )
					m_Value |= 1 << 0;
				else
					m_Value &= ~( 1 << 0 );

				FromInt( m_Value );
			}
		}

		public bool TVAudio {
			[return: MarshalAs( UnmanagedType.U1 )]
			get {
				AsInt();
				return ( m_Value & ( 1 << 1 ) ) != 0;
			}
			[param:MarshalAs(UnmanagedType.U1 )]
			set {
				// Setting TVAudio true on 5 ORs in 2 and passes 7 to FromInt. Setting it false
				// clears only bit 1 and leaves the other flags unchanged.
				AsInt();
				if( value )
					m_Value |= 1 << 1;
				else
					m_Value &= ~( 1 << 1 );

				FromInt( m_Value );
			}
		}

		public bool AudioCapturePin {
			[return: MarshalAs( UnmanagedType.U1 )]
			get {
				AsInt();
				return ( m_Value & ( 1 << 2 ) ) != 0;
			}
			[param:MarshalAs(UnmanagedType.U1 )]
			set {
				AsInt();
				if( value )
					m_Value |= 1 << 2;
				else
					m_Value &= ~( 1 << 2 );

				FromInt( m_Value );
			}
		}
#endregion
#region Constructors
		/// <summary>
		/// Builds a standalone value with no handle, getter or setter; the designer converter
		/// targets this constructor.
		/// </summary>
		public DSCaptureDialogs( Int32	value ) {
			m_Handle = 0;
			m_Name = "";
			m_Value = value;
  			m_Getter = 0;
  			m_Setter = 0;
		}

		/// <summary>
		/// Ties the value to a native instance handle and to getter and setter ids; the name stays
		/// empty.
		/// </summary>
		public DSCaptureDialogs( Int32 handle, Int32 getter, Int32 setter, Int32 value ) {
			m_Handle = handle;
			m_Name = "";
			m_Value = value;
  			m_Getter = getter;
  			m_Setter = setter;
		}

		public DSCaptureDialogs( Int32 handle, string name, Int32 value ) {
			m_Handle = handle;
			m_Name = name;
			m_Value = value;
  			m_Getter = 0;
  			m_Setter = 0;
		}
#endregion
	}

}

namespace Vcl {
/// <summary>
/// Lets the property grid expand the struct, and lets code serialization write it as a constructor
/// call.
/// </summary>
public class CaptureDialogsTypeConverter : ExpandableObjectConverter
{
	[return: MarshalAs( UnmanagedType.U1 )]
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		// InstanceDescriptor is what code serialization asks for; any other target falls back to
		// the base converter.
		if( destinationType == typeof( InstanceDescriptor ) )
           return true;

		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
	{
        // Only an exact DSCaptureDialogs value is handled here. For other values, or if the Int32
        // constructor is not found, the base conversion runs.
        if (destinationType == typeof(InstanceDescriptor) && value.GetType() == typeof(Ixvotix.AudioLab.DSCaptureDialogs))
		{
			var _x = (Ixvotix.AudioLab.DSCaptureDialogs)value;

            ConstructorInfo _x_Info = typeof(Ixvotix.AudioLab.DSCaptureDialogs).GetConstructor(new Type[] { typeof( Int32) });
            if (_x_Info != null)
            {
                // The descriptor records only AsInt()'s result, so the generated code recreates
                // the flag bits but not the handle, name, getter or setter.
                object[] args = new object[] { _x.AsInt() };
                return new InstanceDescriptor(_x_Info, args);
            }
        }

		return base.ConvertTo(context, culture, value, destinationType);
	}
}
}

namespace Ixvotix.AudioLab {
 /// <summary>
 /// This is the converter named in the struct's TypeConverter attribute; it adds nothing to the Vcl
 /// converter.
 /// </summary>
 public class _DSCaptureDialogs_VclConverter_ : Vcl.CaptureDialogsTypeConverter {}
}
