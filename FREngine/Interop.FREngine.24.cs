using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FREngine
{
	/// <summary>
	///Enumeration containing all supported language IDs.</summary>
	public enum _LanguageIdEnum
	{
		/// <summary>
		///No language.</summary>
		LI_Null = 0,

		/// <summary>
		///English - United States.</summary>
		LI_EnglishUnitedStates = 0x0409,

		/// <summary>
		///English - United Kingdom.</summary>
		LI_EnglishUnitedKingdom = 0x0809,

		/// <summary>
		///English - Australian.</summary>
		LI_EnglishAustralian = 0x0c09,

		/// <summary>
		///English - Canadian.</summary>
		LI_EnglishCanadian = 0x1009,

		/// <summary>
		///English - New Zealand.</summary>
		LI_EnglishNewZealand = 0x1409,

		/// <summary>
		///English - Ireland.</summary>
		LI_EnglishIreland = 0x1809,

		/// <summary>
		///English - South Africa.</summary>
		LI_EnglishSouthAfrica = 0x1c09,

		/// <summary>
		///English - Jamaica.</summary>
		LI_EnglishJamaica = 0x2009,

		/// <summary>
		///English - Caribbean.</summary>
		LI_EnglishCaribbean = 0x2409,

		/// <summary>
		///English - Belize.</summary>
		LI_EnglishBelize = 0x2809,

		/// <summary>
		///English - Trinidad.</summary>
		LI_EnglishTrinidad = 0x2c09,

		/// <summary>
		///Bulgarian.</summary>
		LI_Bulgarian = 0x0402,

		/// <summary>
		///Czech.</summary>
		LI_Czech = 0x0405,

		/// <summary>
		///Danish.</summary>
		LI_Danish = 0x0406,

		/// <summary>
		///German.</summary>
		LI_GermanStandard = 0x0407,

		/// <summary>
		///German - Swiss.</summary>
		LI_GermanSwiss = 0x0807,

		/// <summary>
		///German - Austrian.</summary>
		LI_GermanAustrian = 0x0c07,

		/// <summary>
		///German - Luxembourg.</summary>
		LI_GermanLuxembourg = 0x1007,

		/// <summary>
		///German - Liechtenstein.</summary>
		LI_GermanLiechtenstein = 0x1407,

		/// <summary>
		///Greek.</summary>
		LI_Greek = 0x0408,

		/// <summary>
		///Spanish - traditional sort.</summary>
		LI_SpanishTraditionalSort = 0x040a,

		/// <summary>
		///Spanish - Mexican.</summary>
		LI_SpanishMexican = 0x080a,

		/// <summary>
		///Spanish - modern sort.</summary>
		LI_SpanishModernSort = 0x0c0a,

		/// <summary>
		///Spanish - Guatemala.</summary>
		LI_SpanishGuatemala = 0x100a,

		/// <summary>
		///Spanish - Costa Rica.</summary>
		LI_SpanishCostaRica = 0x140a,

		/// <summary>
		///Spanish - Panama.</summary>
		LI_SpanishPanama = 0x180a,

		/// <summary>
		///Spanish - Dominican Republic.</summary>
		LI_SpanishDominicanRepublic = 0x1c0a,

		/// <summary>
		///Spanish - Venezuela.</summary>
		LI_SpanishVenezuela = 0x200a,

		/// <summary>
		///Spanish - Colombia.</summary>
		LI_SpanishColombia = 0x240a,

		/// <summary>
		///Spanish - Peru.</summary>
		LI_SpanishPeru = 0x280a,

		/// <summary>
		///Spanish - Argentina.</summary>
		LI_SpanishArgentina = 0x2c0a,

		/// <summary>
		///Spanish - Ecuador.</summary>
		LI_SpanishEcuador = 0x300a,

		/// <summary>
		///Spanish - Chile.</summary>
		LI_SpanishChile = 0x340a,

		/// <summary>
		///Spanish - Uruguay.</summary>
		LI_SpanishUruguay = 0x380a,

		/// <summary>
		///Spanish - Paraguay.</summary>
		LI_SpanishParaguay = 0x3c0a,

		/// <summary>
		///Spanish - Bolivia.</summary>
		LI_SpanishBolivia = 0x400a,

		/// <summary>
		///Spanish - El Salvador.</summary>
		LI_SpanishElSalvador = 0x440a,

		/// <summary>
		///Spanish - Honduras.</summary>
		LI_SpanishHonduras = 0x480a,

		/// <summary>
		///Spanish - Nicaragua.</summary>
		LI_SpanishNicaragua = 0x4c0a,

		/// <summary>
		///Spanish - Puerto Rico.</summary>
		LI_SpanishPuertoRico = 0x500a,

		/// <summary>
		///Finnish</summary>
		LI_Finnish = 0x040b,

		/// <summary>
		///French.</summary>
		LI_FrenchStandard = 0x040c,

		/// <summary>
		///French - Belgian.</summary>
		LI_FrenchBelgian = 0x080c,

		/// <summary>
		///French - Canadian.</summary>
		LI_FrenchCanadian = 0x0c0c,

		/// <summary>
		///French - Swiss.</summary>
		LI_FrenchSwiss = 0x100c,

		/// <summary>
		///French - Luxembourg.</summary>
		LI_FrenchLuxembourg = 0x140c,

		/// <summary>
		///Hungarian.</summary>
		LI_Hungarian = 0x040e,

		/// <summary>
		///Icelandic.</summary>
		LI_Icelandic = 0x040f,

		/// <summary>
		///Italian.</summary>
		LI_ItalianStandard = 0x0410,

		/// <summary>
		///Italian - Swiss.</summary>
		LI_ItalianSwiss = 0x0810,

		/// <summary>
		///Dutch.</summary>
		LI_DutchStandard = 0x0413,

		/// <summary>
		///Dutch - Belgian.</summary>
		LI_DutchBelgian = 0x0813,

		/// <summary>
		///Norwegian - Bokmal.</summary>
		LI_NorwegianBokmal = 0x0414,

		/// <summary>
		///Norwegian - Nynorsk.</summary>
		LI_NorwegianNynorsk = 0x0814,

		/// <summary>
		///Polish.</summary>
		LI_Polish = 0x0415,

		/// <summary>
		///Portuguese - Brazilian.</summary>
		LI_PortugueseBrazilian = 0x0416,

		/// <summary>
		///Portuguese.</summary>
		LI_PortugueseStandard = 0x0816,

		/// <summary>
		///Romanian.</summary>
		LI_Romanian = 0x0418,

		/// <summary>
		///Russian.</summary>
		LI_Russian = 0x0419,

		/// <summary>
		///Croatian.</summary>
		LI_Croatian = 0x041a,

		/// <summary>
		///Serbian - Latin.</summary>
		LI_SerbianLatin = 0x081a,

		/// <summary>
		///Serbian - Cyrillic.</summary>
		LI_SerbianCyrillic = 0x0c1a,

		/// <summary>
		///Slovak.</summary>
		LI_Slovak = 0x041b,

		/// <summary>
		///Swedish.</summary>
		LI_Swedish = 0x041d,

		/// <summary>
		///Swedish - Finland.</summary>
		LI_SwedishFinland = 0x081d,

		/// <summary>
		///Turkish.</summary>
		LI_Turkish = 0x041f,

		/// <summary>
		///Slovenian.</summary>
		LI_Slovenian = 0x0424,

		/// <summary>
		///Afrikaans.</summary>
		LI_Afrikaans = 0x0436,

		/// <summary>
		///Albanian.</summary>
		LI_Albanian = 0x041c,

		/// <summary>
		///Basque.</summary>
		LI_Basque = 0x042d,

		/// <summary>
		///Belarusian.</summary>
		LI_Belarusian = 0x0423,

		/// <summary>
		///Catalan.</summary>
		LI_Catalan = 0x0403,

		/// <summary>
		///Estonian.</summary>
		LI_Estonian = 0x0425,

		/// <summary>
		///Faeroese.</summary>
		LI_Faeroese = 0x0438,

		/// <summary>
		///Indonesian.</summary>
		LI_Indonesian = 0x0421,

		/// <summary>
		///Latvian.</summary>
		LI_Latvian = 0x0426,

		/// <summary>
		///Lithuanian.</summary>
		LI_Lithuanian = 0x0427,

		/// <summary>
		///Ukrainian.</summary>
		LI_Ukrainian = 0x0422,

		/// <summary>
		///Japanese.</summary>
		LI_Japanese = 0x0411,

		/// <summary>
		///Korean.</summary>
		LI_Korean = 0x0412,

		/// <summary>
		///Korean Johab.</summary>
		LI_KoreanJohab = 0x0812,

		/// <summary>
		///Chinese - PRC.</summary>
		LI_ChinesePRC = 0x0804,

		/// <summary>
		///Chinese - Singapore.</summary>
		LI_ChineseSingapore = 0x1004,

		/// <summary>
		///Thai.</summary>
		LI_Thai = 0x041e,

		/// <summary>
		///Chinese - Taiwan.</summary>
		LI_ChineseTaiwan = 0x0404,

		/// <summary>
		///Chinese - Hong Kong.</summary>
		LI_ChineseHongKong = 0x0c04,

		/// <summary>
		///Vietnamese.</summary>
		LI_Vietnamese = 0x042a,

		/// <summary>
		///Hebrew.</summary>
		LI_Hebrew = 0x040d,

		/// <summary>
		///Macedonian.</summary>
		LI_Macedonian = 0x042f,

		/// <summary>
		///Swahili.</summary>
		LI_Swahili = 0x0441,

		/// <summary>
		///Tatar (tatarcha).</summary>
		LI_Tatar = 0x0444,

		/// <summary>
		///Irish.</summary>
		LI_Irish = 0x0610,

		/// <summary>
		///Tagalog.</summary>
		LI_Tagalog = 0x0611,

		/// <summary>
		///User.</summary>
		LI_User = 0x0612,

		/// <summary>
		///Malay - Malaysian.</summary>
		LI_MalayMalaysian = 0x043e,

		/// <summary>
		///Malay - Brunei Darussalam.</summary>
		LI_MalayBruneiDarussalam = 0x083e,

		/// <summary>
		///Maori.</summary>
		LI_Maori = 0x0428,

		/// <summary>
		///Romanian - Moldavia.</summary>
		LI_RomanianMoldavia = 0x0818,

		/// <summary>
		///Raeto-Romanic.</summary>
		LI_RhaetoRomanic = 0x0417,

		/// <summary>
		///Breton.</summary>
		LI_Breton = 0x0600,

		/// <summary>
		///Esperanto.</summary>
		LI_Esperanto = 0x0601,

		/// <summary>
		///Fijian.</summary>
		LI_Fijian = 0x0602,

		/// <summary>
		///Hawaiian.</summary>
		LI_Hawaiian = 0x0603,

		/// <summary>
		///Latin.</summary>
		LI_Latin = 0x0604,

		/// <summary>
		///Provencial; Occitan.</summary>
		LI_Provencal = 0x0605,

		/// <summary>
		///Samoan.</summary>
		LI_Samoan = 0x0606,

		/// <summary>
		///Welsh.</summary>
		LI_Welsh = 0x0607,

		/// <summary>
		///Chechen.</summary>
		LI_Chechen = 0x0608,

		/// <summary>
		///Tatar - Crimea; Crimean Tatar.</summary>
		LI_CrimeanTatar = 0x060a,

		/// <summary>
		///Mongol.</summary>
		LI_Mongol = 0x0450,

		/// <summary>
		///Ossetic.</summary>
		LI_Ossetic = 0x060b,

		/// <summary>
		///Kabardian.</summary>
		LI_Kabardian = 0x060c,

		/// <summary>
		///Yiddish.</summary>
		LI_Yiddish = 0x043d,

		/// <summary>
		///Armenian - Eastern.</summary>
		LI_ArmenianEastern = 0x042b,

		/// <summary>
		///Armenian - Western.</summary>
		LI_ArmenianWestern = 0x802b,

		/// <summary>
		///Armenian - Grabar.</summary>
		LI_ArmenianGrabar = 0x842b,

		/// <summary>
		///German - New Spelling.</summary>
		LI_GermanNewSpelling = 0x8007,

		/// <summary>
		///Russian - Old Spelling.</summary>
		LI_RussianOldSpelling = 0x8019,

		/// <summary>
		///Azeri - Cyrillic.</summary>
		LI_AzeriCyrillic = 0x082c,

		/// <summary>
		///Azeri - Latin.</summary>
		LI_AzeriLatin = 0x042c,

		/// <summary>
		///Chinese - Macau.</summary>
		LI_ChineseMacau = 0x1404,

		/// <summary>
		///English - Philippines.</summary>
		LI_EnglishPhilippines = 0x3409,

		/// <summary>
		///English - Zimbabwe.</summary>
		LI_EnglishZimbabwe = 0x3009,

		/// <summary>
		///French - Monaco.</summary>
		LI_FrenchMonaco = 0x180c,

		/// <summary>
		///Gaelic - Scottish.</summary>
		LI_GaelicScottish = 0x043c,

		/// <summary>
		///Kazakh.</summary>
		LI_Kazakh = 0x043f,

		/// <summary>
		///Lappish.</summary>
		LI_Lappish = 0x043b,

		/// <summary>
		///Lithuanian - Classic.</summary>
		LI_LithuanianClassic = 0x0827,

		/// <summary>
		///Maltese.</summary>
		LI_Maltese = 0x043a,

		/// <summary>
		///Russian - Moldavia.</summary>
		LI_RussianMoldavia = 0x0819,

		/// <summary>
		///Sorbian.</summary>
		LI_Sorbian = 0x042e,

		/// <summary>
		///Tswana.</summary>
		LI_Tswana = 0x0432,

		/// <summary>
		///Uzbek - Cyrillic.</summary>
		LI_UzbekCyrillic = 0x0843,

		/// <summary>
		///Uzbek - Latin.</summary>
		LI_UzbekLatin = 0x0443,

		/// <summary>
		///Xhosa.</summary>
		LI_Xhosa = 0x0434,

		/// <summary>
		///Zulu.</summary>
		LI_Zulu = 0x0435,

		/// <summary>
		///Abkhaz.</summary>
		LI_Abkhaz = 0x0614,

		/// <summary>
		///Adyghe.</summary>
		LI_Adyghe = 0x0615,

		/// <summary>
		///Avar.</summary>
		LI_Awar = 0x0616,

		/// <summary>
		///Aghul.</summary>
		LI_Agul = 0x0617,

		/// <summary>
		///Altaic.</summary>
		LI_Altaic = 0x0609,

		/// <summary>
		///Aymara.</summary>
		LI_Aymara = 0x0618,

		/// <summary>
		///Bashkir.</summary>
		LI_Bashkir = 0x0619,

		/// <summary>
		///Bemba.</summary>
		LI_Bemba = 0x061a,

		/// <summary>
		///Blackfoot.</summary>
		LI_Blackfoot = 0x061b,

		/// <summary>
		///Bugotu.</summary>
		LI_Bugotu = 0x061c,

		/// <summary>
		///Buryat.</summary>
		LI_Buryat = 0x061d,

		/// <summary>
		///Chamorro.</summary>
		LI_Chamorro = 0x061e,

		/// <summary>
		///Chukcha.</summary>
		LI_Chukcha = 0x061f,

		/// <summary>
		///Chuvash.</summary>
		LI_Chuvash = 0x0620,

		/// <summary>
		///Corsican.</summary>
		LI_Corsican = 0x0621,

		/// <summary>
		///Crow.</summary>
		LI_Crow = 0x0622,

		/// <summary>
		///Dargwa.</summary>
		LI_Dargwa = 0x0623,

		/// <summary>
		///Dungan.</summary>
		LI_Dungan = 0x0624,

		/// <summary>
		///Eskimo - Cyrillic.</summary>
		LI_EskimoCyrillic = 0x0625,

		/// <summary>
		///Even.</summary>
		LI_Even = 0x0626,

		/// <summary>
		///Evenki.</summary>
		LI_Evenki = 0x0627,

		/// <summary>
		///Frisian.</summary>
		LI_Frisian = 0x0628,

		/// <summary>
		///Friulian.</summary>
		LI_Friulian = 0x0629,

		/// <summary>
		///Gagauz.</summary>
		LI_Gagauz = 0x062a,

		/// <summary>
		///Galician.</summary>
		LI_Galician = 0x062b,

		/// <summary>
		///Ganda.</summary>
		LI_Ganda = 0x062c,

		/// <summary>
		///Eskimo - Latin.</summary>
		LI_EskimoLatin = 0x062d,

		/// <summary>
		///Guarani.</summary>
		LI_Guarani = 0x062e,

		/// <summary>
		///Hani.</summary>
		LI_Hani = 0x062f,

		/// <summary>
		///Ido.</summary>
		LI_Ido = 0x0630,

		/// <summary>
		///Ingush.</summary>
		LI_Ingush = 0x0631,

		/// <summary>
		///Interlingua.</summary>
		LI_Interlingua = 0x0632,

		/// <summary>
		///Kalmyk.</summary>
		LI_Kalmyk = 0x0633,

		/// <summary>
		///Karakalpak.</summary>
		LI_Karakalpak = 0x0634,

		/// <summary>
		///Karachay-Balkar.</summary>
		LI_KarachayBalkar = 0x0635,

		/// <summary>
		///Kasub.</summary>
		LI_Kasub = 0x0636,

		/// <summary>
		///Kawa.</summary>
		LI_Kawa = 0x0637,

		/// <summary>
		///Khakas.</summary>
		LI_Khakas = 0x0638,

		/// <summary>
		///Khanty.</summary>
		LI_Khanty = 0x0639,

		/// <summary>
		///Kikuyu.</summary>
		LI_Kikuyu = 0x063a,

		/// <summary>
		///Kirgiz.</summary>
		LI_Kirgiz = 0x063b,

		/// <summary>
		///Kongo.</summary>
		LI_Kongo = 0x063e,

		/// <summary>
		///Koryak.</summary>
		LI_Koryak = 0x063f,

		/// <summary>
		///Kpelle.</summary>
		LI_Kpelle = 0x0640,

		/// <summary>
		///Kumyk.</summary>
		LI_Kumyk = 0x0641,

		/// <summary>
		///Kurdish.</summary>
		LI_Kurdish = 0x0642,

		/// <summary>
		///Lak.</summary>
		LI_Lak = 0x0644,

		/// <summary>
		///Lezgin.</summary>
		LI_Lezgin = 0x0645,

		/// <summary>
		///Luba.</summary>
		LI_Luba = 0x0646,

		/// <summary>
		///Malagasy.</summary>
		LI_Malagasy = 0x0647,

		/// <summary>
		///Malinke.</summary>
		LI_Malinke = 0x0648,

		/// <summary>
		///Mansi.</summary>
		LI_Mansi = 0x0649,

		/// <summary>
		///Mari.</summary>
		LI_Mari = 0x064a,

		/// <summary>
		///Maya.</summary>
		LI_Maya = 0x064b,

		/// <summary>
		///Miao.</summary>
		LI_Miao = 0x064c,

		/// <summary>
		///Minankabaw.</summary>
		LI_Minankabaw = 0x064d,

		/// <summary>
		///Mohawk.</summary>
		LI_Mohawk = 0x064e,

		/// <summary>
		///Mordvin.</summary>
		LI_Mordvin = 0x064f,

		/// <summary>
		///Nahuatl.</summary>
		LI_Nahuatl = 0x0650,

		/// <summary>
		///Nenets.</summary>
		LI_Nenets = 0x0652,

		/// <summary>
		///Nivkh.</summary>
		LI_Nivkh = 0x0653,

		/// <summary>
		///Nogay.</summary>
		LI_Nogay = 0x0654,

		/// <summary>
		///Nyanja.</summary>
		LI_Nyanja = 0x0655,

		/// <summary>
		///Occidental.</summary>
		LI_Occidental = 0x0656,

		/// <summary>
		///Ojibway.</summary>
		LI_Ojibway = 0x0657,

		/// <summary>
		///Papiamento.</summary>
		LI_Papiamento = 0x0658,

		/// <summary>
		///Pidgin English.</summary>
		LI_PidginEnglish = 0x0659,

		/// <summary>
		///Quechua.</summary>
		LI_Quechua = 0x065a,

		/// <summary>
		///Romany.</summary>
		LI_Romany = 0x065b,

		/// <summary>
		///Ruanda.</summary>
		LI_Ruanda = 0x065c,

		/// <summary>
		///Rundi.</summary>
		LI_Rundi = 0x065d,

		/// <summary>
		///Selkup.</summary>
		LI_Selkup = 0x065e,

		/// <summary>
		///Shona.</summary>
		LI_Shona = 0x065f,

		/// <summary>
		///Sioux.</summary>
		LI_Sioux = 0x0660,

		/// <summary>
		///Somali.</summary>
		LI_Somali = 0x0661,

		/// <summary>
		///Sotho.</summary>
		LI_Sotho = 0x0662,

		/// <summary>
		///Sunda.</summary>
		LI_Sunda = 0x0663,

		/// <summary>
		///Swazi.</summary>
		LI_Swazi = 0x0664,

		/// <summary>
		///Tabassaran.</summary>
		LI_Tabassaran = 0x0665,

		/// <summary>
		///Tajik.</summary>
		LI_Tajik = 0x0666,

		/// <summary>
		///Tahitian.</summary>
		LI_Tahitian = 0x0667,

		/// <summary>
		///Tinpo.</summary>
		LI_Tinpo = 0x0668,

		/// <summary>
		///Tongan.</summary>
		LI_Tongan = 0x0669,

		/// <summary>
		///Tun.</summary>
		LI_Tun = 0x066a,

		/// <summary>
		///Turkmen.</summary>
		LI_Turkmen = 0x066b,

		/// <summary>
		///Tuvin.</summary>
		LI_Tuvin = 0x066c,

		/// <summary>
		///Udmurt.</summary>
		LI_Udmurt = 0x066d,

		/// <summary>
		///Uighur - Cyrillic.</summary>
		LI_UighurCyrillic = 0x066e,

		/// <summary>
		///Visayan.</summary>
		LI_Visayan = 0x0670,

		/// <summary>
		///Wolof.</summary>
		LI_Wolof = 0x0671,

		/// <summary>
		///Yakut.</summary>
		LI_Yakut = 0x0672,

		/// <summary>
		///Zapotec.</summary>
		LI_Zapotec = 0x0673,

		/// <summary>
		///Hausa.</summary>
		LI_Hausa = 0x0674,

		/// <summary>
		///Old English.</summary>
		LI_OldEnglish = 0x8009,

		/// <summary>
		///Old German.</summary>
		LI_OldGerman = 0x8407,

		/// <summary>
		///Old French.</summary>
		LI_OldFrench = 0x800c,

		/// <summary>
		///Old Italian.</summary>
		LI_OldItalian = 0x8010,

		/// <summary>
		///Old Spanish.</summary>
		LI_OldSpanish = 0x800a,

		/// <summary>
		///English - Law.</summary>
		LI_EnglishLaw = 0x8c09,

		/// <summary>
		///German - Law.</summary>
		LI_GermanLaw = 0x8807,

		/// <summary>
		///German - Law (New Spelling).</summary>
		LI_GermanNewSpellingLaw = 0x8c07,

		/// <summary>
		///English - Medical.</summary>
		LI_EnglishMedical = 0x8409,

		/// <summary>
		///German - Medical.</summary>
		LI_GermanMedical = 0x9007,

		/// <summary>
		///German - Medical (New Spelling).</summary>
		LI_GermanNewSpellingMedical = 0x9407,

		/// <summary>
		///Uighur - Latin.</summary>
		LI_UighurLatin = 0x066f,

		/// <summary>
		///Latvian - Gothic.</summary>
		LI_LatvianGothic = 0x0677
	}

	public enum _LicenseCounterUnitMeasureEnum
	{
		/// <summary>
		/// These are the two units a license counter can count.
		/// </summary>
		LCM_Pages = 0,
		LCM_Characters = 1
	}

	public enum _LicenseLimitationPeriodEnum
	{
		/// <summary>
		/// LLP_Infinite is 5 and comes after the timed periods, which run from shortest to longest.
		/// </summary>
		LLP_Hour = 0,
		LLP_Day = 1,
		LLP_Week = 2,
		LLP_Month = 3,
		LLP_Year = 4,
		LLP_Infinite = 5
	}

	public enum _MemoryImageFormatEnum
	{
		/// <summary>
		/// Numeric values are passed straight across COM, so each constant must keep its exact
		/// number even where the order looks arbitrary.
		/// </summary>
		MIF_BlackAndWhite = 0,
		MIF_Gray = 1,
		MIF_Color = 2
	}

	public enum _MessagesLanguageEnum
	{
		/// <summary>
		/// Only the listed numbers are valid message languages; the gaps must not be filled by
		/// guessing.
		/// </summary>
		ML_English = 0,
		ML_Russian = 1,
		ML_German = 2,
		ML_French = 3,
		ML_Ukrainian = 4,
		ML_Spanish = 5,
		ML_Italian = 6,
		ML_DutchStandard = 7,
		/// <summary>
		/// The values skip 8, 10 to 12, 21 and 22; the engine reads raw numbers, so new members
		/// must not reuse or shift the existing ones.
		/// </summary>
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

	public enum _MonospaceDetectionModeEnum
	{
		/// <summary>
		/// Auto is 0, so a default-initialized field selects automatic detection.
		/// </summary>
		MDM_Auto = 0,
		MDM_NotMonospace = 1,
		MDM_Monospace = 2
	}

	public enum _MultiProcessingModeEnum
	{
		/// <summary>
		/// MPM_Auto is 1 and sits between the two explicit modes; 0 selects sequential processing.
		/// </summary>
		MPM_Sequential = 0,
		MPM_Auto = 1,
		MPM_Parallel = 2
	}

	public enum _PDFExportModeEnum
	{
		/// <summary>
		/// The four PDF layouts run from text only to image only, and the two middle values differ
		/// in whether text or image is placed on top.
		/// </summary>
		PEM_TextOnly = 0,
		PEM_TextOnImage = 1,
		PEM_ImageOnText = 2,
		PEM_ImageOnly = 3
	}

	public enum _PDFKeyLengthEnum
	{
		/// <summary>
		/// Each value is the key length in bytes, not bits: for example 5 bytes is 40 bits and 16
		/// bytes is 128 bits.
		/// </summary>
		PDFKL_40Bit = 5,
		PDFKL_48Bit = 6,
		PDFKL_56Bit = 7,
		PDFKL_64Bit = 8,
		PDFKL_72Bit = 9,
		PDFKL_80Bit = 10,
		PDFKL_88Bit = 11,
		PDFKL_96Bit = 12,
		PDFKL_104Bit = 13,
		PDFKL_112Bit = 14,
		PDFKL_120Bit = 15,
		PDFKL_128Bit = 16
	}

	public enum _PDFMRCCompressionLevelEnum
	{
		/// <summary>
		/// PMRC_Custom is 3 and follows the three preset compression levels.
		/// </summary>
		PMRC_LowCompression = 0,
		PMRC_AvgCompression = 1,
		PMRC_MaxCompression = 2,
		PMRC_Custom = 3
	}

	public enum _PDFVersionEnum
	{
		/// <summary>
		/// Numbering starts at 1 and skips 2; PVN_Version13 is 3 and PVN_Version16 is 6, so the
		/// value is the PDF minor version number.
		/// </summary>
		PVN_Auto = 1,
		PVN_Version13 = 3,
		PVN_Version14 = 4,
		PVN_Version15 = 5,
		PVN_Version16 = 6
	}

	public enum _PageProcessingStageEnum
	{
		/// <summary>
		/// The stages are numbered in processing order from open to export, with user update placed
		/// last at 5.
		/// </summary>
		PPS_Open = 0,
		PPS_Analysis = 1,
		PPS_Recognition = 2,
		PPS_Synthesis = 3,
		PPS_Export = 4,
		PPS_UserUpdate = 5
	}

	public enum _PageSplitDirectionEnum
	{
		/// <summary>
		/// PSD_NoneSplit is 2, not 0, so a zero-initialized field selects the horizontal split, not
		/// "no split".
		/// </summary>
		PSD_HorizontalSplit = 0,
		PSD_VerticalSplit = 1,
		PSD_NoneSplit = 2
	}

	public enum _ParagraphAlignmentEnum
	{
		/// <summary>
		/// The tab alignment enum below uses Right 1 and Center 2, the opposite of this enum, so
		/// values must not be copied between them.
		/// </summary>
		PA_Left = 0,
		PA_Center = 1,
		PA_Right = 2,
		PA_Justify = 3
	}

	public enum _ParagraphExtractionModeEnum
	{
		/// <summary>
		/// Normal extraction is 0; the two single-line modes differ in whether space formatting is
		/// kept or only word separation.
		/// </summary>
		PEM_NormalExtraction = 0,
		PEM_RoughExtraction = 1,
		PEM_SingleLineParagraphsWithSpaceFormatting = 2,
		PEM_SingleLineParagraphsWithWordSeparationOnly = 3
	}

	public enum _ParagraphRoleEnum
	{
		/// <summary>
		/// Table roles are placed next to their general counterparts, and PR_Garbage 10 and
		/// PR_Other 11 come last.
		/// </summary>
		PR_Text = 0,
		PR_TableText = 1,
		PR_Heading = 2,
		PR_TableHeading = 3,
		PR_PictureCaption = 4,
		PR_TableCaption = 5,
		PR_TableOfContents = 6,
		PR_Footnote = 7,
		PR_Endnote = 8,
		PR_RunningTitle = 9,
		PR_Garbage = 10,
		PR_Other = 11
	}

	public enum _ParagraphTabAlignmentEnum
	{
		/// <summary>
		/// Center is 2 here but 1 in ParagraphAlignmentEnum, so the two enums must not be converted
		/// by number.
		/// </summary>
		PTA_Left = 0,
		PTA_Right = 1,
		PTA_Center = 2
	}

	public enum _RTFPageOrientationEnum
	{
		/// <summary>
		/// POM_Auto is 2, so a zero-initialized field selects portrait, not automatic orientation.
		/// </summary>
		POM_Portrait = 0,
		POM_Landscape = 1,
		POM_Auto = 2
	}

	public enum _RTFPageSynthesisModeEnum
	{
		/// <summary>
		/// PSM_Unknown is 0, so a zero-initialized value stands for the unknown mode, not plain
		/// text.
		/// </summary>
		PSM_Unknown = 0,
		PSM_RTFPlainText = 1,
		PSM_RTFFormatParagraphs = 2,
		PSM_RTFColumns = 3
	}

	public enum _RotationTypeEnum
	{
		/// <summary>
		/// The values go no rotation, clockwise, counterclockwise, upside down, which differs from
		/// the TextOrientation order below, so the two enums must not be cast into each other.
		/// </summary>
		RT_NoRotation = 0,
		RT_Clockwise = 1,
		RT_Counterclockwise = 2,
		RT_Upsidedown = 3
	}

	public enum _RunningTitleModeEnum
	{
		/// <summary>
		/// Zero selects writing running titles as native elements; RTM_DontWrite is 2.
		/// </summary>
		RTM_WriteAsNative = 0,
		RTM_WriteAsText = 1,
		RTM_DontWrite = 2
	}

	public enum _RunningTitlePageNumberFormatEnum
	{
		/// <summary>
		/// The names give the numbering style: 1 is Arabic numbers, i is lower-case Roman numerals,
		/// and Capital_I is upper-case Roman numerals.
		/// </summary>
		RTPNF_1 = 0,
		RTPNF_i = 1,
		RTPNF_Capital_I = 2
	}

	public enum _RunningTitleTemplateLocationEnum
	{
		RTTL_Top = 0,
		RTTL_Bottom = 1
	}

	public enum _ScanBrightnessControlEnum
	{
		/// <summary>
		/// SBC_Fine is 0, so brightness control falls back to that mode when the field is zero.
		/// </summary>
		SBC_Fine = 0,
		SBC_Scanner = 1,
		SBC_Manual = 2
	}

	public enum _ScanOptionsInterfaceTypeEnum
	{
		/// <summary>
		/// SOIT_None is 0, so a zero-initialized value means no scan options interface.
		/// </summary>
		SOIT_None = 0,
		SOIT_Twain = 1,
		SOIT_Fine = 2
	}

	public enum _ScanPageRotationAngleEnum
	{
		/// <summary>
		/// Each value is a count of 90-degree steps: 1 is 90 degrees and 3 is 270 degrees.
		/// </summary>
		SPRA_Rotation0 = 0,
		SPRA_Rotation90 = 1,
		SPRA_Rotation180 = 2,
		SPRA_Rotation270 = 3
	}

	public enum _ScanPaperSizeEnum
	{
		SPS_None = 0,
		SPS_Tabloid = 1,
		SPS_Fanfold = 2,
		SPS_Legal = 3,
		SPS_Folio = 4,
		SPS_Letter = 5,
		SPS_Slide = 6,
		SPS_Executive = 7,
		SPS_Statement = 8,
		SPS_GermanLegalFanfold = 9,
		SPS_GermanFanfold = 10,
		SPS_A0 = 11,
		SPS_A1 = 12,
		SPS_A2 = 13,
		SPS_A3 = 14,
		SPS_A4 = 15,
		SPS_A5 = 16,
		SPS_B1_ISO = 17,
		SPS_B2_ISO = 18,
		SPS_B3_ISO = 19,
		SPS_B4_ISO = 20,
		SPS_B5_ISO = 21,
		SPS_B6_ISO = 22,
		SPS_B4_JIS = 23,
		SPS_B5_JIS = 24,
		SPS_B6_JIS = 25,
		SPS_C3 = 26,
		SPS_C4 = 27,
		SPS_C5 = 28,
		SPS_C6 = 29,
		SPS_RA2 = 30,
		SPS_RA3 = 31,
		SPS_RA4 = 32,
		SPS_QUARTO = 33,
		SPS_DL = 34,
		SPS_Envelope14 = 35,
		SPS_Envelope12 = 36,
		SPS_Envelope11 = 37,
		SPS_Envelope10 = 38,
		SPS_Envelope9 = 39,
		SPS_EnvelopeCheck = 40,
		SPS_EnvelopeMonarch = 41,
		/// <summary>
		/// SPS_Custom jumps to 65535, the largest 16-bit unsigned value, and stands apart from the
		/// sequential sizes 0 to 41; new sizes must not take that number.
		/// </summary>
		SPS_Custom = 65535
	}

	public enum _ScanPictureModeEnum
	{
		/// <summary>
		/// The values follow the same black-and-white, gray, color order as MemoryImageFormatEnum.
		/// </summary>
		SPM_BlackAndWhite = 0,
		SPM_Grayscale = 1,
		SPM_Color = 2
	}

	public enum _TableSeparatorTypeEnum
	{
		/// <summary>
		/// TST_Absent is 0, set apart from TST_Unknown at 1.
		/// </summary>
		TST_Absent = 0,
		TST_Unknown = 1,
		TST_White = 2,
		TST_Black = 3
	}

	public enum _TextCategoryEnum
	{
		TC_Unknown = 0,
		TC_NaturalText = 1,
		TC_TableCells = 2,
		TC_FormFields = 3,
		TC_Listing = 4
	}

	public enum _TextEncodingTypeEnum
	{
		/// <summary>
		/// TET_Simple is 0; the UTF values follow at 1 and 2.
		/// </summary>
		TET_Simple = 0,
		TET_UTF8 = 1,
		TET_UTF16 = 2
	}

	public enum _TextLanguageLetterSetEnum
	{
		TLLS_InterwordPunctuators = 0,
		TLLS_ProhibitedLetters = 1,
		TLLS_Prefixes = 2,
		TLLS_Suffixes = 3
	}

	public enum _TextOrientationEnum
	{
		/// <summary>
		/// The numbering is normal, clockwise, upside down, counterclockwise, which is not the
		/// order of RotationTypeEnum.
		/// </summary>
		TO_Normal = 0,
		TO_RotatedClockwise = 1,
		TO_RotatedUpsidedown = 2,
		TO_RotatedCounterclockwise = 3
	}

	public enum _TextStreamRoleEnum
	{
		/// <summary>
		/// Undefined is 0; the garbage and running-title stream roles use different numbers from
		/// the matching paragraph roles.
		/// </summary>
		TSR_Undefined = 0,
		TSR_Garbage = 1,
		TSR_MainText = 2,
		TSR_FootNote = 3,
		TSR_EndNote = 4,
		TSR_Incut = 5,
		TSR_RunningTitle = 6
	}

	public enum _TextTypeEnum
	{
		TT_Normal = 0,
		TT_Typewriter = 1,
		TT_Matrix = 2,
		TT_Index = 3,
		TT_Handprinted = 4,
		TT_OCR_A = 5,
		TT_OCR_B = 6,
		TT_MICR_E13B = 7,
		TT_MICR_CMC7 = 8,
		TT_Gothic = 9,
		/// <summary>
		/// TT_ToBeDetected is the highest value, 10; it is not a text type of its own.
		/// </summary>
		TT_ToBeDetected = 10
	}

	public enum _WordModelTypeEnum
	{
		WMT_MonolingualWord = 0,
		WMT_RegExpWord = 1,
		WMT_BilingualComposite = 2,
		WMT_Acronym = 3,
		WMT_Number = 4,
		WMT_NumberWithQualifier = 5,
		WMT_WordNumberComposite = 6,
		WMT_BilingualWordNumberComposite = 7,
		WMT_RomanNumber = 8,
		/// <summary>
		/// The member name is spelled "Monilingual"; renaming it would break any code that refers
		/// to it by name, though the number 9 would stay the same.
		/// </summary>
		WMT_MonilingualWordWithExtras = 9,
		WMT_MixedFormDictionaryWord = 10,
		WMT_PhoneNumber = 11,
		WMT_Punctuation = 12,
		WMT_FileName = 13,
		WMT_UrlOrEmail = 14,
		/// <summary>
		/// WMT_NoSuitableModel is the last value, 15.
		/// </summary>
		WMT_NoSuitableModel = 15
	}

	public enum _WritingStyleEnum
	{
		/// <summary>
		/// WS_Default is 0; the other styles are not in alphabetical order, so look members up by
		/// name, not by position.
		/// </summary>
		WS_Default = 0,
		WS_American = 1,
		WS_German = 2,
		WS_Russian = 3,
		WS_Polish = 4,
		WS_Thai = 5,
		WS_Japanese = 6,
		WS_Arabic = 7,
		WS_Baltic = 8,
		WS_British = 9,
		WS_Bulgarian = 10,
		WS_Canadian = 11,
		WS_Czech = 12,
		WS_Croatian = 13,
		WS_French = 14,
		WS_Greek = 15,
		WS_Hungarian = 16,
		WS_Italian = 17,
		WS_Romanian = 18,
		WS_Slovak = 19,
		WS_Spanish = 20,
		WS_Turkish = 21,
		WS_Ukrainian = 22,
		WS_Common = 23,
		WS_Chinese = 24,
		WS_Azerbaijan = 25,
		WS_Kazakh = 26,
		WS_Kirgiz = 27,
		WS_Latvian = 28
	}

	public enum _XLFileFormatEnum
	{
		/// <summary>
		/// XLFF_BIFF8 is 0, so it is the value a zero-initialized field holds.
		/// </summary>
		XLFF_BIFF8 = 0,
		XLFF_BIFF5 = 1,
		XLFF_DoubleStream = 2
	}

	public enum _XLSXPaperSizeEnum
	{
		/// <summary>
		/// XLPS_NotSpecified is 0 and XLPS_Autodetect is 1; real paper sizes start at 2.
		/// </summary>
		XLPS_NotSpecified = 0,
		XLPS_Autodetect = 1,
		XLPS_Letter = 2,
		XLPS_Legal = 3,
		XLPS_Statement = 4,
		XLPS_Executive = 5,
		XLPS_A4 = 6,
		XLPS_A5 = 7,
		XLPS_B4 = 8,
		XLPS_B5 = 9,
		XLPS_Folio = 10,
		XLPS_11x17 = 11,
		XLPS_Envelope10 = 12,
		XLPS_EnvelopeDL = 13,
		XLPS_EnvelopeC5 = 14,
		XLPS_EnvelopeB5 = 15,
		XLPS_EnvelopeMonarch = 16,
		XLPS_JapanesePostcard = 17
	}

	/// <summary>
	/// COM coclass wrapper: ComImport makes the runtime create the engine object from this Guid, so
	/// the Guid must match the engine's registered class exactly or creation fails.
	/// </summary>
	[ComImport]
	[Guid("90002003-0000-1056-976E-008048D53AE3")]
	[ClassInterface(ClassInterfaceType.None)]
	public class blockClass : IBlock, block
	{
		/// <summary>
		/// InternalCall with extern and no body means the runtime routes every call through the COM
		/// interface; none of these members can be given a managed body.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void Move([In] int deltaX, [In] int deltaY);
		public virtual extern BlockTypeEnum Type { get; }
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IBarcodeBlock GetAsBarcodeBlock();
	}

	/// <summary>
	/// ClassInterface None means no automatic class interface is generated; callers reach the image
	/// only through IImage and image.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("90002025-0000-1056-976E-008048D53AE3")]
	public class imageClass : IImage, image
	{
		/// <summary>
		/// DispId 21 identifies this method to late-bound callers, so it must stay aligned with the
		/// engine's type library and must not be renumbered.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern void WriteToFile(
			[In] [MarshalAs(UnmanagedType.BStr)] string FileName,
			[In] [ComAliasName("FREngine.ImageFileFormatEnum")] ImageFileFormatEnum Format,
			[In] [Optional] [DefaultParameterValue(null)] [MarshalAs(UnmanagedType.Interface)] ImageModification Modification,
			[In] [Optional] [MarshalAs(UnmanagedType.IUnknown)] [IUnknownConstant] object extendedParams);

		/// <summary>
		/// Returns an int handle as given by the engine; Mode is passed through unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern int GetPicture([In] [MarshalAs(UnmanagedType.Interface)] ImageModification Modification, [In] int Mode);

		/// <summary>
		/// Takes the same arguments as GetPicture, so it can be called first to size a buffer for
		/// the same modification and mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern int EstimateBitmapSize([In] [MarshalAs(UnmanagedType.Interface)] ImageModification Modification, [In] int Mode);
	}
}
