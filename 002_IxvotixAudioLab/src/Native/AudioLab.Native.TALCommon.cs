namespace Ixvotix.AudioLab.Native
{
}
