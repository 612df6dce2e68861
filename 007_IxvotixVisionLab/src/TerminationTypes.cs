/*
 * Packs two termination flags into the int m_Value: bit 0 is Iteration and bit 1 is Epsilon. Each
 * accessor calls AsInt first. A setter then changes one bit and passes the whole value to FromInt.
 * The struct can be built from a bare value or together with a handle, getter and setter, or name.
 * A type converter lets the Windows Forms designer expand the struct and serialize it as a call to
 * the single-int constructor. That call carries the packed flags only.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ixvotix.VisionLab
{
[TypeConverter( typeof(_TerminationTypes_VclConverter_) )]
public partial struct TerminationTypes
{
    /// <summary>
    /// Only the constructors assign handle, getter and setter here; m_Value holds the flag bits
    /// that Iteration and Epsilon read and write.
    /// </summary>
    private int m_Handle;
    private string m_Name;
    private int m_Value;
    private int m_Getter;
    private int m_Setter;
    public bool Iteration
    {
        [return:MarshalAs(UnmanagedType.U1)]
        get
        {
            // AsInt's return value is discarded; the bit test that follows reads m_Value.
            AsInt();
            return ((m_Value & 1) != 0);
        }
        [param:MarshalAs(UnmanagedType.U1)]
        set
        {
            AsInt();
            // Only bit 0 changes, so Epsilon survives: starting from 3, clearing Iteration gives 3
            // & ~1 = 2.
            if( value )
                m_Value = m_Value | 1;
            else
                m_Value = m_Value & ~1;
            FromInt(m_Value);
        }
    }

    public bool Epsilon
    {
        [return:MarshalAs(UnmanagedType.U1)]
        get
        {
            AsInt();
            // Shifting right by one moves bit 1 to the bottom: a value of 2 gives (2 >> 1) & 1 =
            // 1, so Epsilon is true while Iteration, bit 0, is false.
            return (((m_Value >> 1) & 1) != 0);
        }
        [param:MarshalAs(UnmanagedType.U1)]
        set
        {
            AsInt();
            // Mask 2 touches only bit 1: from 1 (Iteration only), setting Epsilon gives 1 | 2 = 3.
            if( value )
                m_Value = m_Value | 2;
            else
                m_Value = m_Value & ~2;
            FromInt(m_Value);
        }
    }

    /// <summary>
    /// Builds a standalone value with a zero handle, getter and setter; this is the constructor the
    /// designer converter targets.
    /// </summary>
    public TerminationTypes( int value )
    {
        m_Handle = 0;
        m_Name = "";
        m_Value = value;
        m_Getter = 0;
        m_Setter = 0;
    }

    public TerminationTypes( int handle, int getter, int setter, int value )
    {
        m_Handle = handle;
        m_Name = "";
        m_Value = value;
        m_Getter = getter;
        m_Setter = setter;
    }

    public TerminationTypes( int handle, string name, int value )
    {
        m_Handle = handle;
        m_Name = name;
        m_Value = value;
        m_Getter = 0;
        m_Setter = 0;
    }

}

}


namespace Vcl
{
    /// <summary>
    /// Deriving from ExpandableObjectConverter lets a property grid expand the struct into its
    /// Iteration and Epsilon sub-properties.
    /// </summary>
    public class TerminationTypesConverter : ExpandableObjectConverter
    {

        [return:MarshalAs(UnmanagedType.U1)]
        public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
        {
            // Claiming InstanceDescriptor support is what makes the designer call ConvertTo below
            // when it generates code.
            if( destinationType == typeof(InstanceDescriptor) )
                return true;
                
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo( ITypeDescriptorContext context, 
                                                System.Globalization.CultureInfo culture, object value,
                                                Type destinationType)
        
        {
            // The exact type test means any other object or destination type falls through to the
            // base converter.
            if( (destinationType == typeof(InstanceDescriptor)) && (value.GetType() == typeof(Ixvotix.VisionLab.TerminationTypes)) )
            {
                Object[] Params = new Object[1];
                Ixvotix.VisionLab.TerminationTypes V = (Ixvotix.VisionLab.TerminationTypes)value;

                
                // The lookup finds the TerminationTypes(int value) constructor, so the generated
                // code rebuilds the struct from its flags alone, without handle or name.
                ConstructorInfo ci = typeof(Ixvotix.VisionLab.TerminationTypes).GetConstructor(new Type[]{ typeof(int) });

                if( ci != null )
                    {
                    Params[0] = V.AsInt();
                    return new InstanceDescriptor(ci, Params);
                    }
            }

            // Also reached if the int constructor cannot be found.
            return base.ConvertTo(context, culture, value, destinationType);
        }

    }
}


namespace Ixvotix.VisionLab
{
/// <summary>
/// The empty subclass is the type named in the TypeConverter attribute on TerminationTypes; all its
/// behaviour is inherited.
/// </summary>
public class _TerminationTypes_VclConverter_ : Vcl.TerminationTypesConverter
{
}

}
