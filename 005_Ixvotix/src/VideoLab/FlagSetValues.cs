namespace Ixvotix.VideoLab
{
// The other halves of the flag-set structs: the value is read from and written to the native
// object that the set is bound to (by property name or accessor codes), else kept in m_Value.
public partial struct DSAdjustmentModes
{
    public int AsInt() { return m_Value = Vcl.Native.Access.VCL_GetSetProperty( m_Handle, m_Name, m_Getter, m_Value ); }
    public void FromInt( int value ) { m_Value = value; Vcl.Native.Access.VCL_SetSetProperty( m_Handle, m_Name, m_Setter, value ); }
}

public partial struct DSCaptureDialogs
{
    public int AsInt() { return m_Value = Vcl.Native.Access.VCL_GetSetProperty( m_Handle, m_Name, m_Getter, m_Value ); }
    public void FromInt( int value ) { m_Value = value; Vcl.Native.Access.VCL_SetSetProperty( m_Handle, m_Name, m_Setter, value ); }
}

public partial struct DSTVFormats
{
    public int AsInt() { return m_Value = Vcl.Native.Access.VCL_GetSetProperty( m_Handle, m_Name, m_Getter, m_Value ); }
    public void FromInt( int value ) { m_Value = value; Vcl.Native.Access.VCL_SetSetProperty( m_Handle, m_Name, m_Setter, value ); }
}
}
