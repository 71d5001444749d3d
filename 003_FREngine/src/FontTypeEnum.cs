namespace FREngine
{
	public enum FontTypeEnum
	{
		FT_Serif,
		FT_SansSerif,
		FT_MonoSpace,
		FT_Decorative
	}
}
