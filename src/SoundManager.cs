/*
 * Scene-persistent audio singleton: Awake wraps each assigned sfx and bgm clip in its own
 * AudioSource on this object, and callers address them by array index, with the SFX_ constants
 * naming the sfx slots. Volumes are kept as integers from 0 to 6 and divided by VOLUME_SCALE, so 6
 * is full volume and 3 is half. SoundEnabled mutes or restores every source without losing those
 * levels.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
  public const int SHIP_SFX_THRUST = 0;
  public const int SHIP_SFX_BRAKE = 1;
  public const int SHIP_SFX_IDLE = 2;
  public const int SFX_COLLECT_ITEM1 = 3;
  public const int SFX_COLLECT_ITEM2 = 4;
  public const int SFX_FIREWORKS = 5;
  public const int SFX_BUTTON_SELECTED = 6;
  
  public const float VOLUME_SCALE = 6.0f;

  public const int BGM_MAX_TRACKS = 1;
  public AudioClip[] sfxClips;
  public AudioClip[] trackClips;
  public AudioClip[] bgmClips;
	  
  private bool soundEnabled;
	
	//Variaveis de volume globais
	int bgmGlobalVolume;
	int sfxGlobalVolume;
  
  private AudioSource[] effects;
  private AudioSource[] tracks;
  private AudioSource[] bgm;

  private static SoundManager mInstance;
  /// <summary>
  /// In debug mode a missing instance is created on a new object; otherwise it is looked up from
  /// the scene object named "SoundManager" and cached in mInstance.
  /// </summary>
  public static SoundManager GetInstance()
  {
    if(mInstance == null)
    {   
			if(GameController.DEBUG_MODE)
			{
				if(mInstance == null)
				{
					mInstance = new GameObject("SoundManager").AddComponent<SoundManager>();
				}
				return mInstance;
			}
			else
			{
				mInstance = GameObject.Find("SoundManager").GetComponent<SoundManager>();
			}
    }
    return mInstance;
  }

  void Start ()
  {
    soundEnabled = true;
  }
	
	void Awake () 
	{
		// The object is kept across scene loads. The volumes are set before LoadSfx and LoadBGM
		// because those methods read them for each source's starting volume.
		DontDestroyOnLoad(this);
		//Init variaveis globals
		sfxGlobalVolume = 6;
		bgmGlobalVolume = 6;
		
		LoadSfx();
		LoadBGM();
	}

	public bool SoundEnabled
	{
		get { return soundEnabled; }
		set 
		{ 
			soundEnabled = value; 
			EnableSound(soundEnabled);
		}
	}
	
	void Update () {
	
	}

  public void SetSfxVolume(int sfxId, float volume)
  {
    // Calls made before the sources exist, or with ids at or past the end of the array, are
    // ignored; the other sfx methods below check the same way.
    if(effects != null && sfxId < effects.Length)
    effects[sfxId].volume = volume;
  }

  public void PlaySfx(int sfxId)
  {
    if(effects != null && sfxId < effects.Length)
    effects[sfxId].Play();
  }
  
   /// <summary>
   /// PlayOneShot lets repeated calls overlap instead of restarting the sound, so each call plays
   /// in full.
   /// </summary>
   public void PlaySfxOneShot(int sfxId)
  {
    if(effects != null && sfxId < effects.Length)
    effects[sfxId].PlayOneShot(effects[sfxId].clip);
  }

  public void StopSfx(int sfxId)
  {
    if(effects != null && sfxId < effects.Length)
    effects[sfxId].Stop();
  }
  
  public void StopAllSfx()
  {
    if(effects != null)
    foreach(AudioSource eff in effects)
    eff.Stop();
  }

  public void PlaySfxOnce(int sfxId, bool loop)
  {
    // Does nothing while the sound is already playing, so it can be called every frame to keep a
    // looped sound going without restarting it.
    if(effects != null && sfxId < effects.Length && !effects[sfxId].isPlaying)
    {
      effects[sfxId].loop = loop;
      effects[sfxId].Play();
    }
  }
  
  public void PlayBGM(int index, bool loop)
  {
    
    if(bgm != null && index < bgm.Length)
    {
	  bgm[index].loop = loop;
	
      bgm[index].Play();
    }
  }

  public void StopBGM()
  {
    if(bgm == null)
      return;

    foreach(AudioSource track in bgm)
        track.Stop();
  }

  public void PauseBGM()
  {
    if(bgm == null)
      return;

    foreach(AudioSource track in bgm)
      track.Pause();
  }

  public void EnableTrack(int track)
  {

  }

  public void DisableTrack(int track)
  {


  }

  private void LoadBGM()
  {
    if(bgmClips == null)
      return;

    bgm = new AudioSource[bgmClips.Length];
    for(int i = 0; i < bgm.Length; i++)
    {
      bgm[i] = gameObject.AddComponent<AudioSource>();
      bgm[i].playOnAwake = false;
      bgm[i].clip= bgmClips[i];
      bgm[i].volume= bgmGlobalVolume/VOLUME_SCALE;
    }
  }

  private void LoadSfx()
  {
    if(sfxClips == null)
      return;

    effects = new AudioSource[sfxClips.Length];
    for(int i = 0; i < effects.Length; i++)
    {
      AudioSource eff = gameObject.AddComponent<AudioSource>();
      eff.playOnAwake = false;
      effects[i] = eff;
      effects[i].clip = sfxClips[i];
      effects[i].volume = sfxGlobalVolume/VOLUME_SCALE;
    }
  }

  private void EnableSound(bool enable)
  {
    // Needs both sfx and bgm sources; if either is missing, nothing changes. Disabling sets
    // volumes to 0 but leaves the stored levels, so enabling restores them.
    if(effects == null || bgm == null)
      return;

    foreach(AudioSource track in effects)
				track.volume = enable ? sfxGlobalVolume/VOLUME_SCALE : 0;

        foreach(AudioSource track in bgm)
				track.volume = enable ? bgmGlobalVolume/VOLUME_SCALE : 0;
  }
	public int GetSfxGlobalVolume()
	{
		return sfxGlobalVolume;
	}
	
	public void SetSfxVolume(int volume)
	{
		
		// Levels outside 0 to 6 are rejected; for example, 3 is stored as 3 and sets each sfx
		// source to 0.5.
		if(( effects == null) || (volume < 0) || (volume > VOLUME_SCALE))
      		return;
		
		sfxGlobalVolume = volume;
		foreach(AudioSource track in effects)
				track.volume = volume / VOLUME_SCALE;
	}
	
	public int GetBGMGlobalVolume()
	{
		return bgmGlobalVolume;
	}
	
	public void SetBGMVolume(int volume)
	{
		
		// Same range check and scaling as SetSfxVolume, applied to the music sources.
		if(( bgm == null) || (volume < 0) || (volume > VOLUME_SCALE))
      		return;
		
		bgmGlobalVolume = volume;
		foreach(AudioSource track in bgm)
				track.volume = volume / VOLUME_SCALE;
	}
}
