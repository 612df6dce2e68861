using System.Timers;

namespace Ixvotix.AudioLab.Native
{
}
