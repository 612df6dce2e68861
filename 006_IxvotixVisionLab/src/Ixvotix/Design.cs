// The design-time editor and designer that VisionLab's attributes name, in their plainest form, and
// the Ixvotix namespaces that its files import without using a type from them.
namespace Ixvotix.Design.VisionLab
{
	/// <summary>Edits a property in the designer's property grid.</summary>
	public class LocalPropertyEditor : System.Drawing.Design.UITypeEditor
	{
	}

	/// <summary>Designer of the VisionLab components.</summary>
	public class LocalComponentDesigner : System.ComponentModel.Design.ComponentDesigner
	{
	}
}

namespace Ixvotix.Types { }
namespace Ixvotix.Drawing { }
