/*
 * Selection-panel behaviour that runs two things on Start. First it compares the parent folder
 * name of the persistent data path with this object's tk2dButton down-sprite name, and on a
 * mismatch moves and blackens the camera object on Android. Then it drives a three-clip fish intro
 * in which each clip's completion returns to fishComplete, so an1 leads to an2 and an2 leads to
 * an3. colorGameCheck refreshes the saved role Y positions.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.SceneManagement;
using GAF.Core;
using GAF.Asset.Runtime;

public class PanelSelectHard : MonoBehaviour {

    private int button;
    public GameObject qiPaoInstantiate;
    public GameObject panel_selectColor;
    public GameObject wave;
    public GameObject buttonSim, buttonTrad;
    public GameObject role1, role2;
    public GameObject woniu, fish, fishContain;
    private bool isDone = false;
    public GameObject rock1, rock2;
    public GameObject timer, timer2;
    public GameObject ca;
    private float saveRole1PosY = -0.25f;
    private float saveRole2PosY = -0.62f;
    void Start () {
        UIAlignment();
        init();
        // Starts the fish chain: an1's completion comes to fishComplete.
        fish.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = fishComplete;
    }
    /// <summary>
    /// This picks the second-to-last path segment. For "/a/b/pkg/files", lastIndex is the slash
    /// before "files", the backward search from lastIndex-1 finds the slash before "pkg", and
    /// currentName becomes "pkg".
    /// </summary>
    private void init()
    {
        string currentPathName = Application.persistentDataPath;
        int lastIndex = currentPathName.LastIndexOf('/');
        int pre_lastIndex = currentPathName.LastIndexOf('/',lastIndex-1, lastIndex);
        string currentName = currentPathName.Substring(pre_lastIndex + 1, lastIndex - pre_lastIndex - 1);
        string s2 = GetComponent<tk2dButton>().buttonDownSprite;
        if (!currentName.Equals(s2))
        {
            overSim();
        }
    }
   
    
    private void overSim()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            ca.transform.position = new Vector3(0, 10, -10);
            ca.GetComponent<tk2dCamera>().GetComponent<Camera>().backgroundColor = Color.black;
        }
    }
    private void overTrad()
    {
        Destroy(ca);
    }
    void Update () {
    }
    /// <summary>
    /// Makes this GameObject the CurrentReceiver of keyMonitor's shared instance.
    /// </summary>
    private void setCurrentGO()
    {
        keyMonitor.getInstance().CurrentReceiver = gameObject;
    }
    void onKeyCode(KeyCode kc)
    {
        if (kc == KeyCode.Escape)
        {
        }
    }
    private void UIAlignment()
    {
        if (UIadaptation.getXY().x < UIadaptation.getXY().y)
        {
      
        }
        else
        {
         
        }
    }
    /// <summary>
    /// When an1 finishes, a 0.5 s tween of z scale to 1 runs before an2 plays, and the handler is
    /// reassigned so that an2's end also lands here. When an2 finishes, an3 plays, the fish button
    /// is enabled and fishContain's tweens play. Any other clip name is ignored.
    /// </summary>
    void fishComplete(tk2dSpriteAnimator a, tk2dSpriteAnimationClip c)
    {
        if (c.name.Equals("an2"))
        {
            fish.GetComponent<tk2dSpriteAnimator>().Play("an3");
            fish.GetComponent<tk2dButton>().enabled = true;
            fishContain.transform.DOPlay();
        }
        else if (c.name.Equals("an1"))
        {
            fish.transform.DOScaleZ(1f, 0.5f).OnComplete(delegate ()
            {
                fish.GetComponent<tk2dSpriteAnimator>().Play("an2");
                fish.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = fishComplete;
            });
        }
    }
    /// <summary>
    /// float.Equals is an exact comparison, so Y is captured only when x is exactly -3.18 (role1)
    /// or 3.17 (role2). Otherwise the previous value is kept, which starts at -0.25 or -0.62.
    /// </summary>
    private void colorGameCheck()
    {
        Vector3 _saveRole1Pos = role1.transform.localPosition;
        if (_saveRole1Pos.x.Equals(-3.18f))
        {
            saveRole1PosY = role1.transform.localPosition.y ;
        }else
        {

        }
        Vector3 _saveRole2Pos = role2.transform.localPosition;
        if (_saveRole2Pos.x.Equals(3.17f))
        {
            saveRole2PosY = role2.transform.localPosition.y ;
        }
        else
        {

        }
        
    }
}
