// Stand-in for the Vcl runtime's small types: the container interface, binary property data, the
// mouse button enum and the design-time converter and collection editor (plainest forms).
using System;
using System.ComponentModel;

namespace Vcl
{
	/// <summary>What owns pins and sub-properties: a component, a property or a collection item.</summary>
	public interface IVclContainer
	{
		bool Get_Has_Storage();
	}

	public enum MouseButton
	{
		Left,
		Right,
		Middle
	}

	/// <summary>
	/// Opaque binary state of a native property, kept as a base64 string in a form's resources.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(VclBinaryDataConverter))]
	public class VclBinaryData
	{
		public byte[] Data;
		[NonSerialized] object m_Owner;

		public void SetOwner(object owner)
		{
			m_Owner = owner;
		}
	}

	public class VclBinaryDataConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string text)
				return new VclBinaryData { Data = Convert.FromBase64String(text) };

			return base.ConvertFrom(context, culture, value);
		}
	}

	public class VCLCopmonentConverter : ExpandableObjectConverter
	{
	}

	public class VCLCustomCollectionEditor<TCollection, TItem> : System.ComponentModel.Design.CollectionEditor
	{
		public VCLCustomCollectionEditor(Type type) : base(type)
		{
		}
	}
}
