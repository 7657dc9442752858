/*
 * Holds game-wide static settings and the built-in level table. GameControl.Start calls init,
 * which fills LevelData with one ULevelUO per level, giving each a DiffPoints string of
 * pipe-separated integers and an Images_Id. It then writes the level count to
 * LevelConfig.total_level, and Start calls LevelConfig.init afterwards. The other statics are
 * values read elsewhere, such as the platform codes compared with GameData.Platform and
 * ButtonClip, which is passed to SoundManage.PlaySound. GetTimes turns the current local time into
 * a single integer.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;

public class GameConfig {
	/// <summary>
	/// Untyped list, null until init runs. Its elements are ULevelUO, so readers must cast them.
	/// Each element's position equals its Images_Id, from 0 to 54.
	/// </summary>
	public static ArrayList LevelData;
	public static int TimeNum;
	public static int SearchNum;
	/**平台**/
	public static int IPHONE = 1;
	/// <summary>
	/// GameControl compares GameData.Platform only against IPHONE, so any other value, ANDROID
	/// included, takes the Android path.
	/// </summary>
	public static int ANDROID = 2;
	/**场景大小*/
	public static float Game_Width = 8; 
	public static float Game_Height = 4.8f;
	/// <summary>
	/// Star2_percent (0.3) sits below Star3_percent (0.6); what the fractions are taken of is
	/// decided by their readers.
	/// </summary>
	public static float Star2_percent = 0.3f;
	public static float Star3_percent = 0.6f;
	/** 场景Sprite索引 **/
	public static int ButtonClip		= 1;
	/// <summary>
	/// The sprite indices run from 1 to 11 with no repeats, so each names a distinct clip.
	/// </summary>
	public static int RightClip			= 2;
	public static int WrongClip			= 3;
	public static int LevelClearClip	= 4;
	public static int Star1Clip			= 5;
	public static int Star2Clip			= 6;
	public static int Star3Clip			= 7;
	public static int GameOverClip		= 8;
	public static int HintClip		    = 9;
	public static int FlyClip		    = 10;
	public static int AddTimeClip		= 11;
	/** 不同图片 **/
	public static int DisImages_x =400; 
	/// <summary>
	/// 400 by 240 is 50 times Game_Width by Game_Height, and both pairs are in a 5:3 ratio.
	/// </summary>
	public static int DisImages_y =240; 

	public static string gameMode="level";
	/// <summary>
	/// Each call builds a new list and drops any earlier one, so running it on every
	/// GameControl.Start replaces the entries instead of appending to them.
	/// </summary>
	public static void init(){
		LevelData = new ArrayList();
		// The variable luo is reassigned to a new ULevelUO before each entry. Reusing one object
		// would make every list slot point at the same level, all holding the last values written.
		ULevelUO luo= new ULevelUO();
		// Forty pipe-separated integers that split evenly into ten groups of four. Across the
		// entries, the groups tend to come in consecutive pairs: the first usually starts below
		// 400, the second roughly 350 higher, and the last two values are equal or close. Here
		// 72|399|55|40 pairs with 426|399|55|40.
		luo.DiffPoints="72|399|55|40|426|399|55|40|160|315|50|20|521|312|50|20|140|137|60|20|490|128|60|20|248|123|40|25|602|123|40|25|263|157|20|20|610|156|20|20";
		// Images_Id equals this entry's index in LevelData: 0 here, and 54 for the last entry.
		luo.Images_Id=0;
		// Add appends, so list order is block order. Moving a block without changing its Images_Id
		// breaks the match between index and Images_Id.
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="69|233|44|44|424|236|44|44|279|127|40|40|642|140|40|50|143|258|80|30|520|251|110|40|246|405|80|30|602|406|100|40|375|353|44|50|735|354|44|50";
		luo.Images_Id=1;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="104|395|120|60|462|394|120|60|86|161|30|60|433|154|40|100|346|78|80|45|700|81|86|50|292|133|200|30|644|135|200|30|217|192|30|30|577|189|20|30";
		luo.Images_Id=2;
		LevelData.Add(luo);
		 
		 luo= new ULevelUO();
		luo.DiffPoints="64|391|30|30|420|385|30|30|90|262|40|40|455|258|40|40|229|400|45|45|585|396|50|50|308|407|45|45|662|404|50|50|196|94|30|30|558|102|30|30";
		luo.Images_Id=3;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="59|384|30|60|415|388|30|60|360|165|50|80|714|165|50|80|196|400|45|30|551|399|50|30|356|376|45|35|709|376|50|35|265|384|45|60|619|389|45|60";
		luo.Images_Id=4;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="87|319|80|120|442|321|80|120|84|83|70|35|434|92|70|35|113|205|40|30|468|204|40|30|388|410|20|30|742|412|20|30|199|269|35|45|552|270|35|50";
		luo.Images_Id=5;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		// Paired sizes are not always identical; here 17|30 is matched with 18|30.
		luo.DiffPoints="177|240|60|40|528|240|60|40|54|99|17|30|411|98|18|30|114|154|20|30|469|152|20|30|260|145|20|20|618|161|20|20|393|173|12|25|746|171|15|25";
		luo.Images_Id=6;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="206|285|40|30|553|285|40|30|142|153|17|30|494|153|18|30|139|120|20|30|493|122|20|30|349|100|40|45|705|102|40|45|337|250|35|20|692|251|35|20";
		luo.Images_Id=7;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="89|122|20|20|447|120|20|20|239|93|25|25|593|98|25|25|380|350|25|40|735|349|25|40|277|327|25|25|633|325|25|25|116|208|35|46|470|190|35|60";
		luo.Images_Id=8;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		// 76|336|60|80 pairs with 430|337|60|100, so paired sizes can also differ widely.
		luo.DiffPoints="68|149|20|20|424|145|20|20|158|310|30|30|506|314|30|30|387|239|20|20|744|239|20|20|76|336|60|80|430|337|60|100|170|213|50|15|525|214|55|15";
		luo.Images_Id=9;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="55|184|30|30|413|183|30|30|370|97|20|20|731|96|20|20|386|220|15|15|743|219|15|15|162|290|40|30|519|297|40|30|244|126|25|25|601|125|25|25";
		luo.Images_Id=10;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="58|172|30|60|415|174|30|60|61|362|30|30|419|363|30|30|290|219|40|60|648|218|40|60|164|113|16|16|526|111|16|16|221|346|30|25|566|346|30|25";
		luo.Images_Id=11;
		LevelData.Add(luo);

		luo= new ULevelUO();
		luo.DiffPoints="259|125|60|40|615|126|60|40|346|125|20|35|700|115|20|35|246|252|66|30|601|250|66|30|173|140|8|35|530|136|8|35|327|373|50|30|678|375|50|30";
		luo.Images_Id=12;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="282|77|30|40|633|76|30|40|150|277|20|26|500|275|20|26|297|364|30|30|649|360|30|30|59|326|24|30|415|324|24|30|274|248|20|50|628|248|20|50";
		luo.Images_Id=13;
		LevelData.Add(luo);

		luo= new ULevelUO();
		luo.DiffPoints="57|90|20|80|412|92|20|80|72|351|30|24|430|354|30|24|296|289|30|30|663|289|30|30|95|186|45|25|448|193|45|25|384|102|20|40|739|102|20|40";
		luo.Images_Id=14;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		// This entry has thirty-two integers, eight groups of four, so code walking DiffPoints
		// cannot assume forty values per level.
		luo.DiffPoints="54|125|20|20|408|127|20|20|216|73|15|40|568|71|18|40|388|86|20|20|739|80|20|20|193|144|45|18|544|142|45|18";
		luo.Images_Id=15;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="74|197|20|280|433|196|20|280|54|381|15|30|410|381|15|30|319|86|70|30|672|85|70|30|148|393|20|50|509|396|20|50|385|87|10|25|741|88|10|25";
		luo.Images_Id=16;
		LevelData.Add(luo);
		// The new ULevelUO is created before the blank line, but it is still a fresh object for
		// the Images_Id 17 entry.
		luo= new ULevelUO();
		
		luo.DiffPoints="147|126|15|30|506|122|15|30|55|392|15|30|413|392|15|30|264|96|20|30|623|94|20|30|106|189|20|20|459|188|20|20|388|313|15|30|739|331|25|25";
		luo.Images_Id=17;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="111|87|30|60|459|83|30|60|123|303|120|18|481|303|120|18|209|168|20|40|568|169|20|40|290|392|30|30|642|392|30|30|306|314|35|20|660|312|35|20";
		luo.Images_Id=18;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="69|159|35|20|425|157|35|20|58|314|25|40|410|313|25|45|190|150|25|15|545|149|25|15|211|322|50|30|564|321|50|30|372|206|30|60|728|203|30|60";
		luo.Images_Id=19;
		LevelData.Add(luo);

		luo= new ULevelUO();
		luo.DiffPoints="63|260|20|20|419|258|20|20|135|158|20|25|490|157|20|25|311|137|30|30|666|138|30|30|269|238|20|30|626|234|20|30|347|369|30|20|704|366|30|20";
		luo.Images_Id=20;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="172|287|20|20|527|289|20|20|122|141|25|19|479|141|25|15|289|119|15|50|645|125|15|50|352|269|20|30|715|266|20|30|203|123|55|15|560|123|55|15";
		luo.Images_Id=21;
		LevelData.Add(luo);
		luo= new ULevelUO();
		luo.DiffPoints="265|385|40|40|620|386|40|40|143|125|20|15|497|121|20|15|340|303|20|20|695|304|20|20|342|339|25|15|697|335|25|15|260|261|35|25|618|264|35|25";
		luo.Images_Id=22;
		LevelData.Add(luo);		
		luo= new ULevelUO();
		luo.DiffPoints="66|354|40|40|420|349|40|40|122|165|28|24|477|165|28|24|257|385|20|60|609|381|20|60|305|392|25|60|656|393|25|60|229|119|20|45|582|118|20|45";
		luo.Images_Id=23;
		LevelData.Add(luo);

		luo= new ULevelUO();
		luo.DiffPoints="53|218|12|60|409|225|12|60|88|146|20|20|456|146|20|20|207|298|20|20|572|292|20|20|329|173|25|25|689|172|25|25|387|228|20|25|744|236|20|25";
		luo.Images_Id=24;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="98|68|40|25|453|66|40|25|163|405|150|40|518|406|150|40|291|408|45|35|642|406|45|35|226|142|25|25|581|142|25|25|364|262|60|70|715|265|60|70";
		luo.Images_Id=25;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="119|230|40|32|475|231|40|32|54|204|15|40|410|202|15|40|92|411|90|22|451|410|90|22|295|280|25|25|653|279|25|25|56|291|20|18|413|290|20|18";
		luo.Images_Id=26;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="178|256|40|60|533|263|40|60|251|181|80|40|608|179|80|40|385|193|30|22|738|192|30|25|310|333|35|40|669|333|35|40|65|297|24|40|422|302|24|40";
		luo.Images_Id=27;
		LevelData.Add(luo);

		luo= new ULevelUO();
		luo.DiffPoints="152|285|45|20|509|284|45|20|302|257|50|30|659|262|50|30|385|144|25|40|741|145|25|40|220|72|35|40|586|74|35|40|104|386|50|30|459|391|50|30";
		luo.Images_Id=28;
		LevelData.Add(luo);
		luo= new ULevelUO();
		luo.DiffPoints="59|190|30|25|418|186|30|25|377|368|40|30|734|369|40|30|331|125|30|80|688|120|30|80|114|125|35|40|473|131|35|40|142|306|35|25|498|310|35|25";
		luo.Images_Id=29;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="73|244|40|25|427|243|40|25|367|392|25|60|722|389|25|60|348|273|30|30|703|271|30|30|216|247|35|40|569|244|35|40|89|376|35|40|446|376|35|40";
		luo.Images_Id=30;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		// Images_Id 31 is the other entry that has thirty-two integers instead of forty.
		luo.DiffPoints="74|387|30|40|427|386|30|40|360|186|25|40|718|179|25|40|305|306|80|40|664|306|80|40|147|216|50|40|505|216|50|40";
		luo.Images_Id=31;
		LevelData.Add(luo);

		 luo= new ULevelUO();
		luo.DiffPoints="55|396|16|60|410|395|16|60|140|112|30|50|496|108|30|50|229|377|60|40|588|381|60|40|62|245|30|40|418|247|30|40|386|233|20|40|742|232|20|40";
		luo.Images_Id=32;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="66|298|30|20|422|295|30|20|281|177|15|20|636|178|15|20|366|163|60|60|721|158|60|60|62|211|30|30|418|196|30|30|156|196|20|40|510|201|20|40";
		luo.Images_Id=33;
		LevelData.Add(luo);
		luo= new ULevelUO();
		luo.DiffPoints="145|383|120|40|505|389|120|40|245|288|60|100|606|288|60|100|350|297|80|60|713|301|80|60|76|205|60|80|439|208|60|80|304|396|40|60|660|393|40|60";
		luo.Images_Id=34;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="62|352|30|30|417|347|30|30|128|204|40|40|484|202|40|40|333|314|50|30|690|318|50|30|373|156|50|70|727|147|50|70|167|237|30|40|522|233|30|40";
		luo.Images_Id=35;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="89|122|40|30|444|126|40|30|171|388|80|40|527|386|80|40|309|353|30|30|666|357|30|30|365|410|50|30|718|409|50|30|173|268|50|30|532|270|50|30";
		luo.Images_Id=36;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="59|77|25|30|415|81|25|30|198|112|20|40|553|112|20|40|382|394|30|30|738|391|30|30|314|117|60|60|679|131|60|60|153|188|20|20|507|188|20|20";
		luo.Images_Id=37;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="59|245|25|30|410|252|25|30|261|152|20|20|615|152|20|20|387|366|20|30|743|370|20|30|348|250|60|20|704|246|60|20|167|394|100|50|519|394|100|50";
		luo.Images_Id=38;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="64|88|35|70|421|89|35|70|122|234|20|20|477|227|20|20|387|407|20|40|743|406|20|40|319|114|40|50|680|120|40|50|179|406|30|40|536|403|30|40";
		luo.Images_Id=39;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="57|376|20|50|413|371|20|46|196|238|25|60|557|233|25|60|233|368|80|15|592|367|80|15|232|138|30|30|584|132|30|30|362|307|20|70|721|307|20|70";
		luo.Images_Id=40;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="102|112|24|24|458|111|24|24|376|138|26|26|731|140|26|26|198|231|45|25|547|229|45|25|238|115|26|26|594|112|26|26|293|246|20|30|647|249|20|25";
		luo.Images_Id=41;
		LevelData.Add(luo);

		luo= new ULevelUO();
		luo.DiffPoints="67|371|35|70|424|374|36|70|373|143|40|60|728|153|40|60|189|327|45|30|539|333|45|30|191|130|30|30|544|131|30|30|383|409|24|30|738|411|24|25";
		luo.Images_Id=42;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="141|66|25|30|498|66|25|30|278|221|20|20|631|220|20|20|372|198|45|80|731|221|45|80|139|139|20|20|499|142|20|20|249|290|60|65|602|293|60|65";
		luo.Images_Id=43;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="217|191|25|30|574|191|25|30|135|266|35|100|487|266|35|100|380|311|30|40|739|316|30|40|58|183|20|24|412|183|20|24|308|148|20|20|666|161|20|20";
		luo.Images_Id=44;
		LevelData.Add(luo);

		luo= new ULevelUO();
		luo.DiffPoints="260|134|20|30|616|139|20|30|195|405|40|40|550|406|40|40|299|297|30|40|654|303|30|40|65|185|40|35|424|190|40|35|340|200|30|20|698|200|30|20";
		luo.Images_Id=45;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="239|103|40|50|601|97|40|50|381|378|30|30|739|373|30|30|62|173|35|55|417|183|35|55|57|415|20|20|413|415|20|20|101|274|40|30|446|271|40|30";
		luo.Images_Id=46;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="92|374|30|25|449|373|30|25|241|294|30|30|596|290|30|30|134|108|35|25|496|108|35|25|232|202|40|35|594|198|40|35|74|245|50|25|428|245|50|25";
		luo.Images_Id=47;
		LevelData.Add(luo);

		luo= new ULevelUO();
		luo.DiffPoints="216|312|70|60|570|313|70|60|64|318|50|50|423|320|50|50|132|159|50|50|489|159|50|50|293|159|45|45|649|164|45|45|373|235|50|50|731|234|50|50";
		luo.Images_Id=48;
		LevelData.Add(luo);
		luo= new ULevelUO();
		luo.DiffPoints="228|229|30|30|583|230|30|30|63|90|30|30|413|89|30|30|219|154|30|30|571|155|30|30|386|73|20|45|744|76|20|45|364|210|60|80|724|205|60|80";
		luo.Images_Id=49;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="99|165|30|80|453|165|30|80|86|260|30|30|447|261|30|30|266|232|30|30|623|234|30|30|162|85|25|60|523|83|25|60|382|126|30|40|738|122|30|40";
		luo.Images_Id=50;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="103|144|30|30|456|136|30|30|172|186|30|40|525|186|30|40|321|353|50|50|674|353|50|50|385|248|25|30|741|247|25|30|277|192|30|40|621|191|30|40";
		luo.Images_Id=51;
		LevelData.Add(luo);

		luo= new ULevelUO();
		luo.DiffPoints="70|243|40|40|445|245|40|40|196|135|40|30|552|135|40|30|205|260|50|45|563|270|50|45|362|299|40|20|723|304|40|20|92|383|30|20|450|386|30|20";
		luo.Images_Id=52;
		LevelData.Add(luo);
		
		 luo= new ULevelUO();
		luo.DiffPoints="367|106|45|70|723|106|45|70|206|122|50|70|560|120|50|70|151|260|30|45|503|259|30|45|311|360|30|40|667|367|30|40|58|307|30|20|417|303|30|20";
		luo.Images_Id=53;
		LevelData.Add(luo);
		
		luo= new ULevelUO();
		luo.DiffPoints="291|71|30|30|647|68|30|30|139|260|20|20|493|260|20|20|59|217|25|35|414|213|25|35|387|285|20|30|739|282|30|30|58|336|30|20|413|336|30|20";
		luo.Images_Id=54;
		LevelData.Add(luo);
		// total_level comes from the list size, 55 with the entries above. Adding or removing a
		// block therefore changes it without any other edit here.
		LevelConfig.total_level=LevelData.Count;
	}
	/// <summary>
	/// Sums seconds, minutes·60, hours·3600 and month·2,592,000 (a 30-day month in seconds),
	/// leaving out day and year. At 14:05:07 in March the result is 7 + 300 + 50,400 + 7,776,000 =
	/// 7,826,707. The same clock time on two days of one month gives the same value. The value
	/// drops by 86,399 from 23:59:59 to midnight, and December to January falls by 28,512,000 plus
	/// the time-of-day change. The December maximum, 31,190,399, fits in an int.
	/// </summary>
	public static int GetTimes(){
		DateTime currentTime = DateTime.Now;
		// DateTime.Now is local time, so a time-zone or daylight-saving change also moves the
		// result.
		return currentTime.Second+currentTime.Minute*60+currentTime.Hour*3600+currentTime.Month*30*24*3600;
	}	
}
