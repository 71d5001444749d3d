namespace FREngine
{
	public enum FREngineModuleEnum
	{
		FREM_ImageSupport,
		FREM_Export,
		FREM_DocumentAnalyzer,
		FREM_Recognizer,
		FREM_RecognizerHP,
		FREM_PDF,
		FREM_FREngineProcessor
	}
}
