/*
 * Each of three 4-byte structs stores a GCHandle as a 32-bit integer and has two static helpers.
 * CopyHandle gives the destination slot its own handle to the same target as the source slot.
 * ReleaseHandle frees a slot's handle and zeroes the slot. The code is the same in all three
 * structs.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 0x4)]
[NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB]
unsafe struct AviProgressSlot
{
    [SpecialName]
    public static void CopyHandle(AviProgressSlot * pthis, AviProgressSlot * from)
    {
        // The slot's four bytes are read directly as the handle value, so each struct's layout
        // must stay exactly Size 0x4.
        IntPtr gch = new IntPtr(*(int *)from);
        GCHandle h = (GCHandle)gch;
        // A new handle to the same target is allocated rather than sharing the source's. After the
        // copy both slots own a handle, and each must be released through ReleaseHandle.
        h = GCHandle.Alloc(h.Target);
        *(int *)pthis = ((IntPtr)h).ToInt32();
    }

    [SpecialName]
    public static void ReleaseHandle(AviProgressSlot * pthis)
    {
        IntPtr gch = new IntPtr(*(int *)pthis);
        GCHandle h = (GCHandle)gch;
        // Zeroing after Free leaves the slot holding no stale handle value.
        h.Free(); *(int *)pthis = 0;
    }
};

/// <summary>
/// Same single-handle layout and helpers as AviProgressSlot.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 0x4)]
[NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB]
unsafe struct AviEventSlot
{
    [SpecialName]
    public static void CopyHandle(AviEventSlot * pthis, AviEventSlot * from)
    {
        IntPtr gch = new IntPtr(*(int *)from);
        GCHandle h = (GCHandle)gch;
        h = GCHandle.Alloc(h.Target);
        *(int *)pthis = ((IntPtr)h).ToInt32();
    }

    [SpecialName]
    public static void ReleaseHandle(AviEventSlot * pthis)
    {
        IntPtr gch = new IntPtr(*(int *)pthis);
        GCHandle h = (GCHandle)gch;
        h.Free(); *(int *)pthis = 0;
    }
};

/// <summary>
/// Same single-handle layout and helpers as AviProgressSlot.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 0x4)]
[NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB]
unsafe struct AviCaptionSlot
{
    [SpecialName]
    public static void CopyHandle(AviCaptionSlot * pthis, AviCaptionSlot * from)
    {
        IntPtr gch = new IntPtr(*(int *)from);
        GCHandle h = (GCHandle)gch;
        h = GCHandle.Alloc(h.Target);
        *(int *)pthis = ((IntPtr)h).ToInt32();
    }

    [SpecialName]
    public static void ReleaseHandle(AviCaptionSlot * pthis)
    {
        IntPtr gch = new IntPtr(*(int *)pthis);
        GCHandle h = (GCHandle)gch;
        h.Free(); *(int *)pthis = 0;
    }
};
