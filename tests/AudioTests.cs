/*
 * Builds and awakens a scene, then drives AudioManager, checking how sound effects are placed on
 * the music player's channels and how music volume eases and resumes after a pause. Channel state
 * is read straight from the AudioSources, whose timing follows wall-clock time. The first test
 * sets the SFX preference back at its end because that preference is static.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
	private static MonoBehaviour[] Awake()
	{
		MonoBehaviour[] pScripts = Scene.Build(0, 1) ;
		Example.Send(pScripts, "Awake") ;
		return pScripts ;
	}

	// The music player's first source is the music, the next eight are the sound effect channels.
	private static AudioSource Source(int i)
	{
		return (AudioSource)GameObject.Find("Music Player").GetComponents(typeof(AudioSource))[i] ;
	}

	private static AudioClip Clip(int index)
	{
		return AudioManager.GetClipForTag(AudioTag.SOUNDFX, index) ;
	}

	[Fact]
	public void SoundEffectsTakeTheChannelsTheirRulesGive()
	{
		AudioManager pAudio = (AudioManager)Awake()[1] ;
		AudioManager.LoadGameAudio() ;
		ProfileManager.m_prefSFXVolume = 80 ;

		AudioManager.Play(AudioTag.SOUNDFX, (int)SoundEffectsIDs.CLICK, 1.0f, 0.5f, false) ;
		AudioManager.Play(AudioTag.SOUNDFX, (int)SoundEffectsIDs.CLICK, 1.0f, 1.0f, false) ;
		Assert.Same(Resources.Load("Sounds/Block_Tap_01"), Source(1).clip) ;
		// The expected 0.4 is the first call's 0.5 scaled by the preference of 80 out of 100.
		Assert.Equal(0.4f, Source(1).volume, 5) ;

		// Must-complete channels are passed over; when all eight are, channel 0 is taken.
		for (int index = 2 ; index <= 10 ; index++)
			AudioManager.Play(AudioTag.SOUNDFX, index, 1.0f, 1.0f, true) ;
		// Clips 2 to 9 take Source(1) to Source(8) in order, so clip 10 finds every channel
		// must-complete and replaces clip 2 on Source(1).
		Assert.Same(Clip(10), Source(1).clip) ;
		Assert.Same(Clip(3), Source(2).clip) ;
		Assert.Same(Clip(9), Source(8).clip) ;

		AudioManager.PlayAlways(AudioTag.SOUNDFX, 11, 1.0f, 1.0f) ;
		for (int i = 1 ; i <= 8 ; i++)
			Assert.NotSame(Clip(11), Source(i).clip) ;
		// Clip 5 sits on Source(4), so stopping effect 5 frees that channel for the second
		// PlayAlways, at 1.0 scaled by 80 out of 100.
		AudioManager.StopSoundEffect(5) ;
		AudioManager.PlayAlways(AudioTag.SOUNDFX, 11, 1.0f, 1.0f) ;
		Assert.Same(Clip(11), Source(4).clip) ;
		Assert.Equal(0.8f, Source(4).volume, 5) ;

		// The clips are blank, so they have finished by the next frame.
		pAudio.Update() ;
		AudioManager.PlayAlways(AudioTag.SOUNDFX, 12, 1.0f, 1.0f) ;
		Assert.Same(Clip(12), Source(1).clip) ;

		AudioManager.LoadUIAudio() ;
		Assert.Same(Resources.Load("Sounds/UI_Click_02"), Clip((int)UISoundEffectsIDs.UI_CLICK)) ;
		// The UI set replaces the game table under the same tag, so index 12 no longer has a clip.
		Assert.Null(Clip(12)) ;
		ProfileManager.m_prefSFXVolume = 100 ;
	}

	[Fact]
	public void MusicLoopsEasesItsVolumeAndResumesAtTheWholeSecond()
	{
		MonoBehaviour[] pScripts = Awake() ;
		TaskManagerScript pTask = (TaskManagerScript)pScripts[0] ;
		AudioManager pAudio = (AudioManager)pScripts[1] ;
		pTask.m_uiStage = UIStage.InGame ;
		AudioManager.LoadMusic() ;
		pAudio.Update() ;
		AudioSource pMusic = Source(0) ;
		Assert.Same(Resources.Load("Sounds/Jengav2"), pMusic.clip) ;
		Assert.True(pMusic.loop && pMusic.isPlaying) ;
		Assert.Equal(0.25f, pMusic.volume, 5) ;
		pTask.m_uiStage = UIStage.Idle ;
		pAudio.Update() ;
		// One Update in the Idle stage lowers the volume by 0.001 from 0.25.
		Assert.Equal(0.249f, pMusic.volume, 5) ;

		pMusic.time = 2.7f ;
		pAudio.OnApplicationPause(true) ;
		Assert.False(pMusic.isPlaying) ;
		pAudio.OnApplicationPause(false) ;
		Assert.True(pMusic.isPlaying) ;
		// Resuming from 2.7 goes back to the whole second, 2, and the range allows for wall-clock
		// time that passes in between.
		Assert.InRange(pMusic.time, 2.0f, 2.5f) ;
	}
}
