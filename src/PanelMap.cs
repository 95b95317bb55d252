/*
 * Map-selection screen controller. On start it registers the screen with ADControl, takes key
 * input through keyMonitor, stretches the background on wide screens and subscribes to the
 * rest-panel callback. Each handler that loads another scene unsubscribes that callback first.
 */
using UnityEngine;

public class PanelMap : MonoBehaviour {
    public GameObject panelExitInstantiate;
    public GameObject bg;

	// Use this for initialization
	void Start () {
        ADControl.getInstance().ShowTableScreenEnum("MAP");
        keyMonitor.getInstance().CurrentReceiver = gameObject;
        if (UIadaptation.IsScreenAbove16_9)
        {
            // Only the x axis is stretched, by ScreenScale_Base16_9, so the background fills
            // screens wider than 16:9.
            bg.transform.localScale = new Vector3(UIadaptation.ScreenScale_Base16_9, 1, 1);
        }
        ADControl.getInstance().IsCanShowRest = true;
        // Every exit path (the three map handlers and onButtonBack) removes this handler before
        // loading a new scene.
        ADControl.getInstance().PanelRestShowCallBack += onPanelRestShow;
    }

    void onPanelRestShow()
    {
        // Rest display stays disabled while the exit panel is open; the "quit" branch below
        // restores both flags.
        ADControl.getInstance().IsCanShowRest = false;
        ADControl.getInstance().IsShow = true;
        GameObject panelExit = (GameObject)Instantiate(panelExitInstantiate);
        panelExit.GetComponent<PanelExit>().initDelegate("xiuxi", delegate(string paras)
        {
            // Any other result leaves the panel and flags unchanged.
            if (paras.Equals("quit"))
            {
                Destroy(panelExit);
                ADControl.getInstance().IsCanShowRest = true;
                ADControl.getInstance().IsShow = false;
            }
        });

    }
    void onKeyCode(KeyCode kc)
    {
        // Escape and A both act as the back button.
        if (kc == KeyCode.Escape || kc == KeyCode.A)
        {
            onButtonBack();
        }
    }

    void onMap1()
    {
        ADControl.getInstance().PanelRestShowCallBack -= onPanelRestShow;
        AudioManagerScript.getInstance().playOMAMapButton();
        Application.LoadLevel("menu1");
    }

    void onMap2()
    {
        ADControl.getInstance().PanelRestShowCallBack -= onPanelRestShow;
        AudioManagerScript.getInstance().playOMAMapButton();
        Application.LoadLevel("menu2");
    }

    void onMap3()
    {
        ADControl.getInstance().PanelRestShowCallBack -= onPanelRestShow;
        AudioManagerScript.getInstance().playOMAMapButton();
        Application.LoadLevel("menu3");
    }

    void onButtonBack()
    {
        ADControl.getInstance().PanelRestShowCallBack -= onPanelRestShow;
        AudioManagerScript.getInstance().playOMAButton();
        Application.LoadLevel("home");
    }
}
