/*
 * Declares the callback type for reporting found contours and two integer-backed enums that choose
 * which contours are retrieved and how their points are reduced. The Description attributes supply
 * the text shown in the designer.
 */
namespace Ixvotix
{
	namespace VisionLab
	{
		/// <summary>
		/// Handlers get the raising object and a ContoursEventArgs. FindContours exposes its
		/// Contours event with this type and forwards the combined delegate to its native dispatch.
		/// </summary>
		public delegate void ContoursEvent( System.Object sender, ContoursEventArgs Args );
	}
}
namespace Ixvotix
{
	namespace VisionLab
	{
		[System.ComponentModel.Description("Desired contour mode.")]
		public enum ContourMode : int
		{
			[System.ComponentModel.Description("Retrieves only the extreme outer contours.")]
			External = 0,
			[System.ComponentModel.Description("Retrieves all of the contours and puts them in the list.")]
			List = 1,
			[System.ComponentModel.Description("Retrieves all of the contours and organizes them into a two-level hierarchy.")]
			CComp = 2,
			[System.ComponentModel.Description("Retrieves all of the contours and reconstructs a full hierarchy of nested contours")]
			Tree = 3
		}
	}
}
namespace Ixvotix
{
	namespace VisionLab
	{
		[System.ComponentModel.Description("Contour approximation method.")]
		public enum ContourMethod : int
		{
			[System.ComponentModel.Description("Stores absolutely all the contour point.")]
			NONE = 1,
			[System.ComponentModel.Description("Specifies horizontal, vertical and diagonal segments and leaves only their end points.")]
			Simple = 2,
			[System.ComponentModel.Description("Applies one of the flavors of the Teh-Chins chain approximation algorithm.")]
			TC89_L1 = 3,
			[System.ComponentModel.Description("Applies one of the flavors of the Teh-Chins chain approximation algorithm.")]
			TC89_KCOS = 4
		}
	}
}
