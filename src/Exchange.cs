using UnityEngine;

public class Exchange {
	
	/// <summary>
	/// 1 means on, 0 means off; restored from PlayerPrefs at startup.
	/// </summary>
	public static int bgSound = 1;//背景音乐开关
	
	public static int effectSound = 1;//音效开关
	
	public static GameObject visibleGO; //游戏显示对象
	
	// XOR key of the shared sound bundle; the boot object sets it from its tag.
	public static string soundKey = "unity4";
	
	public static bool isShowProductIcon = false;
	
	public static bool isPlayMovie = false;
	
	/// <summary>
	/// Selects the return menu: up to 199 menu1, 201–299 menu2, 301–399 menu3.
	/// </summary>
	public static int swfName = 0;
	
	//地下摇滚地图1位置
	public static float map1SavePosY = 0;
	
	//地下摇滚地图2位置
	public static float map2SavePosY = 0;
	
	//地下摇滚地图3位置
	public static float map3SavePosY = 0;
	
	//水晶宫(电影)采购界面、地下摇滚(翻翻看)界面是否弹出送钻
	public static bool isOpenPay = false;
	
}
