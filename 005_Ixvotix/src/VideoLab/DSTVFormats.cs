/*
 * DSTVFormats packs twenty-one boolean options into bits 0 to 20 of an integer: a Current bit
 * followed by NTSC, PAL and SECAM variants. Each getter calls AsInt, then shifts the value as
 * unsigned and masks one bit. Each setter calls AsInt, changes only its own mask, and passes the
 * whole value to FromInt. Bits 21 to 31 have no property, and no setter alters them.
 * VclFormatEnumConverter lets design-time serialization rebuild a value by calling the (int)
 * constructor with AsInt's result.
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
[TypeConverter(typeof(VclFormatEnumConverter))]
public partial struct DSTVFormats
{
    /// <summary>
    /// m_Handle, m_Getter and m_Setter are set only by the constructors that take them; the
    /// single-int constructor leaves all three zero.
    /// </summary>
    int m_Handle;
    string m_Name;
    /// <summary>
    /// Each property's mask is 1 shifted left by its bit number. For example, 0x12 reads NTSC_M
    /// (0x2) and PAL_B (0x10) as true and every other flag false.
    /// </summary>
    int m_Value;
    int m_Getter;
    int m_Setter;
    /// <summary>
    /// Current is bit 0 and is tested without a shift.
    /// </summary>
    public bool Current { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return ((m_Value & 0x1) != 0); } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x1; else m_Value &= ~0x1; FromInt( m_Value ); } }
    /// <summary>
    /// NTSC_M, NTSC_M_J and NTSC_433 occupy bits 1 to 3, with masks 0x2, 0x4 and 0x8.
    /// </summary>
    public bool NTSC_M { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 1) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x2; else m_Value &= ~0x2; FromInt( m_Value ); } }
    public bool NTSC_M_J { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 2) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x4; else m_Value &= ~0x4; FromInt( m_Value ); } }
    public bool NTSC_433 { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 3) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x8; else m_Value &= ~0x8; FromInt( m_Value ); } }
    /// <summary>
    /// The PAL variants run from bit 4 (0x10) through bit 11 (0x800, PAL_60). PAL_N_COMBO sits
    /// apart at bit 20.
    /// </summary>
    public bool PAL_B { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 4) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x10; else m_Value &= ~0x10; FromInt( m_Value ); } }
    public bool PAL_D { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 5) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x20; else m_Value &= ~0x20; FromInt( m_Value ); } }
    public bool PAL_G { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 6) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x40; else m_Value &= ~0x40; FromInt( m_Value ); } }
    public bool PAL_H { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 7) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x80; else m_Value &= ~0x80; FromInt( m_Value ); } }
    /// <summary>
    /// From here the masks need more than one byte. PAL_I is 0x100, so any value that fits in a
    /// byte leaves it false.
    /// </summary>
    public bool PAL_I { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 8) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x100; else m_Value &= ~0x100; FromInt( m_Value ); } }
    public bool PAL_M { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 9) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x200; else m_Value &= ~0x200; FromInt( m_Value ); } }
    public bool PAL_N { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 10) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x400; else m_Value &= ~0x400; FromInt( m_Value ); } }
    public bool PAL_60 { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 11) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x800; else m_Value &= ~0x800; FromInt( m_Value ); } }
    /// <summary>
    /// The SECAM variants run from bit 12 (0x1000) through bit 19 (0x80000).
    /// </summary>
    public bool SECAM_B { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 12) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x1000; else m_Value &= ~0x1000; FromInt( m_Value ); } }
    public bool SECAM_D { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 13) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x2000; else m_Value &= ~0x2000; FromInt( m_Value ); } }
    public bool SECAM_G { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 14) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x4000; else m_Value &= ~0x4000; FromInt( m_Value ); } }
    public bool SECAM_H { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 15) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x8000; else m_Value &= ~0x8000; FromInt( m_Value ); } }
    /// <summary>
    /// With m_Value 0x30000, (0x30000 &gt;&gt; 16) &amp; 1 is 1 and (0x30000 &gt;&gt; 17) &amp; 1
    /// is 1. SECAM_K and SECAM_K1 both read true, while SECAM_L at bit 18 reads false.
    /// </summary>
    public bool SECAM_K { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 16) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x10000; else m_Value &= ~0x10000; FromInt( m_Value ); } }
    public bool SECAM_K1 { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 17) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x20000; else m_Value &= ~0x20000; FromInt( m_Value ); } }
    public bool SECAM_L { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 18) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x40000; else m_Value &= ~0x40000; FromInt( m_Value ); } }
    public bool SECAM_L1 { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 19) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x80000; else m_Value &= ~0x80000; FromInt( m_Value ); } }
    /// <summary>
    /// 0x100000 is the highest mask with a property. Setting or clearing it leaves bits 21 to 31 as
    /// they were.
    /// </summary>
    public bool PAL_N_COMBO { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 20) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x100000; else m_Value &= ~0x100000; FromInt( m_Value ); } }
    /// <summary>
    /// This is the (int) constructor the converter looks up by signature. Removing it or changing
    /// its parameter type makes conversion fall back to the base converter.
    /// </summary>
    public DSTVFormats( int value ) { m_Handle = 0; m_Name = ""; m_Value = value; m_Getter = 0; m_Setter = 0; }
    /// <summary>
    /// Stores the given handle, getter and setter; the name stays empty.
    /// </summary>
    public DSTVFormats( int handle, int getter, int setter, int value ) { m_Handle = handle; m_Name = ""; m_Value = value; m_Getter = getter; m_Setter = setter; }
    public DSTVFormats( int handle, string name, int value ) { m_Handle = handle; m_Name = name; m_Value = value; m_Getter = 0; m_Setter = 0; }
};
} // End of Namepace

namespace Vcl
{
/// <summary>
/// The converter adds InstanceDescriptor output for DSTVFormats only. Other requests go to
/// ExpandableObjectConverter.
/// </summary>
public class VclFormatEnumConverter : ExpandableObjectConverter
{
    [return: MarshalAs(UnmanagedType.U1)] public override bool  CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // True here lets designer serializers ask ConvertTo for an InstanceDescriptor.
        if( destinationType == typeof(InstanceDescriptor) )
            return true;

        return base.CanConvertTo(context, destinationType);
    }
//-------------------------------------------------------------------------
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // Only an exact DSTVFormats value going to InstanceDescriptor takes this path; all other
        // cases use base.ConvertTo.
        if( destinationType == typeof(InstanceDescriptor) && value.GetType() == typeof( Ixvotix.VideoLab.DSTVFormats ) )
        {
            Ixvotix.VideoLab.DSTVFormats _value = (Ixvotix.VideoLab.DSTVFormats)value;
            Type [] _Types = new Type[1];
            _Types[0] = typeof(System.Int32);
            // If no public (int) constructor exists, ci is null and the method falls through to
            // the base conversion.
            ConstructorInfo ci = typeof(Ixvotix.VideoLab.DSTVFormats).GetConstructor( _Types );
            if( ci != null )
            {
                object [] _params = new object[1];
                // Only the integer from AsInt is captured. The rebuilt value keeps every flag bit
                // but not the handle, getter, setter or name.
                _params[0] = _value.AsInt();
                return new InstanceDescriptor(ci, _params);
            }
        }

        return base.ConvertTo(context, culture, value, destinationType);
    }

};
}
