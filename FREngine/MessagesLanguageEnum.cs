/*
 * Message languages with explicit codes; the numbering has gaps at 8, 10 to 12 and 21 to 22, so
 * values cannot be assumed contiguous.
 */
namespace FREngine
{
	public enum MessagesLanguageEnum
	{
		ML_English = 0,
		ML_Russian = 1,
		ML_German = 2,
		ML_French = 3,
		ML_Ukrainian = 4,
		ML_Spanish = 5,
		ML_Italian = 6,
		ML_DutchStandard = 7,
		ML_Swedish = 9,
		ML_Portuguese = 13,
		ML_Slovak = 14,
		ML_Polish = 15,
		ML_Czech = 16,
		ML_Hungarian = 17,
		ML_Lithuanian = 18,
		ML_Latvian = 19,
		ML_Estonian = 20,
		ML_Bulgarian = 23,
		ML_Turkish = 24
	}
}
