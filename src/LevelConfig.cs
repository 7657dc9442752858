/*
 * Keeps level-selection state in static fields, which every caller shares, and has init build a
 * list of four maps. Each map entry is a string of numbers separated by '|' and is stored as raw
 * text, so readers must split and parse it. The constructor does nothing, and map stays null until
 * init runs, so init must be called before map is read.
 */
using UnityEngine;
using System.Collections;


public class LevelConfig
{
    
    /// <summary>
    /// init never assigns this, so it keeps its default of 0 until other code sets it.
    /// </summary>
    public static int total_level;
    public static int curentPageMaxIndex = 1;
    /// <summary>
    /// A list of lists. Index 0 holds map1Config's 14 strings, index 1 map2Config's 18, index 2
    /// map3Config's 24 and index 3 map4Config's 12, in the order they are added.
    /// </summary>
    public static ArrayList map;
  /// <summary>
  /// This field and the next two start at -1 instead of the default 0, and keep that value until
  /// some caller assigns them.
  /// </summary>
  public static int unlock_level = -1;
  public static int before_level = -1;
  public static int current_level = -1;
  public static int map_num = 1;
    
    /// <summary>
    /// An empty constructor: all the data is static, so an instance carries nothing of its own.
    /// </summary>
    public LevelConfig()
    {
    }
    
    public static void init()
    {
    // A fresh list is made on each call, so calling init again drops the earlier maps instead of
    // adding a second copy after them.
    map = new ArrayList();
    // Some entries have decimal values and some do not. Entries are added in sequence, so their
    // order in the list is the order of the Add calls.
    ArrayList map1Config = new ArrayList();
    map1Config.Add("141|234|160.35|206|167.7|189");
    map1Config.Add("196.8|158|234.15|153|237.9|130|254.85|114");
    map1Config.Add("285.2|83|328.7|92|343.75|105|358.5|119|379.5|119");
    map1Config.Add("420.45|104|460.25|118|484.45|111|507.3|109|532.65|113|555.75|120|575|132|590.1|144");
    map1Config.Add("630.6|143|628.6|183");
    map1Config.Add("612.8|213|645.4|241|660.55|256|671.15|279|678|301|676|327|667.35|349");
    map1Config.Add("637.85|371|607.5|355");
    map1Config.Add("571.95|330|540.5|312|525.9|300|503.4|292|482.3|289");
    map1Config.Add("447.3|269|445|305|457.1|322|467.1|338");
    map1Config.Add("485|368|453.75|396|427.5|404|398|406|372.6|400|349.05|391|324.9|378");
    map1Config.Add("290.1|358|288.15|329|292.35|312");
    map1Config.Add("297.8|273|254.9|304");
    map1Config.Add("209.8|314|181.95|350|163.35|367");
    // The last entry of map1 holds only two numbers, fewer than most other entries.
    map1Config.Add("133.8|388");
    // Each map list is added only after all its entries, so every map is complete once init
    // returns.
    map.Add(map1Config);
    
    ArrayList map2Config = new ArrayList();
    map2Config.Add("140|190|179|189|201|184|220|176");
    map2Config.Add("251|151|284|146|303|138|324|126|337|110");
    map2Config.Add("368|83|396|105|411|119");
    map2Config.Add("449|118|481|133");
    map2Config.Add("516|137|550|157");
    map2Config.Add("558|192|594|181|614|177");
    map2Config.Add("652|185|658|218|658|236");
    map2Config.Add("658|272|617|263|597|268|583|281");
    map2Config.Add("563|310|526|292");
    map2Config.Add("493|267|457|279|449|297");
    map2Config.Add("464|328|492|349|496|369");
    map2Config.Add("494|404|449|401|421|391|396|374");
    map2Config.Add("366|352|359|317|356|296");
    map2Config.Add("352|259|316|268");
    map2Config.Add("276|263|251|295");
    map2Config.Add("229|320|211|348");
    map2Config.Add("180|366|217|383|239|388");
    map2Config.Add("279|389");
    map.Add(map2Config);
    
    ArrayList map3Config = new ArrayList();
    map3Config.Add("137|195|147|226|152|240");
    map3Config.Add("161|271|174|302|182|320");
    map3Config.Add("194|350|218|371|231|385|249|394");
    map3Config.Add("284|394|319|401|337|401|358|399");
    map3Config.Add("391|388|425|379|438|367");
    map3Config.Add("475|350|512|358");
    map3Config.Add("554|358|590|359|607|353");
    map3Config.Add("635|333|653|306");
    map3Config.Add("665|276|673|237");
    map3Config.Add("667|208|647|180");
    map3Config.Add("620|154|596|180|582|192");
    map3Config.Add("555|212|525|190");
    map3Config.Add("489|175|489|208|489|228");
    map3Config.Add("485|265|455|245|437|238");
    map3Config.Add("400|233|376|261");
    map3Config.Add("352|286|316|280");
    map3Config.Add("279|275|296|244|304|232");
    map3Config.Add("326|203|290|198|270|192");
    map3Config.Add("232|185|226|148");
    map3Config.Add("223|115|260|99");
    map3Config.Add("295|78|335|90|352|99");
    map3Config.Add("382|125|419|111|441|103");
    map3Config.Add("480|82|522|82|544|74");
    map3Config.Add("584|57");
    map.Add(map3Config);
    
    ArrayList map4Config = new ArrayList();
    map4Config.Add("208.85|374|237.35|385|254.35|390");
    map4Config.Add("281.85|391|289.35|371|304.35|363|324.35|360");
    map4Config.Add("342.85|334|347.35|317");
    map4Config.Add("367.85|299|399.35|315");
    map4Config.Add("430.85|314|463.35|313|487.35|311");
    map4Config.Add("520.85|297|481.35|297|456.35|288|443.35|270");
    map4Config.Add("423.85|241|402|223|385.35|212|369.35|196");
    map4Config.Add("339.85|176|373.35|169");
    map4Config.Add("405.85|150|434.35|145|447.35|137");
    map4Config.Add("473.85|116|495.35|142|510.35|149");
    map4Config.Add("529.85|166|526.35|192");
    map4Config.Add("521.85|208");
    map.Add(map4Config);
    
  } 
  
}
