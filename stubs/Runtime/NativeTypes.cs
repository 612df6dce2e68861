// Stand-ins for the C++, CRT and Win32 types that the libraries' Module1 glue names only by pointer
// or as start-up state: plain declarations with the fields the glue reads, nothing more.
#pragma warning disable CS0649

/// <summary>Start-up progress of the C++ module (CRT start-up).</summary>
public static class Progress
{
	public enum State
	{
		None,
		__uninitialized = None,
		__initializing,
		__initialized
	}
}

public enum __enative_startup_state
{
	__uninitialized,
	__initializing,
	__initialized
}

public struct LanguageSupport { }
public struct _EXCEPTION_POINTERS { }
public struct _s__ThrowInfo { }

/// <summary>Win32 SIZE.</summary>
public struct tagSIZE
{
	public int cx;
	public int cy;
}

public struct tagBITMAPINFO { }
public struct HDC__ { }
public struct HBITMAP__ { }
public struct HPALETTE__ { }

// The native buffer classes of the engine; the engine hands buffers to the wrappers as proxies
// (see Vcl.Native.NativeObject.Proxy).
public struct TSLUniVCBufferProxy { }
public struct TSLVCSimpleGenericBuffer { }
public struct TMLVCSimpleMediaBuffer { }
public struct TALVCSimpleAudioBuffer { }
public struct TVLVCSimpleImageBuffer { }
public struct TVLExposedImageBuffer { }

// C++ standard library classes and two native handle types named by pointer in VideoLab's glue.
namespace std
{
	public struct dq { }
	public struct exception { }
	public struct logic_error { }
	public struct runtime_error { }
}

public struct NativeHandleA { }
public struct NativeHandleB { }
