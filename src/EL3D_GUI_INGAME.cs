/*
 * Sends a finished level's time for the local social user to a score server, then fetches that
 * user's stored time and rank and shows them as goal text. postScore always chains into
 * retrieveScore once its request ends. The loading flag stays true from the post until
 * retrieveScore finishes. The fields lastTime, recordTxt and previousRankText carry results
 * between the two coroutines and the display. LaunchAd opens an Android interstitial, and Round
 * trims floats to a given number of decimals.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class EL3D_GUI_INGAME : MonoBehaviour
{
    /// <summary>
    /// Stored time for the level: -1 after a failed or rejected fetch, 0 shown as a greeting, and a
    /// positive value shown as the goal.
    /// </summary>
    float lastTime;
    public Camera mainCamera;
    public Camera frontCamera;
    public Rigidbody speedref;
    public GUIText speedtxt;
    public GUIText timetxt;
    public GUIText goaltxt;
    public GUITexture panel;
    public Texture2D restart;
    public Texture2D view;
    public Texture2D menu;
    public Texture2D nextlevel;
    public Texture2D sendScore;
    public AudioClip btnClick;
    public AudioClip receiveTxtSnd;
    public AudioClip errorSnd;
    public AudioClip desintegrationTrauma;
    public AudioClip endgame;
    public string serveur;
    public GUISkin customSkin;
    public AudioClip levelMusic;
    public Light globallight;
    public Rigidbody head_joint;
    public Rigidbody sled_joint;
    public GameObject nightvision_object;
    public GameObject hat_object;
    public GameObject balloons_object;
    private int timeout;
    private int timeoutinc;
    private bool thirdPersonView;
    private bool frontView;
    private bool scoreSubmitted;
    private bool endGameDone;
    private string recordTxt;
    private float lastSpeedValue;
    private string playername;
    private string password;
    private float timeNow;
    private bool loading;
    private GUIStyle TextStyle;
    private bool desintegrated;
    private string previousRankText;
    [NonSerialized]
    static EL3D_GUI_INGAME s_Controller;
    private bool roadrunner;
    public Font myFont;
    public Font myLittleFont;
    [NonSerialized]
    static AndroidJavaObject jo;
    [NonSerialized]
    static int iTime;

    public EL3D_GUI_INGAME()
    {
        timeout = 800;
        thirdPersonView = true;
        recordTxt = "New personnal record!";
        playername = string.Empty;
        password = string.Empty;
        TextStyle = new GUIStyle();
    }

    public virtual void LaunchAd()
    {
        // An interstitial is shown only when none of the three unlockables' availability flags is
        // set.
        if (!GameSaveLoad.available_nightvision && !GameSaveLoad.available_gasballoons && !GameSaveLoad.available_cap)
        {
            jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
            jo.Call("displayInterstitial");
        }
    }

    public virtual float Round(float value, int digits)
    {
        // Round(3.14159, 2) multiplies by 100 to get 314.159, rounds it to 314, then divides back
        // to 3.14; Mathf.Round sends exact halves to the even integer.
        float mult = Mathf.Pow(10, digits);
        return Mathf.Round(value * mult) / mult;
    }

    public virtual IEnumerator postScore(int level, float time)
    {
        string url = "http://" + serveur + "/dev/el3d/postScore.php?id=";
        url = url + WWW.EscapeURL(Social.localUser.id) + "&level=";
        url = url + level + "&time=";
        url = url + time;
        WWW hs_post = new WWW(url);
        // Set here but cleared only at the end of retrieveScore, which this coroutine always
        // starts.
        loading = true;
        yield return hs_post;
        if (!string.IsNullOrEmpty(hs_post.error))
        {
            Debug.LogError(hs_post.error);
            recordTxt = "There was an error posting the high score: " + hs_post.error;
            audio.PlayOneShot(errorSnd);
        }
        else 
        {
            audio.PlayOneShot(receiveTxtSnd);
            recordTxt = Social.localUser.userName;
            scoreSubmitted = true;
            // Success keeps the just-posted time as the goal until retrieveScore overwrites
            // lastTime on every one of its paths.
            lastTime = timeNow;
        }

        // Runs on both paths, so the goal and rank refresh even after a failed post.
        StartCoroutine(retrieveScore(level));
    }

    public virtual IEnumerator retrieveScore(int level)
    {
        string url = "http://" + serveur + "/dev/el3d/retrieveScore.php?id=";
        url = url + WWW.EscapeURL(Social.localUser.id) + "&level=";
        url = url + level;
        WWW hs_post = new WWW(url);

        loading = true;
        yield return hs_post;
        if (!string.IsNullOrEmpty(hs_post.error))
        {
            Debug.LogError(hs_post.error);
            recordTxt = "There was an error retrieving the high score: " + hs_post.error;
            lastTime = -1;
            audio.PlayOneShot(errorSnd);
        }
        else
        {
            if (!hs_post.text.StartsWith("Wrong"))
            {
                // A reply such as "42.5:3:10" gives a goal of 42.5 and "You are ranked #3 of 10
                // players."
                string[] txt = hs_post.text.Split(':');
                lastTime = UnityBuiltins.parseFloat(txt[0]);

                if (txt.Length > 2 && !txt[1].Equals(string.Empty) && !txt[2].Equals(string.Empty))
                {
                    previousRankText = "You are ranked #" + txt[1] + " of ";
                    previousRankText = previousRankText + txt[2] + " players.";

                    // Rank 1 calls firstOne; otherwise, a rank equal to the player count (last
                    // place) calls lastOne.
                    if (txt[1] == "1")
                        GameSaveLoad.firstOne(); else
                        if (txt[1] == txt[2])
                            GameSaveLoad.lastOne();
                }
                else
                    previousRankText = string.Empty;
            }
            else
            {
                lastTime = -1;
                audio.PlayOneShot(errorSnd);
            }

            Debug.Log("retrieveScore TEXT " + hs_post.text);

            // A network error skips this block, so the goal text keeps its old value; here any
            // negative value, such as -1, shows Loading...
            if (lastTime == 0)
                goaltxt.text = "Good luck " + Social.localUser.userName + "!"; else
            if (!(lastTime <= 0))
                goaltxt.text = "Goal: " + lastTime + " secs"; else
                goaltxt.text = "Loading...";
        }

        // Cleared on every path, including network errors.
        loading = false;
    }

    public virtual void stopMusic()
    {
        audio.Stop();
    }

    public virtual void Main()
    {
    }
}
