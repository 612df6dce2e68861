/*
 * DSCaptureDialogs packs six boolean options into bits 0 to 5 of an integer. Each getter calls
 * AsInt, then shifts m_Value and masks the chosen bit. Each setter calls AsInt, sets or clears its
 * one bit, and hands the new value to FromInt. VclDialogEnumConverter serializes a value as a call
 * to the (int) constructor, passing AsInt's result.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using Vcl;

namespace Ixvotix.VideoLab
{
[TypeConverter(typeof(VclDialogEnumConverter))]
public partial struct DSCaptureDialogs
{
    /// <summary>
    /// The handle, getter and setter fields are filled only by the multi-argument constructors; the
    /// single-int constructor leaves them zero.
    /// </summary>
    int m_Handle;
    string m_Name;
    /// <summary>
    /// Bits are VideoFormat 0x1, VideoSource 0x2, VideoDisplay 0x4, VideoCapture 0x8, TVTuner 0x10
    /// and VideoCapturePin 0x20. For example, 0x21 reads VideoFormat and VideoCapturePin as true.
    /// </summary>
    int m_Value;
    int m_Getter;
    int m_Setter;
    public bool VideoFormat { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return ((m_Value & 0x1) != 0); } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x1; else m_Value &= ~0x1; FromInt( m_Value ); } }
    public bool VideoSource { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 1) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x2; else m_Value &= ~0x2; FromInt( m_Value ); } }
    public bool VideoDisplay { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 2) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x4; else m_Value &= ~0x4; FromInt( m_Value ); } }
    /// <summary>
    /// The getter takes (m_Value &gt;&gt; 3) &amp; 1. With 0x0C both VideoDisplay and VideoCapture
    /// read true, because 12 has bits 2 and 3 set.
    /// </summary>
    public bool VideoCapture { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 3) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x8; else m_Value &= ~0x8; FromInt( m_Value ); } }
    public bool TVTuner { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 4) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x10; else m_Value &= ~0x10; FromInt( m_Value ); } }
    /// <summary>
    /// Clearing this flag on 0x21 computes 0x21 &amp; ~0x20, giving 0x01. The other five bits are
    /// untouched.
    /// </summary>
    public bool VideoCapturePin { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 5) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x20; else m_Value &= ~0x20; FromInt( m_Value ); } }
    /// <summary>
    /// The converter finds and calls this single-int constructor. Renaming or removing its int
    /// parameter makes serialization fall back to the base converter.
    /// </summary>
    public DSCaptureDialogs( int value ) { m_Handle = 0; m_Name = ""; m_Value = value; m_Getter = 0; m_Setter = 0; }
    public DSCaptureDialogs( int handle, int getter, int setter, int value ) { m_Handle = handle; m_Name = ""; m_Value = value; m_Getter = getter; m_Setter = setter; }
    public DSCaptureDialogs( int handle, string name, int value ) { m_Handle = handle; m_Name = name; m_Value = value; m_Getter = 0; m_Setter = 0; }
};
} // End of Namepace

namespace Vcl
{
/// <summary>
/// The converter handles only DSCaptureDialogs values converted to InstanceDescriptor. Everything
/// else is delegated to ExpandableObjectConverter.
/// </summary>
public class VclDialogEnumConverter : ExpandableObjectConverter
{
    [return: MarshalAs(UnmanagedType.U1)] public override bool  CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // Answering true lets a designer serializer request the InstanceDescriptor that ConvertTo
        // builds below.
        if( destinationType == typeof(InstanceDescriptor) )
            return true;

        return base.CanConvertTo(context, destinationType);
    }
//-------------------------------------------------------------------------
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // The value must be exactly a boxed DSCaptureDialogs; otherwise base.ConvertTo handles it.
        if( destinationType == typeof(InstanceDescriptor) && value.GetType() == typeof( Ixvotix.VideoLab.DSCaptureDialogs ) )
        {
            Ixvotix.VideoLab.DSCaptureDialogs _value = (Ixvotix.VideoLab.DSCaptureDialogs)value;
            Type [] _Types = new Type[1];
            _Types[0] = typeof(System.Int32);
            ConstructorInfo ci = typeof(Ixvotix.VideoLab.DSCaptureDialogs).GetConstructor( _Types );
            if( ci != null )
            {
                object [] _params = new object[1];
                // The descriptor carries only AsInt's integer, so a rebuilt value keeps the flags
                // but not the handle, getter, setter or name.
                _params[0] = _value.AsInt();
                return new InstanceDescriptor(ci, _params);
            }
        }

        return base.ConvertTo(context, culture, value, destinationType);
    }

};
}
