// The design-time editor and designer that AudioLab's attributes name, in their plainest form, and
// the Ixvotix namespaces that its files import without using a type from them.
namespace Ixvotix.Design.AudioLabBasic
{
	/// <summary>Edits a property in the designer's property grid.</summary>
	public class LocalPropertyEditor : System.Drawing.Design.UITypeEditor
	{
	}

	/// <summary>Designer of the AudioLab components.</summary>
	public class LocalComponentDesigner : System.ComponentModel.Design.ComponentDesigner
	{
	}
}

namespace Ixvotix.BasicTypes { }
namespace Ixvotix.Drawing { }
namespace Ixvotix.Basic { }
