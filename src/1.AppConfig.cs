/// <summary>
/// Static game-wide settings: prices, durations in seconds, frame rate, portal range, gift ids and
/// button command ids. The button ids are compared against UIParameterInfo.ButtonCMD in
/// HandleSystemCommonEvent. TaskFlashTotalSeconds works out to 1500 and OneDayTotalSeconds to
/// 86400.
/// </summary>
public class AppConfig  {

    //购买角色的费用
    public static int BuyRolePrice = 200;

    //所有任务闪烁的时长
    public static int TaskFlashTotalSeconds = 25 * 60;

    //1day是 指时间

    public static int OneDayTotalSeconds = 24 * 60*60;

    //提升苹果手机问题
    public static int TargetFrameRateIOS = 30;

    //游戏入口显示天数界面的起始界面
    public static float GamePortal_Start = 0.33f;
    //游戏入口显示天数界面的结束界面
    public static float GamePortal_End = 0.6f;

    //赠影角色id
    public static int DefaultGiftRoleID = 4;

    //赠影主题Id
    public static int DefaultGiftThemeID = 4;

    //开始游戏按钮
    public static int Button_1_StartGame = 1;
    //游戏设置按钮
    public static int Button_2_GameSetting = 2;
    //商店按钮
    public static int Button_3_Shop = 3;
    //其他游戏按钮
    public static int Button_4_OtherGame = 4;
    //进入主页
    public static int Button_5_GoMainPage = 5;

    //商店界面 看广告购买角色
    public static int Button_101_OpenADforShop = 101;

    //商店界面最大显示角色数量
    public static int ShopMaxRoleCount = 6;


}
