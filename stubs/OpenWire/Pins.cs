// Stand-in for OpenWire's pins. A pin belongs to an owner (a wrapper component or control) under a
// name; ConnectionData names the pins it is joined to as "<owner name>.<pin name>", where the
// owner's name is its control or site name, or the name of the form field that holds it, within
// the same form or container. Data sent on a source pin reaches every registered pin joined to it,
// and from there the native object of that pin's owner and the pin's Received handlers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Vcl;

namespace OpenWire
{
	/// <summary>The names of the pins that a pin is joined to, written in a form's resources as a
	/// comma-separated string.</summary>
	[Serializable]
	[TypeConverter(typeof(PinConnectionsConverter))]
	public class PinConnections
	{
		public readonly string[] Names;

		public PinConnections(params string[] names)
		{
			Names = names;
		}
	}

	public class PinConnectionsConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string text)
				return new PinConnections(Array.ConvertAll(text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), n => n.Trim()));

			return base.ConvertFrom(context, culture, value);
		}
	}
}

namespace OpenWire.Proxy
{
	public class Pin
	{
		static readonly List<Pin> s_Registered = new List<Pin>();

		internal readonly IVclContainer m_Owner;
		internal readonly string m_Name;
		string[] m_Connections = new string[0];

		/// <summary>Raised with the data that reaches this pin, for code that listens to a pin itself.</summary>
		public event Action<object> Received;

		public Pin()
		{
		}

		public Pin(IVclContainer owner, string name)
		{
			m_Owner = owner;
			m_Name = name;
		}

		public Pin(IVclContainer owner, string name, Pin other) : this(owner, name)
		{
			if (other != null)
				m_Connections = other.m_Connections;
		}

		public PinConnections ConnectionData
		{
			get { return new PinConnections(m_Connections); }
			set { m_Connections = value?.Names ?? new string[0]; }
		}

		public static void OWPinRegister(Pin pin)
		{
			if (pin == null)
				return;

			lock (s_Registered)
			{
				// A pin registered again for the same owner and name replaces the earlier one.
				s_Registered.RemoveAll(p => p.m_Owner == pin.m_Owner && p.m_Name == pin.m_Name);
				s_Registered.Add(pin);
			}
		}

		public static void OWPinDeleted(Pin pin)
		{
			lock (s_Registered)
				s_Registered.Remove(pin);
		}

		/// <summary>The owner's name as ConnectionData spells it.</summary>
		static string OwnerName(object owner)
		{
			if (owner is System.Windows.Forms.Control control && control.Name != "")
				return control.Name;

			if (owner is IComponent component && component.Site != null)
				return component.Site.Name;

			if (owner is VclComponent wrapper && wrapper.m_Root != null)
				foreach (FieldInfo field in wrapper.m_Root.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (field.GetValue(wrapper.m_Root) == owner)
						return field.Name;

			return null;
		}

		string FullName => OwnerName(m_Owner) + "." + m_Name;

		/// <summary>Where the owner's name is known: its form, container or form root.</summary>
		static object Scope(object owner)
		{
			if (owner is System.Windows.Forms.Control control)
				return control.TopLevelControl ?? control;

			if (owner is IComponent component && component.Site != null)
				return component.Site.Container;

			return (owner as VclComponent)?.m_Root;
		}

		/// <summary>Names join pins within one form or container; a pin with no owner joins by name alone.</summary>
		bool SameScope(Pin pin)
		{
			return m_Owner == null || pin.m_Owner == null || Scope(m_Owner) == Scope(pin.m_Owner);
		}

		/// <summary>Registered pins joined to this one (or to its pin named name): named by it, or naming it.</summary>
		List<Pin> Joined(string name)
		{
			Pin[] registered;
			lock (s_Registered)
				registered = s_Registered.ToArray();

			List<Pin> joined = new List<Pin>();
			foreach (Pin pin in registered)
				if (pin != this && SameScope(pin) && (Array.IndexOf(m_Connections, pin.FullName) >= 0 || Array.IndexOf(pin.m_Connections, name) >= 0))
					joined.Add(pin);

			return joined;
		}

		/// <summary>Sends data from owner's registered pin named name, or from pin name = "list[i]" of its PinList.</summary>
		internal static void Send(object owner, string name, object data)
		{
			Pin source;
			lock (s_Registered)
				source = s_Registered.Find(p => p.m_Owner == owner && (p.m_Name == name || p is PinList && name.StartsWith(p.m_Name + "[")));

			if (source == null)
				return;

			foreach (Pin sink in source.Joined(OwnerName(owner) + "." + name))
				if (!(sink is SourcePin))
				{
					Vcl.Native.NativeObject.Of(sink.m_Owner)?.Receive(sink.m_Name, data);
					sink.Received?.Invoke(data);
				}
		}
	}

	public class SourcePin : Pin
	{
		public SourcePin()
		{
		}

		public SourcePin(IVclContainer owner, string name) : base(owner, name)
		{
		}

		public SourcePin(IVclContainer owner, string name, SourcePin other) : base(owner, name, other)
		{
		}
	}

	public class SinkPin : Pin
	{
		public SinkPin()
		{
		}

		public SinkPin(IVclContainer owner, string name) : base(owner, name)
		{
		}

		public SinkPin(IVclContainer owner, string name, SinkPin other) : base(owner, name, other)
		{
		}
	}

	public class StatePin : Pin
	{
		public StatePin()
		{
		}

		public StatePin(IVclContainer owner, string name) : base(owner, name)
		{
		}

		public StatePin(IVclContainer owner, string name, StatePin other) : base(owner, name, other)
		{
		}
	}

	/// <summary>A pin standing for a list of pins (one per channel), named "name[i]".</summary>
	public class PinList : Pin, IDisposable
	{
		public PinList(IVclContainer owner, string name) : base(owner, name)
		{
		}

		public PinList(IVclContainer owner, string name, PinList other) : base(owner, name, other)
		{
		}

		public void Dispose()
		{
			OWPinDeleted(this);
		}
	}
}
