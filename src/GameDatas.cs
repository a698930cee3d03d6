/*
 * Holds a hard-coded pool of country records and tracks which ones the player has not yet been
 * asked, saving progress and settings through Unity's PlayerPrefs. LoadQuestion fills
 * POOL_Questions by index. LoadAvailableQuestion reads each index's saved status and builds the
 * overall list of unasked indexes, plus one list per continent. RemoveQuestion then drops a chosen
 * index from both lists it belongs to. Continent membership depends only on fixed index ranges,
 * and those ranges must match the order of the entries in LoadQuestion; the remaining get/set
 * pairs wrap single PlayerPrefs keys, and saveDatas flushes them.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Game Datas
/// Chứa tất cả các câu hỏi và lựa chọn 
/// đưa vào mảng string.
/// Phân tách thông tin bằng dấu ";"
/// Key định danh(3 chữ cái của khu vực) - 
/// Tên quốc gia (tối đa 3 phần) - 
/// Tên đầy đủ - 
/// Thủ đô -
/// Diện tích -
/// Dân số -
/// Múi giờ
/// </summary>
public class GameDatas : MonoBehaviour {
	// Danh sách câu hỏi
	public string[] POOL_Questions;
	// Danh sách câu hỏi chưa được chọn
	public List<int> available_Question;
	// Danh sách câu hỏi chưa chọn của lục địa
	public List<int> available_Afr;
	/// <summary>
	/// One list per continent key, each holding only the unasked indexes from that continent's
	/// fixed range. Together they split up the entries of available_Question that fall between 0
	/// and 188, with no index in two continent lists.
	/// </summary>
	public List<int> available_Ame;
	public List<int> available_Asi;
	public List<int> available_Eur;
	public List<int> available_Oce;

	/// <summary>
	/// Size values with initializers only. Because these are serialized public fields, a value set
	/// in the Inspector replaces these numbers on the scene object.
	/// </summary>
	public float pic_Width = 320f;
	public float pic_Height = 250f;
	public float show_Width = 460f;
	public float show_Height = 700f;

	/// <summary>
	/// Writes each record into a fixed slot and never creates or resizes the array. POOL_Questions
	/// must therefore already hold at least 189 elements, for example sized in the Inspector, or an
	/// assignment throws IndexOutOfRangeException partway through the list. Calling it again just
	/// overwrites the same slots with the same text.
	/// </summary>
	public void LoadQuestion(){
		// A record splits on ';' into nine fields: continent key, three short-name parts with a
		// single space in each unused part, full name, capital, area, population and time zone.
		// Index 0, for example, gives afr, Algeria, a space, a space, the full name, Algiers,
		// 2,381,741, 39,500,000 and UTC+01. Area and population stay as display text with comma
		// grouping, and a '\n' inside the full name embeds a line break in that field.
		POOL_Questions [0] = "afr;Algeria; ; ;People's Democratic\nRepublic of Algeria;Algiers;2,381,741;39,500,000;UTC+01" ;
		POOL_Questions [1] = "afr;Angola; ; ;Republic of Angola;Luanda;1,246,700;24,383,301;UTC+1";
		POOL_Questions [2] = "afr;Benin; ; ;Republic of Benin;Porto-Novo;114,763;10,323,000;UTC+1";
		POOL_Questions [3] = "afr;Botswana; ; ;Republic of Botswana;Gaborone;581,730;2,155,784;UTC+2";
		// Short-name parts are layout pieces rather than whole words. Burkina plus Faso are two
		// words of the real name, while Mada plus gascar at index 28 join with no space, so the
		// parts cannot be rejoined with one fixed separator.
		POOL_Questions [4] = "afr;Burkina;Faso; ;Republic of\nBurkina Faso;Ouagadougou;274,200;17,322,796;UTC+0";
		POOL_Questions [5] = "afr;Burundi; ; ;Republic of Burundi;Bujumbura;27,834;10,395,931;UTC+2";
		POOL_Questions [6] = "afr;Cameroon; ; ;Republic of Cameroon;Yaoundé;475,442;22,534,532;UTC+1";
		POOL_Questions [7] = "afr;Cape;Verde; ;Republic of Cape Verde;Praia;4,033;525,000;UTC-1";
		POOL_Questions [8] = "afr;Central;African; ;Central African Republic;Bangui;622,984;4,709,000;UTC+1";
		POOL_Questions [9] = "afr;Chad; ; ;Republic of Chad;N'Djamena;1,284,000;10,329,208;UTC+1";
		POOL_Questions [10] = "afr;Comoros; ; ;Union of The Comoros;Moroni;2,034;798,000;UTC+3";
		POOL_Questions [11] = "afr;Congo; ; ;Republic of The Congo;Brazzaville;342,000;4,662,446;UTC+1";
		// Indexes 11 and 12 share the short name Congo, and 15, 21 and 22 all use Guinea. Only the
		// index and the full-name field tell these entries apart, so a lookup by short name would
		// mix them up.
		POOL_Questions [12] = "afr;Congo; ; ;Democratic Republic\nof The Congo;Kinshasa;2,345,409;81,680,000;UTC+1 to UTC+2";
		POOL_Questions [13] = "afr;Djibouti; ; ;Republic of Djibouti;Djibouti City;23,200;810,178;UTC+3";
		POOL_Questions [14] = "afr;Egypt; ; ;Arab Republic of Egypt;Cairo;1,010,407.87;89,714,000;UTC+2";
		POOL_Questions [15] = "afr;Guinea; ; ;Republic of\nEquatorial Guinea;Malabo;28,050;722,254;UTC+1";
		POOL_Questions [16] = "afr;Eritrea; ; ;State of Eritrea;Asmara;117,600;6,380,803;UTC+3";
		POOL_Questions [17] = "afr;Ethiopia; ; ;Federal Democratic\nRepublic of Ethiopia;Addis Ababa;1,104,300;90,076,012;UTC+3";
		POOL_Questions [18] = "afr;Gabon; ; ;Gabonese Republic;Libreville;267,667;1,475,000;UTC+1";
		POOL_Questions [19] = "afr;Gambia; ; ;Republic of the Gambia;Banjul;10,689;1,882,450;UTC+0";
		POOL_Questions [20] = "afr;Ghana; ; ;Republic of Ghana;Accra;238,535;27,000,000;UTC+0";
		POOL_Questions [21] = "afr;Guinea; ; ;Republic of Guinea;Conakry;245,836;8,746,128;UTC+0";
		POOL_Questions [22] = "afr;Guinea; ; ;Republic of\nGuinea-Bissau;Bissau;36,125;1,693,398;UTC+0";
		POOL_Questions [23] = "afr;Ivory;Coast; ;Republic of Ivory Coast;Yamoussoukro;322,463;23,919,000;UTC+0";
		POOL_Questions [24] = "afr;Kenya; ; ;Republic of Kenya;Nairobi;581,309;45,010,056;UTC+3";
		POOL_Questions [25] = "afr;Lesotho; ; ;Kingdom of Lesotho;Maseru;30,355;2,067,000;UTC+2";
		POOL_Questions [26] = "afr;Liberia; ; ;Republic of Liberia;Monrovia;111,369;4,503,000;UTC+0";
		POOL_Questions [27] = "afr;Libya; ; ;State of Libya;Tripoli;1,759,541;6,244,174;UTC+1";
		POOL_Questions [28] = "afr;Mada;gascar; ;Republic of\nMadagascar;Antananarivo;587,041;22,005,222;UTC+3";
		POOL_Questions [29] = "afr;Malawi; ; ;Republic of Malawi;Lilongwe;118,484;16,407,000;UTC+2";
		POOL_Questions [30] = "afr;Mali; ; ;Republic of Mali;Bamako;1,240,192;14,517,176;UTC+0";
		POOL_Questions [31] = "afr;Mauri;tania; ;Islamic Republic of\nMauritania;Nouakchott;1,030,700;3,537,368;UTC+0";
		POOL_Questions [32] = "afr;Mauritius; ; ;Republic of Mauritius;Port Louis;2,040;1,261,208;UTC+4";
		POOL_Questions [33] = "afr;Morocco; ; ;Kingdom of Morocco;Rabat;446,550;33,848,242;UTC+0";
		POOL_Questions [34] = "afr;Mozam;bique; ;Republic of Mozambique;Maputo;801,590;24,692,144;UTC+2";
		POOL_Questions [35] = "afr;Namibia; ; ;Republic of Namibia;Windhoek;825,615;2,113,077;UTC+1";
		POOL_Questions [36] = "afr;Niger; ; ;Republic of Niger;Niamey;1,267,000;17,138,707;UTC+1";
		POOL_Questions [37] = "afr;Nigeria; ; ;Federal Republic of\nNigeria;Abuja;923,768;182,202,000;UTC+1";
		POOL_Questions [38] = "afr;Rwanda; ; ;Republic of Rwanda;Kigali;26,338;11,262,564;UTC+2";
		POOL_Questions [39] = "afr;Sao Tome;and;Principe;Democratic Republic of\nSão Tomé and Príncipe;São Tomé;1,001;190,428;UTC+0";
		POOL_Questions [40] = "afr;Senegal; ; ;Republic of Senegal;Dakar;196,712;13,567,338;UTC";
		POOL_Questions [41] = "afr;Seyche;lles; ;Republic of Seychelles;Victoria;459;92,000;UTC+4";
		POOL_Questions [42] = "afr;Sierra;Leone; ;Republic of Sierra Leone;Freetown;71,740;6,190,280;UTC+0";
		POOL_Questions [43] = "afr;Somalia; ; ;Federal Republic of\nSomalia;Mogadishu;637,657;10,428,043;UTC+3";
		POOL_Questions [44] = "afr;South;Africa; ;Republic of South Africa;Cape Town;1,221,037;54,956,900;UTC+2";
		POOL_Questions [45] = "afr;South;Sudan; ;Republic of South Sudan;Juba;619,745;12,340,000;UTC+3";
		POOL_Questions [46] = "afr;Sudan; ; ;Republic of the Sudan;Khartoum;1,886,068;40,235,000;UTC+3";
		POOL_Questions [47] = "afr;Swaziland; ; ;Kingdom of Swaziland;Lobamba, Mbabane;17,364;1,119,000;UTC+2";
		POOL_Questions [48] = "afr;Tanzania; ; ;United Republic of\nTanzania;Dodoma;947,303;50.76 million;UTC+3";
		POOL_Questions [49] = "afr;Togo; ; ;Togolese Republic;Lomé;56,785;7,154,237;UTC+0";
		POOL_Questions [50] = "afr;Tunisia; ; ;Republic of Tunisia;Tunis;163,610;10,982,754;UTC+1";
		POOL_Questions [51] = "afr;Uganda; ; ;Republic of Uganda;Kampala;241,038;37,873,253;UTC+3";
		POOL_Questions [52] = "afr;Zambia; ; ;Republic of Zambia;Lusaka;752,618;16,212,000;UTC+2";
		POOL_Questions [53] = "afr;Zimbabwe; ; ;Republic of Zimbabwe;Harare;390,757;12,973,808;UTC+2";

		// Index 54 starts the block whose key is ame. LoadAvailableQuestion and RemoveQuestion
		// treat 54 through 87 as this continent, so inserting or deleting an entry anywhere
		// earlier shifts every later index and requires changing all the range checks.
		POOL_Questions [54] = "ame;Antigua;and;Barbuda;Commonwealth of\nAntigua and Barbuda;Saint John's;440;91,295;UTC-4" ;
		POOL_Questions [55] = "ame;Argentina; ; ;Argentine Republic;Buenos Aires;2,780,400;43,417,000;UTC−3" ;
		POOL_Questions [56] = "ame;Bahamas; ; ;Commonwealth of\nThe Bahamas;Nassau;13,878;321,834;UTC−5";
		POOL_Questions [57] = "ame;Barbados; ; ;Commonwealth of\nBarbados;Bridgetown;439;277,821;UTC-4";
		POOL_Questions [58] = "ame;Belize; ; ;Commonwealth of\nBelize;Belmopan;22,966;340,844;UTC−6";
		POOL_Questions [59] = "ame;Bolivia; ; ;Plurinational State of\nBolivia;Sucre;1,098,581;10,556,102;UTC−4";
		POOL_Questions [60] = "ame;Brazil; ; ;Federative Republic of\nBrazil;Brasília;8,515,767;204,451,000;UTC−2 to UTC−5";
		POOL_Questions [61] = "ame;Canada; ; ;Commonwealth of\nCanada;Ottawa;9,984,670;35,851,774;UTC−3.5 to UTC−8";
		POOL_Questions [62] = "ame;Chile; ; ;Republic of Chile;Santiago;756,096.3;18,006,407;UTC−3 and UTC−5";
		POOL_Questions [63] = "ame;Colombia; ; ;Republic of Colombia;Bogotá;1,141,748;48,219,827;UTC−5";
		POOL_Questions [64] = "ame;Costa;Rica; ;Republic of Costa Rica;San José;51,100;4,586,353;UTC−6";
		POOL_Questions [65] = "ame;Cuba; ; ;Republic of Cuba;Havana;109,884;11,238,317;UTC−5";
		POOL_Questions [66] = "ame;Dominica; ; ;Commonwealth of\nDominica;Roseau;750;72,660;UTC–4 ";
		POOL_Questions [67] = "ame;Dominican; ; ;Dominican Republic;Santo Domingo;48,442;10,792,000;UTC–4";
		POOL_Questions [68] = "ame;Ecuador; ; ;Republic of Ecuador;Quito;283,560;16,144,000;UTC−5";
		POOL_Questions [69] = "ame;El;Salvador; ;Republic of El Salvador;San Salvador;21,044.8;6,290,420;UTC−6";
		POOL_Questions [70] = "ame;Grenada; ; ;Commonwealth of\nGrenada;St.George's;348.5;109,590;UTC−4";
		POOL_Questions [71] = "ame;Guatemala; ; ;Republic of Guatemala;Guatemala City;108,889;15,806,675;UTC−6";
		POOL_Questions [72] = "ame;Guyana; ; ;Co-operative\nRepublic of Guyana;Georgetown;214,970;735,554;UTC-4";
		POOL_Questions [73] = "ame;Haiti; ; ;Republic of Haiti;Port-au-Prince;27,750;10,604,000;UTC−5";
		POOL_Questions [74] = "ame;Honduras; ; ;Republic of Honduras;Tegucigalpa;112,492;8,249,574;UTC−6";
		POOL_Questions [75] = "ame;Jamaica; ; ;Commonwealth of\nJamaica;Kingston;10,991;2,950,210;UTC-5";
		POOL_Questions [76] = "ame;Mexico; ; ;United Mexican States;Mexico City;1,972,550;121,736,809;UTC−8 to UTC−5";
		POOL_Questions [77] = "ame;Nicaragua; ; ;Republic of Nicaragua;Managua;130,375;6,071,045;UTC−6";
		POOL_Questions [78] = "ame;Panama; ; ;Republic of Panama;Panama City;75,517;3,608,431;UTC−5";
		POOL_Questions [79] = "ame;Paraguay; ; ;Republic of Paraguay;Asunción;406,752;7,012,433;UTC–4";
		POOL_Questions [80] = "ame;Peru; ; ;Republic of Peru;Lima;1,285,216;31,151,643;UTC−5";
		POOL_Questions [81] = "ame;Saint;Kitts;and Nevis;Federation of\nSaint Kitts and Nevis;Basseterre;261;54,961;UTC-4";
		POOL_Questions [82] = "ame;Saint;Lucia; ;Commonwealth of\nSaint Lucia;Castries;617;173,765;UTC−4";
		POOL_Questions [83] = "ame;Suriname; ; ;Republic of Suriname;Paramaribo;163,821;573,311;UTC-3";
		POOL_Questions [84] = "ame;Trinidad;and;Tobago;Republic of\nTrinidad and Tobago;Port of Spain;5,131;1,223,916;UTC-4";
		POOL_Questions [85] = "ame;United;States; ;United States of\nAmerica;Washington, D.C.;9,857,306;321,605,012;UTC−4 to −12";
		POOL_Questions [86] = "ame;Uruguay; ; ;Eastern Republic of\nUruguay;Montevideo;176,215;3,324,460;UTC−3";
		POOL_Questions [87] = "ame;Venezuela; ; ;Bolivarian Republic\nof Venezuela;Caracas;916,445;33,221,865;UTC–4:30";

		// The asi block covers indexes 88 through 130, the same bounds tested in
		// LoadAvailableQuestion and RemoveQuestion.
		POOL_Questions [88] = "asi;Afgha;nistan; ;Islamic Republic\nof Afghanistan;Kabul;652,864;32,564,342;UTC+4:30" ;
		POOL_Questions [89] = "asi;Azer;baijan; ;Republic of Azerbaijan;Baku;86,600;9,624,900;UTC+04" ;
		POOL_Questions [90] = "asi;Bahrain; ; ;Kingdom of Bahrain;Manama;765;1,343,000;UTC+3";
		POOL_Questions [91] = "asi;Bangla;desh; ;People's Republic of\nBangladesh;Dhaka;147,570;156,594,962;UTC+6";
		POOL_Questions [92] = "asi;Bhutan; ; ;Kingdom of Bhutan;Thimphu;38,394;742,737;UTC+6";
		POOL_Questions [93] = "asi;Brunei; ; ;State of Brunei,\nAdobe of Peace;Bandar Seri Begawan;5,765;415,717;UTC+8";
		POOL_Questions [94] = "asi;Cambodia; ; ;Kingdom of Cambodia;Phnom Penh;181,035;15,458,332;UTC+7";
		POOL_Questions [95] = "asi;China; ; ;People's Republic\nof China;Beijing;9,596,961;1,376,049,000;UTC+8";
		POOL_Questions [96] = "asi;India; ; ;Republic of India;New Delhi;3,287,590;1,276,267,000;UTC+05:30";
		POOL_Questions [97] = "asi;Indonesia; ; ;Republic of Indonesia;Jakarta;1,904,569;255,461,700;UTC+7 - +9";
		POOL_Questions [98] = "asi;Iran; ; ;Islamic Republic of Iran;Tehran;1,648,195;78,192,200;UTC+3:30";
		POOL_Questions [99] = "asi;Iraq; ; ;Republic of Iraq;Baghdad;437,072;37,056,169;UTC+3";
		POOL_Questions [100] = "asi;Israel; ; ;State of Israel;Jerusalem (disputed);20,770;8,238,300;UTC+2";
		POOL_Questions [101] = "asi;Japan; ; ;State of Japan;Tokyo;377,944;126,880,000;UTC+9";
		POOL_Questions [102] = "asi;Jordan; ; ;Hashemite Kingdom\nof Jordan;Amman;89,342;8,000,000;UTC+2";
		POOL_Questions [103] = "asi;Kazakh;stan; ;Republic of Kazakhstan;Astana;2,724,900;17,563,300;UTC+5 to UTC+6";
		POOL_Questions [104] = "asi;Kuwait; ; ;State of Kuwait;Kuwait City;17,820;4,044,500;UTC+3";
		POOL_Questions [105] = "asi;Kyrgyz;stan; ;Kyrgyz Republic;Bishkek;199,951;5,895,100;UTC+5 to UTC+6";
		POOL_Questions [106] = "asi;Laos; ; ;Lao People's\nDemocratic Republic;Vientiane;236,800;6,803,699;UTC+07:00";
		POOL_Questions [107] = "asi;Lebanon; ; ;Republic of Lebanon;Beirut;10,452;5,851,000;UTC+2";
		POOL_Questions [108] = "asi;Malaysia; ; ;Federation of Malaysia;Kuala Lumpur;329,847;30,776,000;UTC+8";
		POOL_Questions [109] = "asi;Mongolia; ; ;Mongolian Republic;Ulaanbaatar;1,566,000;3,042,511;UTC+7 to UTC+8";
		POOL_Questions [110] = "asi;Myanmar; ; ;Republic of The\nUnion of Myanmar;Naypyidaw;676,578;51,486,253;UTC+6:30";
		POOL_Questions [111] = "asi;Nepal; ; ;Federal Democratic\nRepublic of Nepal;Kathmandu;147,181;26,494,504;UTC+5:45";
		POOL_Questions [112] = "asi;North;Korea; ;Democratic People's\nRepublic of Korea;Pyongyang;120,540;24,895,000;UTC+8:30";
		POOL_Questions [113] = "asi;Oman; ; ;Sultanate of Oman;Muscat;309,501;3,286,936;UTC+4";
		POOL_Questions [114] = "asi;Pakistan; ; ;Islamic Republic\nof Pakistan;Islamabad;881,912;191,710,000;UTC+5";
		POOL_Questions [115] = "asi;Palestine; ; ;State of Palestine;Jerusalem;6,220;4,550,368;UTC+2";
		POOL_Questions [116] = "asi;Philip;pines; ;Republic of\nThe Philippines;Manila;300,000;102,226,800;UTC+8";
		POOL_Questions [117] = "asi;Qatar; ; ;State of Qatar;Doha;11,586;2,155,446;UTC+3";
		POOL_Questions [118] = "asi;Saudi;Arabia; ;Kingdom of\nSaudi Arabia;Riyadh;2,149,690;30,770,375;UTC+3";
		POOL_Questions [119] = "asi;Singapore; ; ;Republic of Singapore;Singapore;719.1;5,535,000;UTC+8";
		POOL_Questions [120] = "asi;South;Korea; ;Republic of Korea;Seoul;100,210;50,617,045;UTC+9";
		POOL_Questions [121] = "asi;Sri Lanka; ; ;Democratic Socialist\nRepublic of Sri Lanka;Sri Jayawardenepura Kotte;65,610;20,277,597;UTC+5:30";
		POOL_Questions [122] = "asi;Syria; ; ;Syrian Arab Republic;Damascus;185,180;17,951,639;UTC+2";
		POOL_Questions [123] = "asi;Taji;kistan; ;Republic of Tajikistan;Dushanbe;143,100;8,610,000;UTC+5";
		POOL_Questions [124] = "asi;Thailand; ; ;Kingdom of Thailand;Bangkok;513,120;67,091,120;UTC+7";
		POOL_Questions [125] = "asi;Timor;Leste; ;Democratic Republic\nof Timor-Leste;Dili;15,410;1,201,542;UTC+9";
		POOL_Questions [126] = "asi;Turkme;nistan; ;Republic of\nTurkmenistan;Ashgabat;491,210;5,171,943;UTC+5";
		POOL_Questions [127] = "asi;United;Arab;Emirates;United Arab Emirates;Abu Dhabi;83,600;9,346,129;UTC+4";
		POOL_Questions [128] = "asi;Uzbe;kistan; ;Republic of\nUzbekistan;Tashkent;448,978;31,025,500;UTC+5";
		POOL_Questions [129] = "asi;Vietnam; ; ;Socialist Republic\nof Vietnam;Hanoi;332,698;90,630,000;UTC+07:00";
		POOL_Questions [130] = "asi;Yemen; ; ;Republic of Yemen;Sana'a;528,076;25,408,000;UTC+3";

		// The eur block covers indexes 131 through 177, matching the fourth range pair in both
		// list methods.
		POOL_Questions [131] = "eur;Albania; ; ;Republic of Albania;Tirana;28,748;2,893,005;UTC+1";
		POOL_Questions [132] = "eur;Andorra; ; ;Principality of Andorra;Andorra la Vella;467.63;85,458;UTC+1";
		POOL_Questions [133] = "eur;Armenia; ; ;Republic of Armenia;Yerevan;29,743;2,974,693;UTC+4";
		POOL_Questions [134] = "eur;Austria; ; ;Republic of Austria;Vienna;83,879;8,623,073;UTC+01";
		POOL_Questions [135] = "eur;Belarus; ; ;Republic of Belarus;Minsk;207,595;9,481,000;UTC+3";
		POOL_Questions [136] = "eur;Belgium; ; ;Kingdom of Belgium;Brussels;30,528;11,239,755;UTC+1";
		POOL_Questions [137] = "eur;Bulgaria; ; ;Republic of Bulgaria;Sofia;117,000;7,364,570;UTC+2";
		POOL_Questions [138] = "eur;Croatia; ; ;Republic of Croatia;Zagreb;56,594;4,284,889;UTC+1";
		POOL_Questions [139] = "eur;Cyprus; ; ;Republic of Cyprus;Nicosia;9,251;1,141,166;UTC+2";
		POOL_Questions [140] = "eur;Czech; ; ;Czech Republic;Prague;78,866;10,541,466;UTC+1";
		POOL_Questions [141] = "eur;Denmark; ; ;Kingdom of Denmark;Copenhagen;42,915.7;5,678,348;UTC+1";
		POOL_Questions [142] = "eur;Estonia; ; ;Republic of Estonia;Tallinn;45,339;1,313,271;UTC+2";
		POOL_Questions [143] = "eur;Finland; ; ;Republic of Finland;Helsinki;338,424;5,489,097;UTC+2";
		POOL_Questions [144] = "eur;France; ; ;French Republic;Paris;640,679;67,087,000;UTC+1";
		POOL_Questions [145] = "eur;Georgia; ; ;Georgian Republic;Tbilisi;69,420;3,729,500;UTC+4";
		POOL_Questions [146] = "eur;Germany; ; ;Federal Republic\nof Germany;Berlin;357,168;81,083,600;UTC+1";
		POOL_Questions [147] = "eur;Greece; ; ;Hellenic Republic;Athens;131,957;10,815,197;UTC+2";
		POOL_Questions [148] = "eur;Iceland; ; ;Republic of Iceland;Reykjavík;102,775;329,100;UTC\u200B";
		POOL_Questions [149] = "eur;Ireland; ; ;Republic of Ireland;Dublin;70,273;4,609,600;UTC\u200B";
		POOL_Questions [150] = "eur;Italy; ; ;Italian Republic;Rome;301,338;60,795,612;UTC+1";
		POOL_Questions [151] = "eur;Kosovo; ; ;Republic of Kosovo;Pristina;10,908;1,859,203;UTC+1";
		POOL_Questions [152] = "eur;Latvia; ; ;Republic of Latvia;Riga;64,589;1,997,500;UTC+2";
		POOL_Questions [153] = "eur;Liechten;stein; ;Principality of\nLiechtenstein;Vaduz;160;37,340;UTC+1";
		POOL_Questions [154] = "eur;Lithuania; ; ;Republic of Lithuania;Vilnius;65,300;2,895,993;UTC+2";
		POOL_Questions [155] = "eur;Luxem;bourg; ;Grand-Duchy of\nLuxembourg;Luxembourg;2,586.4;562,958;UTC+1";
		POOL_Questions [156] = "eur;Macedonia; ; ;Republic of Macedonia;Skopje;25,713;2,058,539;UTC+1";
		POOL_Questions [157] = "eur;Malta; ; ;Republic of Malta;Valletta;316;445,426;UTC+1";
		POOL_Questions [158] = "eur;Moldova; ; ;Republic of Moldova;Chișinău;33,846;2,913,281;UTC+2";
		POOL_Questions [159] = "eur;Monaco; ; ;Principality of Monaco;Monaco;2.02;37,800;UTC+1";
		POOL_Questions [160] = "eur;Monte;negro; ;Republic of Montenegro;Podgorica;13,812;620,029;UTC+1";
		POOL_Questions [161] = "eur;Nether;lands; ;Kingdom of\nThe Netherlands;Amsterdam;41,543;16,929,326;UTC+1";
		POOL_Questions [162] = "eur;Norway; ; ;Kingdom of Norway;Oslo;385,178;5,165,802;UTC+1";
		POOL_Questions [163] = "eur;Poland; ; ;Republic of Poland;Warsaw;312,679;38,483,957;UTC+1";
		POOL_Questions [164] = "eur;Portugal; ; ;Portuguese Republic;Lisbon;92,212;10,427,301;UTC+0";
		POOL_Questions [165] = "eur;Romania; ; ;Republic of Romania;Bucharest;238,391;19,942,642;UTC+2";
		POOL_Questions [166] = "eur;Russia; ; ;Russian Federation;Moscow;17,098,242;143,975,923;UTC+2 to UTC+12";
		POOL_Questions [167] = "eur;San;Marino; ;Republic of\nSan Marino;City of San Marino;61.2;32,576;UTC+1";
		POOL_Questions [168] = "eur;Serbia; ; ;Republic of Serbia;Belgrade;88,361;7,209,764;UTC+1";
		POOL_Questions [169] = "eur;Slovakia; ; ;Slovak Republic;Bratislava;49,035;5,415,949;UTC+1";
		POOL_Questions [170] = "eur;Slovenia; ; ;Republic of Slovenia;Ljubljana;20,273;2,061,085;UTC+1";
		POOL_Questions [171] = "eur;Spain; ; ;Kingdom of Spain;Madrid;505,990;46,439,864;UTC+1";
		POOL_Questions [172] = "eur;Sweden; ; ;Kingdom of Sweden;Stockholm;450,295;9,816,666;UTC+1";
		POOL_Questions [173] = "eur;Switzer;land; ;Swiss Confederation;Bern;41,285;8,211,700;UTC+1";
		POOL_Questions [174] = "eur;Turkey; ; ;Republic of Turkey;Ankara;783,562;77,695,904;UTC+2";
		POOL_Questions [175] = "eur;Ukraine; ; ;Ukrainian Republic;Kiev;603,500;44,429,471;UTC+2";
		POOL_Questions [176] = "eur;United;Kingdom; ;United Kingdom of Great\nBritain and Northern Ireland;London;242,495;64,511,000;UTC\u200B";
		POOL_Questions [177] = "eur;Vatican; ; ;State of the Vatican City;Vatican City;0.44;842;UTC+1";

		// The oce block covers 178 through 188, and 188 is the highest slot this method writes.
		POOL_Questions [178] = "oce;Australia; ; ;Commonwealth of\nAustralia;Canberra;7,692,024;23,935,200;UTC+8 to +10.5";
		POOL_Questions [179] = "oce;Fiji; ; ;Republic of Fiji;Suva;18,274;858,038;UTC+12";
		POOL_Questions [180] = "oce;Marshall;Islands; ;Republic of\nThe Marshall Islands;Majuro;181;68,000;UTC+12";
		POOL_Questions [181] = "oce;Nauru; ; ;Republic of Nauru;Yaren;21;10,084;UTC+12";
		POOL_Questions [182] = "oce;New;Zealand; ;Commonwealth of\nNew Zealand;Wellington;268,021;4,596,700;UTC+12";
		POOL_Questions [183] = "oce;Niue; ; ;Commonwealth of\nNiue;Alofi;260;1,190;UTC−11";
		POOL_Questions [184] = "oce;Palau; ; ;Republic of Palau;Ngerulmud;465.55;17,948;UTC+9";
		POOL_Questions [185] = "oce;Papua;New;Guinea;Independent State of\nPapua New Guinea;Port Moresby;462,840;7,059,653;UTC+10";
		POOL_Questions [186] = "oce;Samoa; ; ;Independent State\nof Samoa;Apia;2,842;194,320;UTC+13:00";
		POOL_Questions [187] = "oce;Solomon;Islands; ;Commonwealth of\nSolomon Islands;Honiara;28,400;523,000;UTC+11";
		POOL_Questions [188] = "oce;Vanuatu; ; ;Republic of Vanuatu;Port Vila;12,190;272,264;UTC+11";
	}

	/// <summary>
	/// Rebuilds availability from saved status only. It reads POOL_Questions.Length, not the record
	/// text, so it does not need LoadQuestion to have run, but it does depend on the array's
	/// length. The lists are only appended to, so they should be empty before the call; a second
	/// call without clearing adds every available index again.
	/// </summary>
	public void LoadAvailableQuestion(){
		for (int i = 0; i < POOL_Questions.Length; i++) {
			// An index counts as available only when its stored status is 0. That includes indexes
			// never saved, because PlayerPrefs.GetInt returns 0 for a missing key, while any
			// nonzero value marks the index as used.
			if(getQuestionStatus(i) == 0){
				// Each available index goes into the overall list and, through the five
				// non-overlapping ranges below, into exactly one continent list when it lies
				// between 0 and 188. An index past 188 would land only in the overall list. For
				// example, index 60 fails the 0–53 test, passes 54–87 and is added to
				// available_Ame.
				available_Question.Add (i);
				// Check theo lục địa
				// Lục địa 0: AFR
				if(i >= 0 && i <= 53){
					available_Afr.Add(i);
				}
				// Lục địa 1: AME
				if(i >= 54 && i <= 87){
					available_Ame.Add(i);
				}
				// Lục địa 2: ASI
				if(i >= 88 && i <= 130){
					available_Asi.Add(i);
				}
				// Lục địa 3: EUR
				if(i >= 131 && i <= 177){
					available_Eur.Add(i);
				}
				// Lục địa 4: OCE
				if(i >= 178 && i <= 188){
					available_Oce.Add(i);
				}
			}
		}
	}

	/// <summary>
	/// Takes a question index out of the overall list and out of the one continent list that its
	/// range selects, keeping the two in step. Each search is linear and stops at the first match,
	/// so only one copy is removed if an index was added twice. An absent index, or one outside
	/// 0–188 for the continent step, is left alone without error. The saved QuestionStatus is not
	/// changed here; recording the question as used needs a separate setQuestionStatus call.
	/// </summary>
	public void RemoveQuestion(int questionId){
		// Xóa câu hỏi đã được chọn
		for (int j = 0; j < available_Question.Count; j++) {
			// j is a position in the list and questionId is a pool index, so the stored value is
			// compared, not the position.
			if(available_Question[j] == questionId){
				// Breaking right after RemoveAt matters: if the loop went on, the element that
				// shifted into slot j would be skipped by the next j++.
				available_Question.RemoveAt(j);
				break;
			}
		}

		// Xóa câu hỏi đã được chọn trong lục địa Afr
		if(questionId >= 0 && questionId <= 53){
			// For example, questionId 20 falls in 0–53, so only available_Afr is scanned. The
			// other four range tests fail and their lists are never visited.
			for (int j = 0; j < available_Afr.Count; j++) {
				if(available_Afr[j] == questionId){
					available_Afr.RemoveAt(j);
					break;
				}
			}
		}

		// Xóa câu hỏi đã được chọn trong lục địa Ame
		if(questionId >= 54 && questionId <= 87){
			for (int j = 0; j < available_Ame.Count; j++) {
				if(available_Ame[j] == questionId){
					available_Ame.RemoveAt(j);
					break;
				}
			}
		}

		// Xóa câu hỏi đã được chọn trong lục địa Asi
		if(questionId >= 88 && questionId <= 130){
			for (int j = 0; j < available_Asi.Count; j++) {
				if(available_Asi[j] == questionId){
					available_Asi.RemoveAt(j);
					break;
				}
			}
		}

		// Xóa câu hỏi đã được chọn trong lục địa Eur
		if(questionId >= 131 && questionId <= 177){
			for (int j = 0; j < available_Eur.Count; j++) {
				if(available_Eur[j] == questionId){
					available_Eur.RemoveAt(j);
					break;
				}
			}
		}

		// Xóa câu hỏi đã được chọn trong lục địa Oce
		if(questionId >= 178 && questionId <= 188){
			for (int j = 0; j < available_Oce.Count; j++) {
				if(available_Oce[j] == questionId){
					available_Oce.RemoveAt(j);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Each setter changes only Unity's in-memory preferences. The values reach storage when
	/// saveDatas calls PlayerPrefs.Save, or when Unity writes preferences on a normal exit.
	/// </summary>
	public void setFirst(int value){
		PlayerPrefs.SetInt ("First", value);
	}

	/// <summary>
	/// GetInt without a default argument returns 0 for a key that was never set, so a fresh install
	/// reads 0 for First, Play and Sound alike.
	/// </summary>
	public int getFirst(){
		return PlayerPrefs.GetInt ("First");
	}

	public void setPlay(int value){
		PlayerPrefs.SetInt ("Play", value);
	}

	public int getPlay(){
		return PlayerPrefs.GetInt ("Play");
	}

	public void setSound(int value){
		PlayerPrefs.SetInt ("Sound", value);
	}

	public int getSound(){
		return PlayerPrefs.GetInt ("Sound");
	}

	/// <summary>
	/// Status is stored under one key per index, built by appending the number to the prefix, so
	/// index 42 uses the key QuestionStatus42. LoadAvailableQuestion treats 0 as available and any
	/// other value as used.
	/// </summary>
	public void setQuestionStatus(int id, int value){
		string types = "QuestionStatus" + id;
		PlayerPrefs.SetInt (types, value);
	}

	public int getQuestionStatus(int id){
		string types = "QuestionStatus" + id;
		return PlayerPrefs.GetInt (types);
	}

	/// <summary>
	/// A single fixed key means only one current question is remembered, and each call replaces the
	/// previous value.
	/// </summary>
	public void setCurrentQuestion(int value){
		PlayerPrefs.SetInt ("CurrentQuestion", value);
	}

	public int getCurrentQuestion(){
		return PlayerPrefs.GetInt ("CurrentQuestion");
	}

	/// <summary>
	/// Like CurrentQuestion, this is one integer under a fixed key and is overwritten on each call;
	/// unset, it reads back as 0.
	/// </summary>
	public void setCurrentDiamondUse(int value){
		PlayerPrefs.SetInt ("CurrentDiamondUse", value);
	}
	
	public int getCurrentDiamondUse(){
		return PlayerPrefs.GetInt ("CurrentDiamondUse");
	}

	/// <summary>
	/// Hints are kept per box id under keys such as CurrentHint3. Ids are not range-checked, so any
	/// integer, including a negative one, gets its own key, and reading an id never written gives
	/// 0.
	/// </summary>
	public void setCurrentHint(int boxId, int value){
		string types = "CurrentHint" + boxId;
		PlayerPrefs.SetInt (types, value);
	}
	
	public int getCurrentHint(int boxId){
		string types = "CurrentHint" + boxId;
		return PlayerPrefs.GetInt (types);
	}

	/// <summary>
	/// Box text is saved per id under keys such as BoxValue0. getBoxsValue returns PlayerPrefs'
	/// default string for an id that was never stored, without an error.
	/// </summary>
	public void setBoxsValue(int boxId, string str){
		string types = "BoxValue" + boxId;
		PlayerPrefs.SetString (types,str);
	}
	
	public string getBoxsValue(int boxId){
		string types = "BoxValue" + boxId;
		return PlayerPrefs.GetString (types);
	}

	/// <summary>
	/// Same per-id scheme with the ButtonValue prefix. Box and button values live under different
	/// prefixes, so id 2 of each is stored under a separate key.
	/// </summary>
	public void setButtonsValue(int buttonId, string str){
		string types = "ButtonValue" + buttonId;
		PlayerPrefs.SetString (types,str);
	}
	
	public string getButtonsValue(int buttonId){
		string types = "ButtonValue" + buttonId;
		return PlayerPrefs.GetString (types);
	}

	/// <summary>
	/// Flushes every pending change from the setters above to persistent storage. Calling it after
	/// a batch of sets keeps them from being lost if the app ends before Unity saves on its own.
	/// </summary>
	public void saveDatas(){
		PlayerPrefs.Save ();
	}
}
