/*
 * Integer constants named by language and region, listed in alphabetical order of member name.
 * Because they are const, each value is copied into a calling assembly when it compiles, so
 * editing one here reaches another assembly only after that assembly is rebuilt. Entries for one
 * language share the same remainder after dividing by 1024 and differ only in the multiple of 1024
 * added to it.
 */
namespace Pelvilia.Common.Data
{
	/// <summary>
	/// Holds only const members, used through the type name, e.g. CultureInfoId_Zone.French_France;
	/// no instance is needed.
	/// </summary>
	public class CultureInfoId_Zone
	{
		public const int Afrikaans_SouthAfrica = 1078;
		public const int Albanian_Albania = 1052;
		/// <summary>
		/// Every Arabic entry leaves remainder 1 after dividing by 1024: Arabic_SaudiArabia 1025 =
		/// 1024 + 1, Arabic_Iraq 2049 = 2 × 1024 + 1, up to Arabic_Qatar 16385 = 16 × 1024 + 1.
		/// </summary>
		public const int Arabic_Algeria = 5121;
		public const int Arabic_Bahrain = 15361;
		public const int Arabic_Egypt = 3073;
		public const int Arabic_Iraq = 2049;
		public const int Arabic_Jordan = 11265;
		public const int Arabic_Kuwait = 13313;
		public const int Arabic_Lebanon = 12289;
		public const int Arabic_Libya = 4097;
		public const int Arabic_Morocco = 6145;
		public const int Arabic_Oman = 8193;
		public const int Arabic_Qatar = 16385;
		public const int Arabic_SaudiArabia = 1025;
		public const int Arabic_Syria = 10241;
		public const int Arabic_Tunisia = 7169;
		public const int Arabic_UAE = 14337;
		public const int Arabic_Yemen = 9217;
		public const int Armenian_Armenia = 1067;
		/// <summary>
		/// The two Azeri entries share remainder 44: 2092 = 2 × 1024 + 44 and 1068 = 1024 + 44.
		/// </summary>
		public const int Azeri_AzerbaijanCyrillic = 2092;
		public const int Azeri_AzerbaijanLatin = 1068;
		public const int Basque_Basque = 1069;
		public const int Belarusian_Belarus = 1059;
		public const int Bulgarian_Bulgaria = 1026;
		public const int Catalan_Catalan = 1027;
		/// <summary>
		/// The Chinese entries share remainder 4, from Chinese_Taiwan 1028 = 1024 + 4 to
		/// Chinese_MacaoSAR 5124 = 5 × 1024 + 4.
		/// </summary>
		public const int Chinese_HongKongSARPRC = 3076;
		public const int Chinese_MacaoSAR = 5124;
		public const int Chinese_PRC = 2052;
		public const int Chinese_Singapore = 4100;
		public const int Chinese_Taiwan = 1028;
		public const int Croatian_Croatia = 1050;
		public const int Czech_CzechRepublic = 1029;
		public const int Danish_Denmark = 1030;
		public const int Divehi_Maldives = 1125;
		public const int Dutch_Belgium = 2067;
		public const int Dutch_Netherlands = 1043;
		/// <summary>
		/// The English entries run from 1033 = 1024 + 9 for the United States to 13321 = 13 × 1024
		/// + 9 for the Philippines, and each has remainder 9.
		/// </summary>
		public const int English_Australia = 3081;
		public const int English_Belize = 10249;
		public const int English_Canada = 4105;
		public const int English_Caribbean = 9225;
		public const int English_Ireland = 6153;
		public const int English_Jamaica = 8201;
		public const int English_NewZealand = 5129;
		public const int English_Philippines = 13321;
		public const int English_SouthAfrica = 7177;
		public const int English_TrinidadandTobago = 11273;
		public const int English_UnitedKingdom = 2057;
		public const int English_UnitedStates = 1033;
		public const int English_Zimbabwe = 12297;
		public const int Estonian_Estonia = 1061;
		public const int Faroese_FaroeIslands = 1080;
		public const int Farsi_Iran = 1065;
		public const int Finnish_Finland = 1035;
		/// <summary>
		/// The French entries use remainder 12, e.g. French_Belgium 2060 = 2 × 1024 + 12 and
		/// French_Monaco 6156 = 6 × 1024 + 12.
		/// </summary>
		public const int French_Belgium = 2060;
		public const int French_Canada = 3084;
		public const int French_France = 1036;
		public const int French_Luxembourg = 5132;
		public const int French_Monaco = 6156;
		public const int French_Switzerland = 4108;
		public const int Galician_Spain = 1110;
		public const int Georgian_Georgia = 1079;
		public const int German_Austria = 3079;
		public const int German_Germany = 1031;
		public const int German_Liechtenstein = 5127;
		public const int German_Luxembourg = 4103;
		public const int German_Switzerland = 2055;
		public const int Greek_Greece = 1032;
		public const int Gujarati_India = 1095;
		public const int Hebrew_Israel = 1037;
		public const int Hindi_India = 1081;
		public const int Hungarian_Hungary = 1038;
		public const int Icelandic_Iceland = 1039;
		public const int Indonesian_Indonesia = 1057;
		public const int Italian_Italy = 1040;
		public const int Italian_Switzerland = 2064;
		public const int Japanese_Japan = 1041;
		public const int Kannada_India = 1099;
		public const int Kazakh_Kazakhstan = 1087;
		public const int Konkani_India = 1111;
		public const int Korean_Korea = 1042;
		public const int Kyrgyz_Kyrgyzstan = 1088;
		public const int Latvian_Latvia = 1062;
		public const int Lithuanian_Lithuania = 1063;
		public const int Macedonian_MacedoniaFYROM = 1071;
		public const int Malay_BruneiDarussalam = 2110;
		public const int Malay_Malaysia = 1086;
		public const int Marathi_India = 1102;
		public const int Mongolian_Mongolia = 1104;
		public const int Norwegian_BokmalNorway = 1044;
		public const int Norwegian_NynorskNorway = 2068;
		public const int Polish_Poland = 1045;
		public const int Portuguese_Brazil = 1046;
		public const int Portuguese_Portugal = 2070;
		public const int Punjabi_India = 1094;
		public const int Romanian_Romania = 1048;
		public const int Russian_Russia = 1049;
		public const int Sanskrit_India = 1103;
		/// <summary>
		/// Both Serbian entries share remainder 26 with Croatian_Croatia, 1050 = 1024 + 26, so the
		/// remainder alone does not pick out one language name here.
		/// </summary>
		public const int Serbian_SerbiaCyrillic = 3098;
		public const int Serbian_SerbiaLatin = 2074;
		public const int Slovak_Slovakia = 1051;
		public const int Slovenian_Slovenia = 1060;
		/// <summary>
		/// Spanish uses remainder 10, from 1034 = 1024 + 10 up to Spanish_PuertoRico 20490 = 20 ×
		/// 1024 + 10, the largest value in the class.
		/// </summary>
		public const int Spanish_Argentina = 11274;
		public const int Spanish_Bolivia = 16394;
		public const int Spanish_Chile = 13322;
		public const int Spanish_Colombia = 9226;
		public const int Spanish_CostaRica = 5130;
		public const int Spanish_DominicanRepublic = 7178;
		public const int Spanish_Ecuador = 12298;
		public const int Spanish_ElSalvador = 17418;
		public const int Spanish_Guatemala = 4106;
		public const int Spanish_Honduras = 18442;
		public const int Spanish_Mexico = 2058;
		public const int Spanish_Nicaragua = 19466;
		public const int Spanish_Panama = 6154;
		public const int Spanish_Paraguay = 15370;
		public const int Spanish_Peru = 10250;
		public const int Spanish_PuertoRico = 20490;
		public const int Spanish_Spain = 3082;
		/// <summary>
		/// Two members name Spain with different values: this one, 1034, and Spanish_Spain, 3082 =
		/// 3 × 1024 + 10.
		/// </summary>
		public const int Spanish_SpainTraditionalSort = 1034;
		public const int Spanish_Uruguay = 14346;
		public const int Spanish_Venezuela = 8202;
		public const int Swahili_Kenya = 1089;
		public const int Swedish_Finland = 2077;
		public const int Swedish_Sweden = 1053;
		public const int Syriac_Syria = 1114;
		public const int Tamil_India = 1097;
		public const int Tatar_Russia = 1092;
		public const int Telugu_India = 1098;
		public const int Thai_Thailand = 1054;
		public const int Turkish_Turkey = 1055;
		public const int Ukrainian_Ukraine = 1058;
		public const int Urdu_Pakistan = 1056;
		/// <summary>
		/// The Uzbek entries share remainder 67: 2115 = 2 × 1024 + 67 and 1091 = 1024 + 67.
		/// </summary>
		public const int Uzbek_UzbekistanCyrillic = 2115;
		public const int Uzbek_UzbekistanLatin = 1091;
		public const int Vietnamese_Vietnam = 1066;
	}
}
