/*
 * Android bridge for ads and exit. A persistent single instance forwards typed ad requests and the
 * back key's quit request to methods on the running Unity activity through the Java bridge. Some
 * choices depend on a channel symbol. It also logs ad callbacks sent back by method name, and off
 * Android the requests only log or do nothing.
 */
using UnityEngine;

public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// Java object that ShowToast, showAd and the InitializeAds helpers call into.
    /// </summary>
    AndroidJavaObject ao;
    private static SDKManager instance;

    /// <summary>
    /// Channel symbol that selects the branch for ad type 7 and the back-key path.
    /// </summary>
    private string symbol = "OPPO";
    private string[] adnum_1 = new string[4];
    private string[] adnum_2 = new string[4];

    /// <summary>
    /// Returns the instance registered in Awake, first creating one on its own GameObject when none
    /// exists.
    /// </summary>
    public static SDKManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("SDKManager").AddComponent<SDKManager>();
        }
        return instance;
    }

    void Awake()
    {
        
        // A fixed name lets native code address this object by name when it sends callbacks.
        gameObject.name = "SDKManager";
        // The first instance persists across scene loads; any later copy, e.g. from reloading the
        // scene that holds it, is destroyed at once with its GameObject.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }

    void Start()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            // Keeps the running Unity activity for ShowToast and showAd.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
            {
                ao = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }
    }


    private void Update()
    {
        //监听安卓系统返回键
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // On Android the back button arrives as Escape, so this path handles the system back
            // press.
            Quit_Unity();
        }
    }

    void InitializeAds(string Method, AndroidJavaObject ao, string adId, string openId, int gravity, int limit)
    {
        // Calls the Java method named by Method on ao, passing ao itself as the first argument,
        // then the ad settings.
        ao.Call(Method, ao, adId, openId, gravity, limit);
    }

    void InitializeAds2(string Method, AndroidJavaObject ao, string[] adId, string openId, int gravity, int limit)
    {
        // Same as InitializeAds, but sends an array of ad ids.
        ao.Call(Method, ao, adId, openId, gravity, limit);
    }

    
    public void ShowToast(string msg = "")
    {
        ao.Call("showToast", new object[] { msg });
    }

    public void showAd(int ID = 0)
    {
        // Asks Java for the channel name; each listed case only breaks, so no ad is shown from
        // here.
        switch (ao.Call<string>("getChannel")) 
        {
            case "oppo":
                break;
            case "vivo":
                break;
            case "4399":
                break;
        }
    }

    /// <summary>
    /// 调用广告;
    /// 1显示banner；2关闭banner；
    /// 3显示插屏inter；4原生插屏natactive；5显示激励视频reward；
    /// </summary>
    public void AdShowRequest_Unity(ushort Type, int ID = 0)
    {
        // Types 1 and 2 show and close the banner; 3 and 4 call two interstitial methods; 5 calls
        // a rewarded video; 6 calls a native interstitial; 7 depends on symbol. Any other value
        // does nothing, and ID is forwarded only for types 3 to 7.
        Debug.Log("调用广告了     " + Type + "   " + ID);
        // Off Android only the log line above runs.
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                // currentActivity is the running Unity activity; each U-prefixed method called
                // below must exist on it.
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                if (jo != null)
                {
                    if (Type == 1)
                    {
                        jo.Call("UShowBanner");
                    }
                    else if (Type == 2)
                    {
                        jo.Call("UCloseBanner");
                    }
                    else if (Type == 3)
                    {
                        Debug.Log("执行插屏   " + ID);
                        jo.Call("UShowInterstitialAd", ID);
                    }
                    else if (Type == 4)
                    {
                        jo.Call("UShowInterstitialAd2", ID);
                    }
                    else if (Type == 5)
                    {
                        Debug.Log("执行激励视频：" + ID);
                        jo.Call("UShowReward", ID);
                    }
                    else if (Type == 6)
                    {
                        Debug.Log("执行原生插屏：" + ID);
                        jo.Call("UShowNativeInterstitialAd", ID);
                    }
                    else if(Type == 7)
                    {
                        // One channel gets the multiple native interstitial and the other falls
                        // back to the plain interstitial; any other symbol does nothing.
                        if (symbol == "OPPO")
                        {
                            Debug.Log("执行一对多原生插屏：" + ID);
                            jo.Call("UShowMultipleNativeInterstitialAd", ID);
                        }
                        else if (symbol == "VIVO")
                        {

                            Debug.Log("执行插屏   " + ID);
                            jo.Call("UShowInterstitialAd", ID);
                        }
                    }
                }
            }
        }
    }


    public void Quit_Unity()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                if (jo != null)
                {
                    if (symbol == "VIVO")
                    {
                        // A false result falls through to UQuitGame below, the same path every
                        // other channel takes.
                        bool isExit = jo.Call<bool>("UBackPressed", jo);
                        Debug.Log("这里是测试代码Quit_Unity中isExit的值为：" + isExit);
                        if (isExit)
                        {
                            //执行到这段代码段表明调用显示VIVO自己的退出对话框了
                            return;
                        }
                    }
                    // Passes the activity into its own quit method.
                    jo.Call("UQuitGame", jo);
                }
            }
        }

    }



    // (弹出窗广告就绪回调方法)
    public void onAdReady(object obj)
    {

        // These callbacks only log the payload they receive and change no state.
        print("WD_LOG--onAdReady--obj:" + obj);
    }
    // (弹出窗关闭回调方法)
    public void onAdClose(object obj)
    {

        print("WD_LOG--onAdClose--obj:" + obj);
    }
    // (弹出窗广告显示回调方法)
    public void onAdShow(object obj)
    {

        print("WD_LOG--onAdShow--obj:" + obj);

    }
    // (弹出窗广告播放失败回调方法)
    public void onAdFailed(object obj)
    {

        print("WD_LOG--onAdFailed--obj:" + obj);
    }
    // (弹出窗广告点击回调方法)
    public void onAdClick(object obj)
    {

        print("WD_LOG--onAdClick--obj:" + obj);
    }

    /// <summary>
    /// Accepts a message and does nothing with it.
    /// </summary>
    public void onShowMsg(object obj)
    {

    }
}
