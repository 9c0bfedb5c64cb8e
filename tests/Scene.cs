using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
	// Empties the scene, puts back what the scripts change, and builds it again as the example does.
	public static MonoBehaviour[] Build(int iEnvironmentIndex, int iPlatform)
	{
		Environment.Unload() ;
		foreach (GameObject pObject in UnityEngine.Object.FindObjectsOfTypeAll(typeof(GameObject)))
			UnityEngine.Object.Destroy(pObject) ;
		RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f) ;
		SetPlatform(iPlatform) ;
		return Example.BuildScene(iEnvironmentIndex) ;
	}

	public static void SetPlatform(int iPlatform)
	{
		System.Environment.SetEnvironmentVariable("SI_PLATFORM", iPlatform.ToString()) ;
		TextureUtil.iAssetTypeToLoad = -1 ;
	}

	public static string Logged(System.Action pAction)
	{
		TextWriter pOut = System.Console.Out ;
		StringWriter pLog = new StringWriter() ;
		System.Console.SetOut(pLog) ;
		try { pAction() ; }
		finally { System.Console.SetOut(pOut) ; }
		return pLog.ToString() ;
	}
}
