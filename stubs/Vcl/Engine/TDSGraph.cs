// Stand-in for DirectShow's filter graph, which the engine builds for its DirectShow components
// (an output's or a player's sub-object "Graph"): the graph is the list of its filters' names,
// which its component gives; it fires the graph's events.
using System;
using System.IO;
using System.Runtime.InteropServices;
using Vcl.Native;

namespace Vcl.Engine
{
	public class TDSGraph : NativeObject
	{
		readonly Func<string[]> m_Filters;
		string[] m_Built;

		public TDSGraph(Func<string[]> filters)
		{
			m_Filters = filters;
		}

		/// <summary>Builds the graph of the component as it stands now.</summary>
		public bool CreateGraphBuilder()
		{
			m_Built = m_Filters();
			return true;
		}

		/// <summary>Writes the filters of the graph (built now if it was not) one a line; false when the file cannot be written.</summary>
		public bool SaveToFile(string name)
		{
			try
			{
				File.WriteAllLines(name, m_Built ?? m_Filters());
				return true;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
			{
				return false;
			}
		}

		internal void Notify(string name)
		{
			Post(name, Handle);
		}

		/// <summary>Reports an error and returns whether a handler handled it.</summary>
		internal unsafe bool Error(string text, int code)
		{
			int handled = 0;
			IntPtr message = Marshal.StringToHGlobalAnsi(text);
			try
			{
				Fire("OnError", Handle, message, code, (IntPtr)(&handled));
			}
			finally
			{
				Marshal.FreeHGlobal(message);
			}
			return handled != 0;
		}

		internal void Warning(string text, int code)
		{
			IntPtr message = Marshal.StringToHGlobalAnsi(text);
			try
			{
				Fire("OnWarning", Handle, message, code);
			}
			finally
			{
				Marshal.FreeHGlobal(message);
			}
		}
	}
}
