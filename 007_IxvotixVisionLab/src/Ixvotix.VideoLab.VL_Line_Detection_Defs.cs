using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Ixvotix.VisionLab
{
}
