/*
 * Plays background music and sound effects from clips under Resources/sound and keeps the on/off
 * settings in PlayerPrefs. The names login, town and battle count as music and every other name as
 * an effect, and play checks the matching BGMOpen or SoundEffectOpen flag plus the per-user
 * isPlaySound flag before loading a clip. The current music host is kept in bgmGo so that turning
 * music off can destroy it, and turning it back on picks a track from the loaded scene.
 * BattleAudioCtrl switches both flags and the UI AudioListener together.
 */
using System;
using UnityEngine;

public class SoundManager
{

    public const string login = "login";
    public const string town = "town";
    public const string battle = "battle01Bgm";   //这个命名错误   其实是战斗通用bgm

    #region 战斗音效
    public const string fightWin = "fightWin";
    public const string fightFail = "fightFail";
    public const string getHero = "getHero";
    public const string getThings = "getThings";
	public const string heroUpLevel = "heroUpLevel";
	public const string mouseClick = "mouseClick";
	public const string panelClose = "panelClose";
	public const string panelOpen = "panelOpen";
	public const string playerUpLevel = "playerUpLevel";
	public const string transformBattle = "transformBattle";

	#endregion

    /// <summary>
    /// Host of the music started last by play; the BGMOpen setter destroys it when music is
    /// switched off.
    /// </summary>
    static GameObject bgmGo = null; 
    /// <summary>
    /// 是否开启声音
    /// </summary>
    public static bool isPlaySound
    {
        get
        {
            if (GlobalDataManager.player == null)
            {
                return true;
            }
            // The key is the user id followed by "sound", so each account keeps its own setting; a
            // missing key reads as empty and therefore as on.
            string temp = PlayerPrefs.GetString(GlobalDataManager.player.userId + "sound");

            return temp == "1" || string.IsNullOrEmpty(temp);
        }
        set
        {
            // The setter dereferences player, so it needs a logged-in player; switching off also
            // strips the AudioSource from the system object.
            PlayerPrefs.SetString(GlobalDataManager.player.userId + "sound", value ? "1" : "0");
            if (value == false)
            {
                remveSound();
            }
        }
    }

    private static void remveSound()
    {


        // Only the object named SystemManager.sys_name is searched; hosts created by play keep
        // their sources.
        string[] list = new string[] { SystemManager.sys_name };

        foreach (string item in list)
        {
            GameObject obj = GameObject.Find(item);
            if (obj != null)
            {
                AudioSource audios = obj.GetComponent<AudioSource>();
                if (audios != null)
                    GameObject.Destroy(audios);
            }
        }


    }

    public static void clickSound()
    {
        if (isPlaySound)
        {
            play(mouseClick, null);
        }

    }


    public static void play(string name, int time)
    {
        play(name, null);
    }
    /// <summary>
    /// 默认播放按钮音效，程序不用管
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    public static void play(string name, GameObject parent = null,bool loop=false ,bool isDestory=true)
    {


        // The two checks route by name: with music off the three music names return early, and
        // with effects off every other name does.
        if (BGMOpen == false)
        {
            if (name.Equals(login) || name.Equals(town) || name.Equals(battle))
            {
                return;
            }
        }


        if (SoundEffectOpen == false)
        {
            if (!name.Equals(login) && !name.Equals(town) && !name.Equals(battle))
            {
                return;
            }

        }

        if (parent == null)
        {
            parent = new GameObject();

            
        }
        
        if (isDestory == false)
        {
            // Without this the host is destroyed with the current scene; a host supplied by the
            // caller is marked as well.
            GameObject.DontDestroyOnLoad(parent); //场景里有DontDestoryOnLoad属性，所以要么给音频加上destory属性，要么将用此类添加音效的管子搞成DontDestoryOnLoad属性 
            // 方便跨场景播放音乐
        }

        // Any name containing "guide" replaces the previous guide host at once, so only one guide
        // sound exists; this runs before the isPlaySound check, so the reference moves even when
        // nothing plays.
        if (name.IndexOf("guide") != -1)
        {
            if (guideSoundObj != null)
            {
                GameObject.DestroyImmediate(guideSoundObj);
            }

            guideSoundObj = parent;

        }
        if (parent != null && isPlaySound)
        {
            AudioClip clip = ResManager.getRes("sound/" + name) as AudioClip;
            
            if (clip == null)
            {
                return;
            }

            if (parent.GetComponent<AudioSource>() == null) {

				
				parent.AddComponent<AudioSource>();
			}

			parent.audio.clip = clip;
            parent.audio.loop = loop;
            // Looping sounds play at half volume and stay until destroyed elsewhere; one-shot
            // hosts destroy themselves after clip.length seconds, and that includes a
            // caller-supplied parent.
            if (loop)
	        {
		        parent.audio.volume =0.5f;
	        }
            else
	        {
		        GameObject.Destroy(parent, clip.length);
	        }
			if(name.Equals(login)|| name.Equals(town) || name.Equals(battle))
			{
				if (BGMOpen==true)
				{
					parent.audio.Play();
				}
				// bgmGo is set even when playback was skipped, so a later switch-off still
				// destroys this host.
				bgmGo = parent;
				
			}
			else 
			{
				if(SoundEffectOpen == true)
                {
                    parent.audio.Play();
                }
			}

			// Hosts are renamed sound_ plus the clip name, except when the clip name equals
			// SystemManager.sys_name.
			if(name != SystemManager.sys_name)
			parent.name = "sound_" + name;
		}

	}

	static AudioListener audioListener=null;
	static GameObject guideSoundObj=null;//引导音效

	/// <summary>
	/// 战斗音频控制器
	/// </summary>
	/// <param name="open">If set to <c>true</c> open.</param>
	public static void BattleAudioCtrl(bool open)
	{
		if (audioListener==null)
		{
			// The listener is looked up once under GameUiHandler and then cached for later calls.
			audioListener = GameUiHandler.instance.GetComponentInChildren<AudioListener>();
		}

		// The chained assignment sets the listener, then runs the BGMOpen and SoundEffectOpen
		// setters, so both PlayerPrefs flags are written and music is destroyed or restarted; the
		// values stay after the battle until set again.
		SoundEffectOpen = BGMOpen = audioListener.enabled = open;
	}
    /// <summary>
    /// 是否打开背景音乐
    /// </summary>
    public static bool BGMOpen
    {
        get
        {
            // A missing key means on, so music plays by default when the setting has never been
            // written.
            if (PlayerPrefs.HasKey("musicCtrl"))
            {
                return PlayerPrefs.GetInt("musicCtrl") == 1;
            }
            return true;
        }
        set
        {
            PlayerPrefs.SetInt("musicCtrl", value ? 1 : 0);

            if (value==false)
            { 
                GameObject.Destroy(bgmGo);
                bgmGo =null;
                // Unloading releases the music clip once its host has been destroyed.
                Resources.UnloadUnusedAssets();
                           
            }
            else {
                // Example: switching music on in the town or JJC_xuece scene plays the town track,
                // the zhaohuan and zhaohuanshi scenes get the login track, and any other scene
                // gets the battle track, each looped.
                if (Application.loadedLevelName.Equals(town) || Application.loadedLevelName.Equals(SceneName.JJC_xuece.ToString()))
                {
                    play(town, null, true,true);
                }
                else if (Application.loadedLevelName.Equals(SceneName.zhaohuan.ToString()) || Application.loadedLevelName.Equals(SceneName.zhaohuanshi.ToString()))
                {
                    play(login, null, true,true);
                }
                else
                {
                    play(battle, null, true,true);
                }
            }
        }
    }

    /// <summary>
    /// 是否打开音效
    /// </summary>
    public static bool SoundEffectOpen
    {
        get
        {
            if (PlayerPrefs.HasKey("musicEffCtrl"))
            {
                return PlayerPrefs.GetInt("musicEffCtrl") == 1;
            }
            return true;
        }
        set
        {
            PlayerPrefs.SetInt("musicEffCtrl", value ? 1 : 0);
        }
    }

}
