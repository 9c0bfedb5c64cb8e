// The player's volume preferences, on a 0 to 100 scale.
public class ProfileManager {

	[System.NonSerialized]
	public static int m_prefAudioVolume = 100 ;
	[System.NonSerialized]
	public static int m_prefSFXVolume = 100 ;

	public static int GetPrefAudioVolume() { return m_prefAudioVolume ; }
	public static int GetPrefSFXVolume() { return m_prefSFXVolume ; }
}
