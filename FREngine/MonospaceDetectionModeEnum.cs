/*
 * Monospace detection modes; MDM_Auto is 0 and therefore the default value.
 */
namespace FREngine
{
	public enum MonospaceDetectionModeEnum
	{
		MDM_Auto,
		MDM_NotMonospace,
		MDM_Monospace
	}
}
