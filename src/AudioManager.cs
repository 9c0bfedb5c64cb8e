/*
 * Loads ambient music and sound-effect clips from Resources into static arrays indexed by enum
 * value, and plays them through AudioSources created on one persistent GameObject. Awake builds
 * one ambient source and a pool of MAX_CHANNELS effect channels. Play and PlayAlways choose a
 * channel for each effect. Update starts the music once LoadMusic has allowed it, eases its volume
 * toward the level GetMusicVolumeMultiplier picks, and frees channels whose clip has ended.
 * Because sources, arrays and flags are static, Awake must run before any static play or stop
 * call, and a load method must create an array before GetClipForTag reads it.
 */
using UnityEngine;

[System.Serializable]
public class AudioData {
	public AudioClip audioClip;
	public AudioTag audioTag;
	public UISoundEffectsIDs m_uiFXID ;
	public SoundEffectsIDs m_sfxID;
	public AmbientEffectsIDs m_ambientID;
	public float priority;
	public bool compressed = true;

	/// <summary>
	/// Leaves all three ids at their enums' zero value rather than explicitly at NONE.
	/// </summary>
	public AudioData() {}

	public AudioData(AudioClip clip, AudioTag tag, AmbientEffectsIDs id)
	{
		audioClip = clip;
		audioTag = tag;
		m_ambientID = id;
		m_sfxID = SoundEffectsIDs.NONE ;
		m_uiFXID = UISoundEffectsIDs.NONE ;
 	}


	public AudioData(AudioClip clip, AudioTag tag, SoundEffectsIDs id)
	{
		audioClip = clip;
		audioTag = tag;
		m_sfxID = id;
		m_ambientID = AmbientEffectsIDs.NONE ;
		m_uiFXID = UISoundEffectsIDs.NONE ;
 	}


	public AudioData(AudioClip clip, AudioTag tag, UISoundEffectsIDs id)
	{
		audioClip = clip;
		audioTag = tag;
		m_uiFXID = id;
		m_sfxID = SoundEffectsIDs.NONE ;
		m_ambientID = AmbientEffectsIDs.NONE ;
 	}
}


[System.Serializable]
public class SfxChannel {

	public float m_startPlayTime ;
	public int m_effectID ;
	public AudioSource m_soundSource;
	public bool m_mustComplete ;

	public SfxChannel () {
		m_startPlayTime = 0 ;
		m_effectID = 0 ;
		m_mustComplete = false ;
	}

	/// <summary>
	/// Records the bookkeeping before starting the source, so the channel counts as busy from this
	/// frame. Passing effectID 0 would leave a playing channel looking free.
	/// </summary>
	public virtual void PlayEffect(AudioClip clip, int effectID, float volume, float pitch, bool mustComplete )	{
		m_startPlayTime = Time.time ;
		m_effectID = effectID ;
		m_mustComplete = mustComplete ;
		m_soundSource.clip = clip;
		m_soundSource.volume = volume ;
		m_soundSource.pitch = pitch ;
		m_soundSource.Play();
	}

	/// <summary>
	/// Returns the channel to the free state (id 0, unprotected) that Play, PlayAlways and Update
	/// test for, then silences the source.
	/// </summary>
	public virtual void Stop() {
		m_startPlayTime = 0 ;
		m_effectID = 0 ;
		m_mustComplete = false ;
  		m_soundSource.Stop () ;
	}
}


[System.Serializable]
public class AudioManager : MonoBehaviour {

	[System.NonSerialized]
	public static TaskManagerScript taskMgrScript;
	[System.NonSerialized]
	public static AudioData[] ambientAudioData ;
	[System.NonSerialized]
	public static AudioData[] soundfxAudioData ;

	private GameObject musicHost ;// empty gameobject holds audio sources

	[System.NonSerialized]
	private static AudioSource ambientPlayer; // runtime ambient player
	[System.NonSerialized]
	private static SfxChannel[] sfxPlayerChannels ; // runtime soundfx player
	/// <summary>
	/// Only used as the search cursor inside Play, and reset to 0 on each call, so it carries
	/// nothing between calls.
	/// </summary>
	[System.NonSerialized]
	private static int workingChannel ;

	/// <summary>
	/// Inspector values applied only as starting volumes in Awake; later Play, Volume and Update
	/// calls set volumes from the profile preferences instead.
	/// </summary>
	public float ambientVolume = 0.5f;
	public float soundfxVolume = 0.5f;

	/// <summary>
	/// Set by StartAmbientMusic and cleared by StopAmbientMusic; Update and OnApplicationPause
	/// touch the ambient source only while it is set.
	/// </summary>
	[System.NonSerialized]
	private static bool playingAmbientMusic;
	/// <summary>
	/// Set by LoadMusic and never cleared here, so once music is loaded, Update starts it again on
	/// the first frame after any StopAmbientMusic.
	/// </summary>
	[System.NonSerialized]
	private static bool canPlayAmbientMusic ;

	/// <summary>
	/// Whole seconds only: a pause at 12.8 s stores 12.
	/// </summary>
	[System.NonSerialized]
	private static int ambientPlayPos ;

	/// <summary>
	/// Number of effect channels Awake creates; every channel loop uses it as its bound.
	/// </summary>
	[System.NonSerialized]
	private static int MAX_CHANNELS = 8 ;

	public void Awake() {
		GameObject taskMgrGameObject = GameObject.Find("ApplicationController");
		// If no object has that name, taskMgrScript keeps whatever value it already had.
		if(taskMgrGameObject){
			taskMgrScript = taskMgrGameObject.GetComponent(typeof(TaskManagerScript)) as TaskManagerScript;
		}

		musicHost = new GameObject("Music Player");
		musicHost.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0); // centre
		// Keeps the host and all its AudioSources alive across scene loads, so the static
		// references stay valid.
		DontDestroyOnLoad(musicHost);
		ambientPlayer = musicHost.AddComponent(typeof(AudioSource)) as AudioSource;
		ambientPlayer.volume = ambientVolume;


		sfxPlayerChannels = new SfxChannel[ MAX_CHANNELS ] ;

		for (int channel = 0 ; channel < MAX_CHANNELS ; channel++)
		{
			sfxPlayerChannels[channel] = new SfxChannel() ;
			// Each channel gets its own AudioSource on the same host, so up to MAX_CHANNELS
			// effects can sound at once.
			sfxPlayerChannels[channel].m_soundSource = musicHost.AddComponent(typeof(AudioSource)) as AudioSource;
			sfxPlayerChannels[channel].m_soundSource.volume = soundfxVolume ;
		}

		workingChannel = 0 ;
	}


	/// <summary>
	/// The current eased multiplier. StartAmbientMusic sets it to the target at once; Update moves
	/// it toward the target a little each frame.
	/// </summary>
	[System.NonSerialized]
	public static float ambientVolumeMultiplier = 0.5f ;

	/// <summary>
	/// Unity calls this with true when the app is paused and false when it resumes. The music
	/// position is saved on pause and restored after Play on resume: paused at 73.6 s, it resumes
	/// at 73 s.
	/// </summary>
	public void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			if (playingAmbientMusic)
			{
				ambientPlayPos = (int)ambientPlayer.time ;
				ambientPlayer.Pause() ;
 			}
		}
		else
		{
 			if (playingAmbientMusic)
			{
				ambientPlayer.Play() ;
				ambientPlayer.time = ambientPlayPos ;
			}
		}
	}


	/// <summary>
	/// Returns 0.25 whenever the UI stage is not Idle and 0.15 otherwise, because every game-mode
	/// branch and the final else give 0.15.
	/// </summary>
	public static float GetMusicVolumeMultiplier() {

		float newVol = 1.0f ;

		if (taskMgrScript.GetUIStage() != UIStage.Idle)
			newVol = 0.25f ;
		else if (taskMgrScript.GetGameModeClassic())
			newVol = 0.15f ;
		else if (taskMgrScript.GetGameModeArcade())
			newVol = 0.15f ;
		else if (taskMgrScript.GetGameModePassNPlay())
			newVol = 0.15f ;
		else if (taskMgrScript.GetGameModeOnlineMultiplayer())
			newVol = 0.15f ;
		else
			newVol = 0.15f ;

		return newVol ;
	}

	public void Update()
	{
		// This restart only happens once LoadMusic has set canPlayAmbientMusic.
		if (!playingAmbientMusic && canPlayAmbientMusic)
			StartAmbientMusic();
		if(playingAmbientMusic) {

			float desiredVol = GetMusicVolumeMultiplier() ;

			// Each frame moves 1% of the remaining gap, so the fade depends on frame rate: going
			// from 0.15 toward 0.25, the first frame gives 0.151.
			ambientVolumeMultiplier = Mathf.Lerp( ambientVolumeMultiplier, desiredVol, 0.01f ) ;
			// The 0.01 factor treats the preference as a percentage: a preference of 80 with a
			// multiplier of 0.25 gives 80 × 0.25 × 0.01 = 0.2.
			ambientPlayer.volume = ProfileManager.GetPrefAudioVolume() * ambientVolumeMultiplier * 0.01f ;
		}
		// Frees channels whose source stopped on its own, so finished effects no longer block a
		// replay in Play and their channels become free for PlayAlways.
		for (int channel = 0 ; channel < MAX_CHANNELS ; channel++)
		{
			if (sfxPlayerChannels[channel].m_effectID != 0)
			{
				if (!sfxPlayerChannels[channel].m_soundSource.isPlaying)
				{
        			sfxPlayerChannels[channel].Stop() ;
        		}
        	}
        }
	}




	/// <summary>
	/// Sets the volume of the first channel playing effect index, using the same percentage scaling
	/// as Play. Tags other than SOUNDFX, and indexes with no loaded clip, are ignored.
	/// </summary>
	public static void Volume(AudioTag tag, int index, float vol)
	{
		AudioClip pClip ;
		pClip = GetClipForTag(tag, index) ;
		if (pClip != null)
		{
	 		if (tag == AudioTag.SOUNDFX)
	   		{
				for (int channel = 0 ; channel < MAX_CHANNELS ; channel++)
				{
					if (sfxPlayerChannels[channel].m_effectID == index )
					{
	                   	sfxPlayerChannels[channel].m_soundSource.volume  = ProfileManager.GetPrefSFXVolume() * vol * 0.01f ;
	                   	break ;
	                }
	            }
			}
		}
	}


	/// <summary>
	/// AMBIENT replaces the music clip and loops it. SOUNDFX skips an effect that is already
	/// playing, then takes the first channel not marked mustComplete, whether it is free or busy.
	/// With channel 0 busy but unprotected and channel 1 free, channel 0 is cut off.
	/// </summary>
	public static void Play(AudioTag tag, int index, float pitch, float volumeMultiplier, bool mustComplete) {

		AudioClip clip = GetClipForTag(tag,index);

		if(clip!= null) {

			// Take user settings into account when starting music
			float targetVolume = 1.0f ;
			if (tag == AudioTag.AMBIENT)
			{
				targetVolume = ProfileManager.GetPrefAudioVolume() * volumeMultiplier * 0.01f ;
 				ambientPlayer.clip = clip ;
				ambientPlayer.loop = true ;
				// Makes AudioListener volume have no effect on the music, so only the profile
				// preference and multiplier set its level.
				ambientPlayer.ignoreListenerVolume = true ;
				ambientPlayer.volume = targetVolume ;
 				ambientPlayer.Play() ;
			}
			else if (tag == AudioTag.SOUNDFX)
			{
				// Don't play multiple sound effects
				for (int channel = 0 ; channel < MAX_CHANNELS ; channel++)
				{
					// Because free channels hold id 0, effect index 0 gets past this check only
					// when every channel is busy.
					if (sfxPlayerChannels[channel].m_effectID == index )
					{
	                   	return ;
	                }
	            }

				workingChannel = 0 ;
				for ( ; workingChannel < MAX_CHANNELS ; workingChannel++)
				{
					if (!sfxPlayerChannels[workingChannel].m_mustComplete)
		        		break ;
    		   }
		    	// When every channel is protected, channel 0 is interrupted anyway.
		    	if (workingChannel >= MAX_CHANNELS)
		    		workingChannel = 0 ;

				targetVolume = ProfileManager.GetPrefSFXVolume() * volumeMultiplier * 0.01f ;
				sfxPlayerChannels[workingChannel].PlayEffect( clip, index, targetVolume, pitch, mustComplete ) ;
			}
		}
	}


	/// <summary>
	/// Uses only a free channel (id 0) and never interrupts one. When all channels are busy the
	/// sound is dropped. Duplicates are allowed, and the sound is never protected. An AMBIENT tag
	/// still plays on an effect channel; the tag only chooses which array the clip comes from.
	/// </summary>
	public static void PlayAlways(AudioTag tag, int index, float pitch, float volumeMultiplier) {

		AudioClip clip = GetClipForTag(tag,index);

		if(clip!= null) {

			// Take user settings into account when starting music
			float targetVolume = 1.0f ;

			for (int channel = 0 ; channel < MAX_CHANNELS ; channel++)
			{
				if (sfxPlayerChannels[channel].m_effectID == 0 )
				{
					targetVolume = ProfileManager.GetPrefSFXVolume() * volumeMultiplier * 0.01f ;
					sfxPlayerChannels[channel].PlayEffect( clip, index, targetVolume, pitch, false ) ;
					break ;
                }
            }
		}
	}

	public static void StartAmbientMusic() {
		// Starts at the target level instead of fading in from the previous multiplier.
		ambientVolumeMultiplier = GetMusicVolumeMultiplier() ;
		// The music is stored at its enum value in a two-entry array.
		Play(AudioTag.AMBIENT,(int)AmbientEffectsIDs.AMBIENT_MUSIC, 1.0f, ambientVolumeMultiplier,false) ;
 		// Set even when no clip is loaded, since Play then does nothing, so Update does not call
 		// this again every frame.
 		playingAmbientMusic = true ;
     	}

	public static void StopAmbientMusic() {
		ambientPlayer.Stop() ;
		playingAmbientMusic = false ;
     	}

	/// <summary>
	/// Stops every channel playing index, unlike Volume, which changes only the first.
	/// </summary>
	public static void StopSoundEffect( int index) {

 		for (int channel = 0 ; channel < MAX_CHANNELS ; channel++)
		{
			if (sfxPlayerChannels[channel].m_effectID == index )
			{
        			sfxPlayerChannels[channel].Stop() ;
                	sfxPlayerChannels[channel].m_effectID = 0 ;
            }
        }
	}

	//---------------------------------------
	public static void AddAmbientAudioData(AudioClip ac, AmbientEffectsIDs id) {
		// Writes at the enum's integer value, so the array the matching load method creates must
		// be longer than every id stored. Storing the same id again overwrites the earlier entry.
		AudioData data = new AudioData( ac, AudioTag.AMBIENT, id );
		ambientAudioData[(int)id] = data;
 	}

	public static void AddSoundFxAudioData(AudioClip ac, SoundEffectsIDs id) {
		AudioData data = new AudioData( ac, AudioTag.SOUNDFX, id );
		soundfxAudioData[(int)id] = data;
	}

	public static void AddUIFxAudioData(AudioClip ac, UISoundEffectsIDs id) {
		// UI ids go into the same array, tagged SOUNDFX, so UI sounds are played with
		// AudioTag.SOUNDFX and (int)UISoundEffectsIDs as the index.
		AudioData data = new AudioData( ac, AudioTag.SOUNDFX, id );
		soundfxAudioData[(int)id] = data;
	}

	//---------------------------------------
	public static void LoadUIAudio() {

		AudioClip ac = null ;
		soundfxAudioData =null;
		// Replacing the array discards any loaded game effects. Every UI id stored below must be
		// under 5.
		soundfxAudioData = new AudioData[5] ;

 		// If Resources.Load finds nothing, the entry holds a null clip; GetClipForTag then returns
 		// null and Play does nothing.
 		ac = Resources.Load("Sounds/UI_Click_02", typeof(AudioClip)) as AudioClip;
		AddUIFxAudioData(ac, UISoundEffectsIDs.UI_CLICK);

 		ac = Resources.Load("Sounds/UI_PoppingElement_03", typeof(AudioClip)) as AudioClip;
		AddUIFxAudioData(ac, UISoundEffectsIDs.UI_POP);

 		ac = Resources.Load("Sounds/UI_Scroll_02", typeof(AudioClip)) as AudioClip;
		AddUIFxAudioData(ac, UISoundEffectsIDs.UI_SCROLL);

		// ranked levelled up chord
 		ac = Resources.Load("Sounds/NewHighScore_level2", typeof(AudioClip)) as AudioClip;
		AddUIFxAudioData(ac, UISoundEffectsIDs.LEVELLED_UP_RANK);
	}
	// Ambient Music
	public static void LoadMusic(){

		// Stops the music and clears the playing flag first, so the old clip does not keep
		// sounding and Update restarts playback with the new clip.
		StopAmbientMusic() ;

 		ambientAudioData = null ;
		ambientAudioData = new AudioData[2] ;

		AudioClip ac = null ;
		// Main Ambient Music Background
 		ac = Resources.Load("Sounds/Jengav2", typeof(AudioClip)) as AudioClip;
		AddAmbientAudioData(ac, AmbientEffectsIDs.AMBIENT_MUSIC);

        	// From here on, Update starts the music automatically whenever it is not playing.
        	canPlayAmbientMusic = true ;
	}

	// UI + GameSounds
	public static void LoadGameAudio() {

		AudioClip ac = null ;
		soundfxAudioData = null ;
		// Replaces any loaded UI effects. Every SoundEffectsIDs value stored below must be under
		// 34.
		soundfxAudioData = new AudioData[34] ;

		//  simple click
 		ac = Resources.Load("Sounds/Block_Tap_01", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.CLICK);

        // Shake Popping Boxes
        // 1 line clear popping
 		ac = Resources.Load("Sounds/RegularScore01_01", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.REMOVAL_1);

        // 2,3 line clear popping
 		ac = Resources.Load("Sounds/RegularScore01_02", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.REMOVAL_2);

        // 2+ line clear popping
 		ac = Resources.Load("Sounds/RegularScore01_03", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.REMOVAL_2PLUS);

 		// Getting colour removal score combo
 		ac = Resources.Load("Sounds/Congratulations_01", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.LAYER_COLOURS_MATCHED1);

 		ac = Resources.Load("Sounds/Congratulations_02", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.LAYER_COLOURS_MATCHED2);

 		ac = Resources.Load("Sounds/Congratulations_03", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.LAYER_COLOURS_MATCHED3);

 		ac = Resources.Load("Sounds/Congratulations_04", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.LAYER_COLOURS_MATCHED4);

 		// Dragging block loop when pushing / pulling / rotating
 		ac = Resources.Load("Sounds/Block_PushPull_Loop", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.DRAG);

		// score counter / earned coins start
 		ac = Resources.Load("Sounds/CoinsDropping", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.EARNED_COINS);

		// dropping on top of tower
 		ac = Resources.Load("Sounds/Block_DropOnTop_01", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.DROP_ON_TOP_OF_TOWER);

		// dropping on hardwood table
 		ac = Resources.Load("Sounds/Block_DropOntoSurface_HardWood_Low_01", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.DROP_ON_HARDWOOD_TABLE);

 		// dropping on tile table
 		ac = Resources.Load("Sounds/Block_DropOntoSurface_Tile_Low_01", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.DROP_ON_TILE_TABLE);

		// placing over a free layer
 		ac = Resources.Load("Sounds/Block_DropOnTop_01", typeof(AudioClip)) as AudioClip;
		// Loads the same clip path as DROP_ON_TOP_OF_TOWER, so both ids sound the same.
		AddSoundFxAudioData(ac, SoundEffectsIDs.PLACE_ON_TOP_OF_TOWER);

		// placing over a free layer and the layer gets complete
 		ac = Resources.Load("Sounds/CompleteLayerRender05", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.COMPLETE_NEW_LAYER);

		// PowerUp SFX :

		//  combo power : Free Layer (2 color combo in 1)
		ac = Resources.Load("Sounds/BonusBlock_WildCard", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.POWER_UP_FREE_LAYER_COMBO);

		// combo power : Extra Time
		ac = Resources.Load("Sounds/BonusBlock_ExtraTime", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.POWER_UP_EXTRA_TIME);

		// combo power : extra time limit
		ac = Resources.Load("Sounds/BonusBlock_Rewind", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.POWER_UP_EXTRA_REWIND);

		// combo power : combo bonus
		ac = Resources.Load("Sounds/BonusBlock_ComboBonus", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.POWER_UP_COMBO_BONUS);

		// tower collapse onto hardwood table
		ac = Resources.Load("Sounds/Tower_Collapse_Small_HardWood_02", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.TOWER_COLLAPSE_ON_HARDWOOD);

        // tower collapse onto tile table
 		ac = Resources.Load("Sounds/Tower_Collapse_Half_Tile_02", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.TOWER_COLLAPSE_ON_TILE);

		// tower block construction
 		ac = Resources.Load("Sounds/Tower_Construct_01", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.TOWER_CONSTRUCTION);

		// time over
		ac = Resources.Load("Sounds/OutofTime", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.OUT_OF_TIME);

		// tick tock
 		ac = Resources.Load("Sounds/TickTock_1secLoop", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.TICK_TOCK);

		// score combo
 		ac = Resources.Load("Sounds/LevelUp", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.SCORE_COMBO);

		ac = Resources.Load("Sounds/SpeedCombo_Level1", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.SPEED_COMBO_1);

		ac = Resources.Load("Sounds/SpeedCombo_Level2", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.SPEED_COMBO_2);

		ac = Resources.Load("Sounds/SpeedCombo_Level3", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.SPEED_COMBO_3);

		// achievement gained
 		ac = Resources.Load("Sounds/Achievement", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.GAINED_ACHIEVEMENT);

		// high score achieved game over
 		ac = Resources.Load("Sounds/NewHighScore_level1", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.HIGH_SCORE_1);

		// ranked levelled up chord
 		ac = Resources.Load("Sounds/NewHighScore_level2", typeof(AudioClip)) as AudioClip;
		// Same clip path as the UI entry LEVELLED_UP_RANK.
		AddSoundFxAudioData(ac, SoundEffectsIDs.HIGH_SCORE_2);

 		ac = Resources.Load("Sounds/Camera_Shutter", typeof(AudioClip)) as AudioClip;
		AddSoundFxAudioData(ac, SoundEffectsIDs.CAMERA_SHUTTER);

	}

	/// <summary>
	/// Returns null for an index outside the tag's array or for any tag other than AMBIENT and
	/// SOUNDFX. The tag's array must already have been created by its load method.
	/// </summary>
	public static AudioClip GetClipForTag(AudioTag tag, int index) {
		AudioClip audioClip = null ;

		if(tag == AudioTag.AMBIENT) {
			if(index >= 0 && index < ambientAudioData.Length) {
				AudioData ambientData = ambientAudioData[index];
				audioClip = ambientData.audioClip;
			}
		}
		else if(tag == AudioTag.SOUNDFX) {
			if(index >= 0 && index < soundfxAudioData.Length ) {
				AudioData sfxData = soundfxAudioData[index];
				audioClip = sfxData.audioClip;
			}
		}

		return audioClip;
	}


}
