/*
 * Loads audio clips by name from cached asset bundles and plays them through the shared music and
 * sound-effect sources that DHMain provides. LoadSoundConfig must run first: it decrypts and
 * parses the sound XML, unloads and forgets every cached bundle, then rebuilds the table of preset
 * interface clips that PlaySoundEffectClip indexes or searches. The Create overloads turn an XML
 * entry, such as a per-character appear or dead sound, into an instance. Each instance plays by
 * having Active schedule its Play through the timer manager. Background music loops and is swapped
 * only when the clip changes, while effects play as one-shots that layer on one source.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Behave.Runtime;
using DHScripts;
using System.Xml;

/// <summary>
/// Each instance pairs one loaded clip with its playback settings and remembers the AudioSource it
/// was last activated on.
/// </summary>
public class DHSoundEffect
{
	//! 音效Clip
	public const string CST_SOUND_TRANSFER = "transfer";
	/// <summary>
	/// Clip names looked up in a bundle; initSoundEffectClip turns each into a preset, and
	/// PlaySoundEffectClip(string) matches callers' names against them.
	/// </summary>
	public const string CST_SOUND_CLICK_1 = "click1";
	public const string CST_SOUND_CLICK_2 = "click2";
	public const string CST_SOUND_CLICK_3 = "click3";			
	public const string CST_SOUND_SOLID = "solid";
	public const string CST_SOUND_UNLOCK = "unlock";
	public const string CST_SOUND_GOLD = "gold";
	public const string CST_SOUND_SCROLL = "scroll";
	public const string CST_SOUND_UNWIELD = "unwield";
	public const string CST_SOUND_LIQUID = "liquid";
	public const string CST_SOUND_EQUIP = "equip";
	public const string CST_SOUND_LEVELUP = "levelup";
	public const string CST_SOUND_TASK = "task";
	public const string CST_SOUND_IMPROVE = "improve";
	public const string CST_SOUND_INLAY = "inlay";
	public const string CST_SOUND_FORGE = "forge";
	public const string CST_SOUND_ERROR_1 = "error1";
	public const string CST_SOUND_ERROR_2 = "error2";
	public const string CST_SOUND_ERROR_3 = "error3";
	public const string CST_SOUND_BUFF = "buff";
	public const string CST_SOUND_CRASH_1 = "crash1";
	public const string CST_SOUND_CRASH_2 = "crash2";
	public const string CST_SOUND_PICKUP_1 = "pickup1";
	public const string CST_SOUND_PICKUP_2 = "pickup2";
	public const string CST_SOUND_SUCCESS_1 = "success1";
	public const string CST_SOUND_SUCCESS_2 = "success2";
	public const string CST_SOUND_SUCCESS_3 = "success3";
	public const string CST_SOUND_SUCCESS_4 = "success4";
	public const string CST_SOUND_TEAMATEIN = "teammatein";
	public const string CST_SOUND_TEAMATEOUT = "teammateout";
	public const string CST_SOUND_UPGRATE = "upgrade";
	public const string CST_SOUND_DICE = "dice";
	public const string CST_SOUND_SELL = "sell";
	public const string CST_SOUND_DRAGSKILLS = "dragskills";
	public const string CST_SOUND_CLEANUP = "cleanup";
	public const string CST_SOUND_IDENTIFY = "identify";
	public const string CST_SOUND_HEALTHPOT = "healthpot";
	public const string CST_SOUND_SUPERIMPROVE = "superimprove";
	public const string CST_SOUND_HIT = "hit";
	public const string CST_SOUND_GROUND = "ground";
	public const string CST_SOUND_11HIT = "11_hit";
	public const string CST_SOUND_12HIT = "12_hit";
	public const string CST_SOUND_13HIT = "13_hit";
	public const string CST_SOUND_SALVAGE_SUCC = "salvagesucc";
	public const string CST_SOUND_INHERIT_SUCC = "inheritsucc";
	public const string CST_SOUND_STAR_GOT = "starGot";
	public const string CST_SOUND_PUTIN_ONEKEY = "putinonekey";
	public const string CST_SOUND_SAVE = "save";
	public const string CST_SOUND_SKILL_READY = "skillready";
	//! 成员变量
	string m_path;
	/// <summary>
	/// Used as a wait before Play is scheduled, not as an offset into the clip.
	/// </summary>
	float m_startTime;
	float m_endTime;
	bool m_loop;
	/// <summary>
	/// Set by Active and read when the timer fires Play; Stop clears it.
	/// </summary>
	AudioSource m_sound;
	AudioClip m_clip;
	/// <summary>
	/// Read only through NotBreak; always false for looping sounds.
	/// </summary>
	bool m_notBreak;
	//! 构造函数
	public DHSoundEffect( string path, float startTime = 0, float endTime = 0, bool loop = false, bool notBreak = true, string assetName = "Sounds" ) {
		m_path = path;
		m_startTime = startTime;
		m_endTime = endTime;
		m_loop = loop;
		m_notBreak = notBreak;
		// Looping sounds are never marked notBreak, whatever the caller passes.
		if( m_loop ) m_notBreak = false;
	
		// Clamp so start is at least 0 and end is at least 0.1 past start; for example start 0,
		// end 0 gives end 0.1, and start 2, end 1 gives end 2.1.
		m_startTime = Mathf.Max( m_startTime, 0 );
		m_endTime = Mathf.Max( m_endTime, m_startTime + 0.1f );	
	
		// An empty path or bundle name skips loading and leaves m_clip null.
		if(!string.IsNullOrEmpty(m_path) && !string.IsNullOrEmpty(assetName))
		{
			AssetBundle bundle = null;
			// Bundles are opened once per name and shared by all instances until LoadSoundConfig
			// unloads them.
			if(!m_bundleDict.TryGetValue(assetName, out bundle))
			{
				string f = assetName + ".assetbundle";
				string pathFile = DHMacro.dataPath + Path.DirectorySeparatorChar + "assetbundles" + Path.DirectorySeparatorChar + f;
				// Prefer the copy under DHMacro.dataPath and fall back to the application's data
				// folder when that file is absent.
				if(!File.Exists(pathFile)) pathFile = Application.dataPath + Path.DirectorySeparatorChar + "assetbundles" + Path.DirectorySeparatorChar + f;
				
				bundle = AssetBundle.CreateFromFile(pathFile);
				// The result is cached even when null, so a missing bundle is not opened again
				// until the cache is cleared.
				m_bundleDict[assetName] = bundle;
			}
		
			if(bundle != null)
			{
				// Loads the asset whose name equals the path, typed as AudioClip.
				m_clip = (AudioClip)bundle.Load(m_path, typeof(AudioClip));
			}		
		}
	}
	
	/// <summary>
	/// Parsed sound config; null until LoadSoundConfig succeeds, and the document that Create(xe)
	/// reads values from.
	/// </summary>
	private static TBXML m_xmlDoc = null;	
	private static Dictionary<string, AssetBundle> m_bundleDict = new Dictionary<string, AssetBundle>();
	
	/// <summary>
	/// Indexed by (int)DHSoundType, so type 0 reads the appear child and type 1 the dead child; any
	/// other value gets no sound.
	/// </summary>
	private static string[] m_effectName = { "appear", "dead" };
	/// <summary>
	/// Preset effects indexed by (int)DHSoundClipType; adding a clip type needs a larger array and
	/// a new case in initSoundEffectClip.
	/// </summary>
	private static DHSoundEffect[] m_clips = new DHSoundEffect[49];
	
	// 加载音效xml配置文件
	public static void LoadSoundConfig( bool update = false ) {
		// Discarding the parsed document makes the reload block below run again.
		if(update && m_xmlDoc != null) {
			m_xmlDoc = null;
		}
		
		// Runs on first load, on forced reload, or when an earlier decrypt gave null.
		if( m_xmlDoc == null ) {
			string xmlContentPath = DHMacro.dataPath + "/XML/SoundEffect.rc2";
			if(!File.Exists(xmlContentPath)) xmlContentPath = Application.dataPath + "/XML/SoundEffect.rc2";
			string content = DHXML.DecryptRC2( xmlContentPath );
			// If decryption gives null the document stays null, but bundles and presets are still
			// rebuilt.
			if( content != null ) {
				m_xmlDoc = new TBXML( content );
			}
			
			// Unload(false) releases each bundle but keeps clips already loaded from it, so
			// existing instances keep their clips.
			foreach(AssetBundle oldBundle in m_bundleDict.Values)
			{
				if(oldBundle != null) oldBundle.Unload(false);
			}
			m_bundleDict.Clear();
			
			// Must follow the Clear so the presets load from freshly opened bundles.
			initSoundEffectClip();
		}
	}
	
	// 根据怪物ID创建音效播放器
	public static DHSoundEffect Create( string id, DHSoundType type ) {
		// Returns null until LoadSoundConfig has parsed the config.
		if( m_xmlDoc != null ) {
			if( (int)type < m_effectName.Length ) {
				// Walks the root's SoundEffect children in order; the first whose charId text
				// equals id decides the result.
				for (TBXML.TBXMLElement xe = m_xmlDoc.childElement("SoundEffect", m_xmlDoc.GetRootXMLElement()); xe != null; xe = xe.nextSibling)
				{
					if( id.ToString().Equals( DHXML.GetValueWithString( m_xmlDoc, xe, "charId" ) ) ) {
						TBXML.TBXMLElement effectE = m_xmlDoc.childElement( m_effectName[(int)type], xe );
						
						// Returns at once, with null if that entry lacks the requested child,
						// without trying later entries that share the charId.
						return Create( effectE );
					}
				}
			}
		}
		
		return null;
	}
	
	// 创建音效播放器
	public static DHSoundEffect Create( TBXML.TBXMLElement xe ) {
		// Values are read through the shared m_xmlDoc, so xe must come from that document.
		if( xe != null ) {
			string path = DHXML.GetValueWithString( m_xmlDoc, xe, "path" );
			float startTime = DHXML.GetValueWithFloat( m_xmlDoc, xe, "startTime" );
			float endTime = DHXML.GetValueWithFloat( m_xmlDoc, xe, "endTime" );
			bool loop = DHXML.GetValueWithBool( m_xmlDoc, xe, "loop" );
			bool notBreak = DHXML.GetValueWithBool( m_xmlDoc, xe, "notBreak" );
			string assetName = DHXML.GetValueWithString(m_xmlDoc, xe, "assetName");
			// An empty assetName falls back to the Sounds bundle, since the constructor would
			// otherwise skip loading.
			if(string.IsNullOrEmpty(assetName))
			{
				return new DHSoundEffect( path, startTime, endTime, loop, notBreak, "Sounds" );
			}
			else
			{
				return new DHSoundEffect( path, startTime, endTime, loop, notBreak, assetName );
			}
		}
		
		return null;
	}
	
	// 创建音效播放器
	public static DHSoundEffect Create( TBXML xml, TBXML.TBXMLElement xe ) {
		// Same as the element-only overload but reads through the given document, for elements
		// from other configs.
		if( xe != null && xml != null ) {
			string path = DHXML.GetValueWithString( xml, xe, "path" );
			float startTime = DHXML.GetValueWithFloat( xml, xe, "startTime" );
			float endTime = DHXML.GetValueWithFloat( xml, xe, "endTime" );
			bool loop = DHXML.GetValueWithBool( xml, xe, "loop" );
			bool notBreak = DHXML.GetValueWithBool( xml, xe, "notBreak" );
			string assetName = DHXML.GetValueWithString(xml, xe, "assetName");
			if(string.IsNullOrEmpty(assetName))
			{
				return new DHSoundEffect( path, startTime, endTime, loop, notBreak, "Sounds" );
			}
			else
			{
				return new DHSoundEffect( path, startTime, endTime, loop, notBreak, assetName );
			}
		}
		
		return null;
	}
	
	// 创建音效播放器
	public static DHSoundEffect Create( XmlElement xe ) {
		// Variant for System.Xml elements, with the same Sounds default for assetName.
		if( xe != null ) {
			string path = DHXML.GetValueWithString( xe, "path" );
			float startTime = DHXML.GetValueWithFloat( xe, "startTime" );
			float endTime = DHXML.GetValueWithFloat( xe, "endTime" );
			bool loop = DHXML.GetValueWithBool( xe, "loop" );
			bool notBreak = DHXML.GetValueWithBool( xe, "notBreak" );
			string assetName = DHXML.GetValueWithString(xe, "assetName");
			if(string.IsNullOrEmpty(assetName))
			{
				return new DHSoundEffect( path, startTime, endTime, loop, notBreak, "Sounds" );
			}
			else
			{
				return new DHSoundEffect( path, startTime, endTime, loop, notBreak, assetName );
			}
		}
		
		return null;
	}
	
	// 初始化全局SoundEffect
	private static void initSoundEffectClip() {
		// Each slot is filled by matching its index against DHSoundClipType; every preset uses no
		// wait, no loop and the Sounds bundle, and an index with no matching case stays null.
		for (int i = 0; i < m_clips.Length; i++)
		{
			switch ((DHSoundClipType)i)
			{
				case DHSoundClipType.eTransfer:
					m_clips[i] = new DHSoundEffect(CST_SOUND_TRANSFER, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eClick1:
					m_clips[i] = new DHSoundEffect(CST_SOUND_CLICK_1, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eClick2:
					m_clips[i] = new DHSoundEffect(CST_SOUND_CLICK_2, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eClick3:
					m_clips[i] = new DHSoundEffect(CST_SOUND_CLICK_3, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eSolid:
					m_clips[i] = new DHSoundEffect(CST_SOUND_SOLID, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eUnlock:
					m_clips[i] = new DHSoundEffect(CST_SOUND_UNLOCK, 0, 0, false, true, "Sounds");
					break;				
				case DHSoundClipType.eGold:
					m_clips[i] = new DHSoundEffect(CST_SOUND_GOLD, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eScroll:
					m_clips[i] = new DHSoundEffect(CST_SOUND_SCROLL, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eUnwield:
					m_clips[i] = new DHSoundEffect(CST_SOUND_UNWIELD, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eLiquid:
					m_clips[i] = new DHSoundEffect(CST_SOUND_LIQUID, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eEquip:
					m_clips[i] = new DHSoundEffect(CST_SOUND_EQUIP, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eLevelUp:
					m_clips[i] = new DHSoundEffect(CST_SOUND_LEVELUP, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eTask:
					m_clips[i] = new DHSoundEffect(CST_SOUND_TASK, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eImprove:
					m_clips[i] = new DHSoundEffect(CST_SOUND_IMPROVE, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eInlay:
					m_clips[i] = new DHSoundEffect(CST_SOUND_INLAY, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eForge:
					m_clips[i] = new DHSoundEffect(CST_SOUND_FORGE, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eError1:
					m_clips[i] = new DHSoundEffect(CST_SOUND_ERROR_1, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eError2:
					m_clips[i] = new DHSoundEffect(CST_SOUND_ERROR_2, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eError3:
					m_clips[i] = new DHSoundEffect(CST_SOUND_ERROR_3, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eBuff:
					m_clips[i] = new DHSoundEffect(CST_SOUND_BUFF, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eCrash1:
					m_clips[i] = new DHSoundEffect(CST_SOUND_CRASH_1, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eCrash2:
					m_clips[i] = new DHSoundEffect(CST_SOUND_CRASH_2, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.ePickUp1:
					m_clips[i] = new DHSoundEffect(CST_SOUND_PICKUP_1, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.ePickUp2:
					m_clips[i] = new DHSoundEffect(CST_SOUND_PICKUP_2, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eSuccess1:
					m_clips[i] = new DHSoundEffect(CST_SOUND_SUCCESS_1, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eSuccess2:
     				m_clips[i] = new DHSoundEffect(CST_SOUND_SUCCESS_2, 0, 0, false, true, "Sounds");
	     			break;
				case DHSoundClipType.eSuccess3:
					m_clips[i] = new DHSoundEffect(CST_SOUND_SUCCESS_3, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eSuccess4:
					m_clips[i] = new DHSoundEffect(CST_SOUND_SUCCESS_4, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eTeammateIn:
					m_clips[i] = new DHSoundEffect(CST_SOUND_TEAMATEIN, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eTeammateOut:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_TEAMATEOUT, 0, 0, false, true, "Sounds");
                    break;
				case DHSoundClipType.eUpgrade:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_UPGRATE, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eDice:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_DICE, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eSell:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_SELL, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eDragSkills:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_DRAGSKILLS, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eCleanUp:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_CLEANUP, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eIdentify:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_IDENTIFY, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eHealthPot:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_HEALTHPOT, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eSuperImprove:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_SUPERIMPROVE, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eHit:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_HIT, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eGround:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_GROUND, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.e11Hit:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_11HIT, 0, 0, false, true, "Sounds"); 
					break;
				case DHSoundClipType.e12Hit:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_12HIT, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.e13Hit:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_13HIT, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eSalvageSucc:
					m_clips[i] = new DHSoundEffect(CST_SOUND_SALVAGE_SUCC, 0, 0, false, true, "Sounds");
					break;
                case DHSoundClipType.eInheritSucc:
                    m_clips[i] = new DHSoundEffect(CST_SOUND_INHERIT_SUCC, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eStarGot:
					m_clips[i] = new DHSoundEffect(CST_SOUND_STAR_GOT, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.ePutInOneKey:
					m_clips[i] = new DHSoundEffect (CST_SOUND_PUTIN_ONEKEY, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eSave:
					m_clips[i] = new DHSoundEffect (CST_SOUND_SAVE, 0, 0, false, true, "Sounds");
					break;
				case DHSoundClipType.eSkillReady:
					m_clips[i] = new DHSoundEffect (CST_SOUND_SKILL_READY, 0, 0, false, true, "Sounds");
					break;
				default:
					m_clips[i] = null;
					break;
			}
		}
	}
	
	public static void PlayBackgroundMusic(string name)
	{
		AudioSource music = DHMain.GetMusicSource();
		if(music == null) return;
			
		// A flag of -1 means music is off; the source still gets the track, only muted.
		if(DHAppManager.mStaCanPlayBgMusic == -1)
		{
			music.mute = true;
		}
		else
		{
			music.mute = false;
		}
		
		// A fresh looping instance on each call; looping forces notBreak false.
		DHSoundEffect bgMusic = new DHSoundEffect(name
													, 0, 0
													, true, false
													, "Sounds");
		// Play swaps the source's clip only if it differs, so asking for the track already playing
		// does not restart it.
		bgMusic.Active( music );	
	} 
	
	public static void PauseBackgroundMusic( bool isPaused ) {
		AudioSource music = DHMain.GetMusicSource();
		if( music == null ) {
			Debug.Log( "null??" );
			return;
		}
		
		// Disabling matters: Play returns early on a disabled source, so timers firing while
		// paused do nothing.
		if( isPaused ) {
			music.Stop();
			music.enabled = false;
		} else {
			// Playing after Stop starts the current clip again from its beginning.
			music.enabled = true;
			music.Play();
		}
	}
	
	public static void PlaySoundEffectClip( DHSoundClipType clip, float delay = 0 )
	{
		AudioSource effectMusic = DHMain.GetSoundEffectSource();
		if( effectMusic == null ) return;	
		
		// Before LoadSoundConfig every slot is null and the call does nothing.
		DHSoundEffect effect = m_clips[(int)clip];
		if(effect != null) {
			// The mute flag is applied to the shared source each time, so it also affects effects
			// already sounding on it.
			if(DHAppManager.mStaCanPlaySoundEffect == -1)
			{
               	effectMusic.mute = true;
            }
            else
            {
                effectMusic.mute = false;
            }
			
			// delay adds to the preset's start time, which is 0 for every preset, so delay alone
			// sets the wait.
			effect.Active(effectMusic, delay);
		}
	}
	
	public static void PlaySoundEffectClip(string clipName)
	{
		if(string.IsNullOrEmpty(clipName)) return;
		
		AudioSource effectMusic = DHMain.GetSoundEffectSource();
		if( effectMusic == null ) return;
		
		if(DHAppManager.mStaCanPlaySoundEffect == -1)
		{
           	effectMusic.mute = true;
       	}
       	else
       	{
           	effectMusic.mute = false;
       	}
		
		// Linear search of presets by clip name; a match reuses its already loaded clip.
		for (int i = 0; i < m_clips.Length; i++)
		{
			DHSoundEffect effect = null;
			effect = m_clips[i];
			if(effect != null && clipName.Equals(effect.Name))
			{
				effect.Active(effectMusic, 0);
				return;
			}				
		}
		
		// Unknown names build a new instance from the Sounds bundle on every call.
		DHSoundEffect curEffect = new DHSoundEffect(clipName, 0, 0
														, false, true
														, "Sounds");
		curEffect.Active(effectMusic);		
	}
	
	public static void BackgroundMusicMute( bool val ) {
		AudioSource music = DHMain.GetMusicSource();
		// Unity's object truth test, false for a null or destroyed source.
		if( music ) {
			music.mute = val;
		}
	}
	
	public static void SoundEffectMute( bool val ) {
		AudioSource effectMusic = DHMain.GetSoundEffectSource();
		if( effectMusic ) {
			effectMusic.mute = val;
		}
		
		// Also mutes the player's own audio source so its sounds follow the effect setting.
		if( DHMain.playerFunction.audio != null ) {
			DHMain.playerFunction.audio.mute = val;
		}
	}
	
	//! 各访问器
	public string Name
	{
		// The bundle path doubles as the name that PlaySoundEffectClip(string) matches presets by.
		get { return m_path; }
	}
	
	public bool Loop
	{
		get { return m_loop; }
	}
	
	public AudioClip Clip
	{
		get { return m_clip; }
	}
	
	public bool NotBreak
	{
		get { return m_notBreak; }
	}
	
	//! 激活一个音效播放
	public void Active( AudioSource sound, float delay = 0 ) {
		// Stores the source and schedules Play after startTime plus delay; for example startTime
		// 0.5 and delay 1 wait 1.5. Calling again before the timer fires replaces the stored
		// source.
		if( sound == null ) return;
		
		m_sound = sound;
		DHMain.m_timerManager.StartTimer( new DHScripts.DHTimerCallBack( Play ), m_startTime + delay );
	}
	
	private void Play() {
		// Nothing plays if Stop cleared the source or PauseBackgroundMusic disabled it.
		if( m_sound == null || !m_sound.enabled ) {
			return;
		}
		
		if( m_loop ) {
			// A looping sound owns the source's clip slot, so the same clip already running is
			// left alone.
			if( m_sound.clip != m_clip ) {
				m_sound.loop = true;
				m_sound.clip = m_clip;
				m_sound.Play();	
			}
		} else {
			// One-shots leave the source's clip untouched, so they layer over each other and over
			// any looping clip.
			m_sound.PlayOneShot( m_clip );
		}		
	}
	
	public void Stop() {
		// A new delegate for the same instance and method compares equal to the one Active
		// scheduled.
		DHMain.m_timerManager.StopTimer( new DHScripts.DHTimerCallBack( Play ) );
		if( m_sound != null ) {
			// Stops the whole shared source, not just this instance's sound, and forgets it so a
			// later Play does nothing.
			m_sound.Stop();
			m_sound = null;
		}
	}
}
