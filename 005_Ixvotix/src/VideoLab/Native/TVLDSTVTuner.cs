/*
 * Static facade over a native TV tuner. Each call passes the integer instance handle straight into
 * the matching Module1 export, so callers must already hold a valid handle. Members come in
 * Get/Set pairs for input index, tuning space, country code, channel and format. There are also
 * read-only queries for channel limits, frequencies, signal and availability. Integers are
 * converted to and from the DSTVSignal and DSTVFormat enums here, and the format list comes back
 * as a DSTVFormats object.
 */
using System;
using Ixvotix.VideoLab.Native.VLDSCapture;

using System.Runtime.InteropServices;

#pragma warning disable 0108 
namespace Ixvotix.VideoLab.Native
{
// Basic declaration
// Properties
// No events
// Methods
public class TVLDSTVTuner
{
    #region Methods

    /// <summary>
    /// Every member forwards to Module1 with the native tuner instance handle and does no
    /// checks or caching. This one tunes AChannelNumber and casts the native integer result to
    /// DSTVSignal.
    /// </summary>
    static public DSTVSignal AutoTuneChannel(Int32 Instance, Int32 AChannelNumber)
    {
    return (DSTVSignal)Module1.VLDSTVTuner_AutoTuneChannel(Instance, AChannelNumber);
    }

    /// <summary>
    /// Takes only the handle and returns nothing, so this layer gives callers no indication of
    /// whether storing succeeded.
    /// </summary>
    static public void StoreAutoTune(Int32 Instance)
    {
        Module1.VLDSTVTuner_StoreAutoTune(Instance);
    }

    #endregion Methods

    #region Properties
    //=====================================================================================

    static public Int32 GetInputIndex(Int32 Instance)
    {
        return Module1.VLDSTVTuner_GetInputIndex(Instance);

    }
    static public void SetInputIndex(Int32 Instance, Int32 AValue)
    {
        Module1.VLDSTVTuner_SetInputIndex(Instance, AValue);

    }

    static public Int32 GetTuningSpace(Int32 Instance)
    {
        return Module1.VLDSTVTuner_GetTuningSpace(Instance);

    }
    static public void SetTuningSpace(Int32 Instance, Int32 AValue)
    {
        Module1.VLDSTVTuner_SetTuningSpace(Instance, AValue);

    }


    static public Int32 GetCountryCode(Int32 Instance)
    {
        return Module1.VLDSTVTuner_GetCountryCode(Instance);

    }
    static public void SetCountryCode(Int32 Instance, Int32 AValue)
    {
        Module1.VLDSTVTuner_SetCountryCode(Instance, AValue);

    }


    static public Int32 GetChannel(Int32 Instance)
    {
        return Module1.VLDSTVTuner_GetChannel(Instance);

    }
    static public void SetChannel(Int32 Instance, Int32 AValue)
    {
        Module1.VLDSTVTuner_SetChannel(Instance, AValue);

    }



    static public DSTVFormat GetFormat(Int32 Instance)
    {
        // The cast to DSTVFormat does no range check, so a native integer with no matching enum
        // member comes back as that raw number rather than raising an error.
        return (DSTVFormat)Module1.VLDSTVTuner_GetFormat(Instance);

    }
    static public void SetFormat(Int32 Instance, DSTVFormat AValue)
    {
        // The enum goes out as its underlying integer, and any value is forwarded unchanged,
        // including one outside the defined members.
        Module1.VLDSTVTuner_SetFormat(Instance, (Int32)AValue);

    }

    static public Int32 GetInputCount(Int32 Instance)
    {
        return Module1.VLDSTVTuner_GetInputCount(Instance);

    }

    static unsafe public DSTVFormats GetAvailableFormats(Int32 Instance)
    {
        // A new DSTVFormats object is built on every call from the handle, the native accessor and
        // two zero arguments, so repeated calls never share one instance.
        return new DSTVFormats(Instance, Module1.VLDSTVTuner_AvailableFormatsAccessor, 0, 0);

    }

    static public DSTVSignal GetSignal(Int32 Instance)
    {
        return (DSTVSignal)Module1.VLDSTVTuner_GetSignal(Instance);

    }

    static public Int32 GetChannelMax(Int32 Instance)
    {
        return Module1.VLDSTVTuner_GetChannelMax(Instance);

    }

    static public Int32 GetChannelMin(Int32 Instance)
    {
        return Module1.VLDSTVTuner_GetChannelMin(Instance);

    }

    static public Int32 GetAudioFrequency(Int32 Instance)
    {
        return Module1.VLDSTVTuner_GetAudioFrequency(Instance);

    }

    static public Int32 GetVideoFrequency(Int32 Instance)
    {
        return Module1.VLDSTVTuner_GetVideoFrequency(Instance);

    }

    /// <summary>
    /// The Boolean return is marked for marshalling as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static public Boolean GetAvailable(Int32 Instance)
    {
        return Module1.VLDSTVTuner_GetAvailable(Instance);

    }


    #endregion Properties
}

} // Ixvotix 
