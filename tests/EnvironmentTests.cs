/*
 * Builds a scene for an environment index and a platform code, loads the environment, and checks
 * which table models, lights, props and modifiers result. Codes 1 and 2 give models with _LM in
 * their names and keep CamLight. Codes 4 and 0 give plain models and lose CamLight. Each Load
 * rebuilds the scene through Scene.Build, so objects from an earlier load are gone.
 */
using UnityEngine;
using Xunit;

public class EnvironmentTests
{
	private static void Load(int iEnvironmentIndex, int iPlatform)
	{
		Scene.Build(iEnvironmentIndex, iPlatform) ;
		Environment.Load() ;
	}

	[Fact]
	public void StartLoadsTheEnvironmentTheSoundsAndTheMusic()
	{
		MonoBehaviour[] pScripts = Scene.Build(0, 1) ;
		Example.Send(pScripts, "Awake") ;
		Example.Send(pScripts, "Start") ;
		Example.Send(pScripts, "Update") ;
		// The "(Clone)" suffix comes from Object.Instantiate, which shows that the table was
		// instantiated from a loaded prefab.
		Assert.Equal("Enviro_A_LM(Clone)", Environment.ENVIRO.name) ;
		Assert.Equal("Env_A_LM_Shad(Clone)", Environment.ENVIROShad.name) ;
		Assert.Same(Resources.Load("Sounds/Camera_Shutter"), AudioManager.GetClipForTag(AudioTag.SOUNDFX, (int)SoundEffectsIDs.CAMERA_SHUTTER)) ;
		AudioSource pMusic = (AudioSource)GameObject.Find("Music Player").GetComponent(typeof(AudioSource)) ;
		Assert.Same(Resources.Load("Sounds/Jengav2"), pMusic.clip) ;
		Assert.True(pMusic.loop && pMusic.isPlaying) ;
	}

	[Fact]
	public void StrongPlatformsLoadTheLightmappedTables()
	{
		Load(0, 1) ;
		Assert.Equal("Enviro_A_LM(Clone)", Environment.ENVIRO.name) ;
		Assert.Equal(-0.04f, Environment.ENVIROShad.transform.position.y) ;
		Assert.NotNull(GameObject.Find("CamLight")) ;
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f), RenderSettings.ambientLight) ;

		Load(1, 2) ;
		Assert.Equal("Enviro_B_LM(Clone)", Environment.ENVIRO.name) ;
		Assert.Equal("Env_B_LM_Shad(Clone)", Environment.ENVIROShad.name) ;
		Assert.Equal(Quaternion.Euler(33.61964f, 310f, 324.6f), GameObject.Find("Directional light").transform.rotation) ;
	}

	[Fact]
	public void WeakPlatformsLoadThePlainTablesWithoutCamLight()
	{
		Load(0, 4) ;
		Assert.Equal("Enviro_A(Clone)", Environment.ENVIRO.name) ;
		Assert.Equal("Env_A_Shad(Clone)", Environment.ENVIROShad.name) ;
		Assert.Null(GameObject.Find("CamLight")) ;
		// On a weak code the ambient light moves away from the 0.2 grey that Scene.Build resets it
		// to.
		Assert.Equal(0.7f, RenderSettings.ambientLight.g, 5) ;

		Load(1, 0) ;
		Assert.Equal("Enviro_B(Clone)", Environment.ENVIRO.name) ;
		Assert.Null(GameObject.Find("CamLight")) ;
		// This is the same table as the strong case, and only the y angle differs, 30 against 310.
		Assert.Equal(Quaternion.Euler(33.61964f, 30f, 324.6f), GameObject.Find("Directional light").transform.rotation) ;
	}

	[Fact]
	public void LoadedTableIsShownShadedAndUnloaded()
	{
		Load(0, 1) ;
		GameObject pEnviro = Environment.ENVIRO ;
		Environment.SetActive(true) ;
		Environment.SetActive(false) ;
		Assert.False(pEnviro.active || Environment.ENVIROShad.active) ;

		Environment.Shadow_Reset() ;
		Assert.Equal(Color.black, Environment.ENVIROShad.renderer.material.color) ;
		Environment.Shadow_Fade() ;
		// One fade step lifts the red channel of the shadow's material from 0 to 0.03.
		Assert.Equal(0.03f, Environment.ENVIROShad.renderer.material.color.r, 5) ;

		Environment.Unload() ;
		// A destroyed object compares equal to null through UnityEngine.Object's ==, so pEnviro
		// passes even though the reference is kept. Assert.Null needs a real null reference.
		Assert.True(Environment.ENVIRO == null && pEnviro == null) ;
		Assert.Null(Environment.ENVIROShad) ;
	}

	[Fact]
	public void BeachAddsItsPropOnStrongPlatformsAndAppliesItsModifier()
	{
		Load(2, 1) ;
		Assert.Equal(1, Environment.ENVIROPropCount) ;
		Assert.Equal("Parasol(Clone)", Environment.ENVIROProps[0].name) ;
		Assert.Equal(new Color(0.6f, 0.55f, 0.45f), RenderSettings.ambientLight) ;
		// AmbientLightModifier asks to be removed after Finalise, so no SceneModifier is left on
		// the table.
		Assert.Null(Environment.ENVIRO.GetComponent(typeof(SceneModifier))) ;
		Assert.Equal(Color.black, Environment.ENVIROShad.renderer.material.color) ;
		Assert.Equal(0.44f, ((Light)GameObject.Find("CamLight").GetComponent(typeof(Light))).intensity) ;
		Assert.False(Environment.GetLightObject().active) ;

		Load(2, 4) ;
		Assert.Equal(0, Environment.ENVIROPropCount) ;
		Assert.Null(GameObject.Find("Parasol(Clone)")) ;
		// The modifier still applies on a weak code, though the prop is not added.
		Assert.Equal(new Color(0.6f, 0.55f, 0.45f), RenderSettings.ambientLight) ;
	}
}
