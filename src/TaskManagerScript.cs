using UnityEngine;

public enum UIStage {
	Idle,
	InGame
}

// Lives on the scene's "ApplicationController" object; the scene sets its fields.
[System.Serializable]
public class TaskManagerScript : MonoBehaviour {

	public int m_environmentIndex ;
	public UIStage m_uiStage = UIStage.Idle ;
	public bool m_gameModeClassic ;
	public bool m_gameModeArcade ;
	public bool m_gameModePassNPlay ;
	public bool m_gameModeOnlineMultiplayer ;

	// AudioManager.Awake has run by now, so LoadMusic can stop its player.
	public void Start() {
		TextureUtil.Init() ;
		Environment.Load() ;
		AudioManager.LoadGameAudio() ;
		AudioManager.LoadMusic() ;
	}

	public int GetEnvironmentIndex() { return m_environmentIndex ; }
	public UIStage GetUIStage() { return m_uiStage ; }
	public bool GetGameModeClassic() { return m_gameModeClassic ; }
	public bool GetGameModeArcade() { return m_gameModeArcade ; }
	public bool GetGameModePassNPlay() { return m_gameModePassNPlay ; }
	public bool GetGameModeOnlineMultiplayer() { return m_gameModeOnlineMultiplayer ; }
}
