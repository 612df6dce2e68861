/*
 * DSAdjustmentModes packs three boolean options into bits 0 to 2 of an integer. Every getter calls
 * AsInt before testing m_Value. Every setter calls AsInt, changes only its own bit, and passes the
 * result to FromInt. VclEnumConverter lets design-time serializers rebuild a value: it returns an
 * InstanceDescriptor that calls the int constructor with AsInt's result.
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
[TypeConverter(typeof(VclEnumConverter))]
public partial struct DSAdjustmentModes
{
    /// <summary>
    /// Only the three-argument and four-argument constructors set m_Handle, m_Getter and m_Setter;
    /// the single-int constructor leaves them zero and m_Name empty.
    /// </summary>
    int m_Handle;
    string m_Name;
    /// <summary>
    /// Flag bits are UseCurrent 0x1, Automatic 0x2 and Manual 0x4. For example, value 5 reads
    /// UseCurrent and Manual as true and Automatic as false.
    /// </summary>
    int m_Value;
    int m_Getter;
    int m_Setter;
    /// <summary>
    /// Setting uses |= with the mask and clearing uses &amp;= ~mask, so the other bits keep their
    /// values. For example, clearing UseCurrent on 5 leaves 4.
    /// </summary>
    public bool UseCurrent { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return ((m_Value & 0x1) != 0); } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x1; else m_Value &= ~0x1; FromInt( m_Value ); } }
    public bool Automatic { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 1) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x2; else m_Value &= ~0x2; FromInt( m_Value ); } }
    public bool Manual { [return: MarshalAs(UnmanagedType.U1)] get { AsInt(); return (((UInt32)m_Value >> 2) & 0x1) != 0; } [param: MarshalAs(UnmanagedType.U1)] set { AsInt(); if( value ) m_Value |= 0x4; else m_Value &= ~0x4; FromInt( m_Value ); } }
    /// <summary>
    /// The converter looks up this exact (int) signature. Changing its parameters makes
    /// GetConstructor return null, and conversion then falls back to the base converter.
    /// </summary>
    public DSAdjustmentModes( int value ) { m_Handle = 0; m_Name = ""; m_Value = value; m_Getter = 0; m_Setter = 0; }
    public DSAdjustmentModes( int handle, int getter, int setter, int value ) { m_Handle = handle; m_Name = ""; m_Value = value; m_Getter = getter; m_Setter = setter; }
    public DSAdjustmentModes( int handle, string name, int value ) { m_Handle = handle; m_Name = name; m_Value = value; m_Getter = 0; m_Setter = 0; }
};
} // End of Namepace

namespace Vcl
{
/// <summary>
/// The converter adds InstanceDescriptor support on top of ExpandableObjectConverter for this one
/// struct type.
/// </summary>
public class VclEnumConverter : ExpandableObjectConverter
{
    [return: MarshalAs(UnmanagedType.U1)] public override bool  CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // Returning true tells serializers they may ask ConvertTo for an InstanceDescriptor. Other
        // destination types keep the base answer.
        if( destinationType == typeof(InstanceDescriptor) )
            return true;

        return base.CanConvertTo(context, destinationType);
    }
//-------------------------------------------------------------------------
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // The type check uses exact equality. Any other value type, or any other destination, goes
        // to base.ConvertTo.
        if( destinationType == typeof(InstanceDescriptor) && value.GetType() == typeof( Ixvotix.VideoLab.DSAdjustmentModes ) )
        {
            Ixvotix.VideoLab.DSAdjustmentModes _value = (Ixvotix.VideoLab.DSAdjustmentModes)value;
            Type [] _Types = new Type[1];
            _Types[0] = typeof(System.Int32);
            ConstructorInfo ci = typeof(Ixvotix.VideoLab.DSAdjustmentModes).GetConstructor( _Types );
            if( ci != null )
            {
                object [] _params = new object[1];
                // Only the integer from AsInt is recorded. A rebuilt value therefore has zero
                // handle, getter and setter and an empty name.
                _params[0] = _value.AsInt();
                return new InstanceDescriptor(ci, _params);
            }
        }

        return base.ConvertTo(context, culture, value, destinationType);
    }

};
}
