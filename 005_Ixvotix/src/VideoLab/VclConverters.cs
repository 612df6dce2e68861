/*
 * Three empty classes take all their behaviour from a Vcl base: the enum, dialog-enum or
 * format-enum converter.
 */
using Vcl;

namespace Ixvotix.VideoLab {
	public class _DSAdjustmentModes_VclConverter_ : VclEnumConverter {
		public _DSAdjustmentModes_VclConverter_() {
		}
	}

	public class _DSCaptureDialogs_VclConverter_ : VclDialogEnumConverter {
		public _DSCaptureDialogs_VclConverter_() {
		}
	}

	public class _DSTVFormats_VclConverter_ : VclFormatEnumConverter {
		public _DSTVFormats_VclConverter_() {
		}
	}
}
