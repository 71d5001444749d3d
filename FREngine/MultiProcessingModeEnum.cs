/*
 * Processing modes; MPM_Sequential is 0, so default(MultiProcessingModeEnum) selects it.
 */
namespace FREngine
{
	public enum MultiProcessingModeEnum
	{
		MPM_Sequential,
		MPM_Auto,
		MPM_Parallel
	}
}
