// Plays the engine's part, and no more: builds the objects the scene holds and the scripts look
// up, sends Awake to every script, then Start, then Update for a few frames, and prints the scene.
// Usage: SI_PLATFORM=<platform code> dotnet run --project example -- [environment index]
using System;
using UnityEngine;

public static class Example
{
	public static MonoBehaviour[] BuildScene(int iEnvironmentIndex)
	{
		GameObject pAppController = new GameObject("ApplicationController") ;
		TaskManagerScript pTaskManager = (TaskManagerScript)pAppController.AddComponent(typeof(TaskManagerScript)) ;
		pTaskManager.m_environmentIndex = iEnvironmentIndex ;
		new GameObject("Directional light") ;
		new GameObject("CamLight").AddComponent(typeof(Light)) ;
		return new MonoBehaviour[] { pTaskManager, (MonoBehaviour)pAppController.AddComponent(typeof(AudioManager)) } ;
	}

	public static void Send(MonoBehaviour[] pScripts, string sMessage)
	{
		foreach (MonoBehaviour pScript in pScripts)
			pScript.GetType().GetMethod(sMessage)?.Invoke(pScript, null) ;
	}

	public static void Main(string[] args)
	{
		MonoBehaviour[] pScripts = BuildScene(args.Length > 0 ? int.Parse(args[0]) : 0) ;
		Send(pScripts, "Awake") ;
		Send(pScripts, "Start") ;
		for (int iFrame = 0 ; iFrame < 3 ; iFrame++)
			Send(pScripts, "Update") ;

		Console.WriteLine("Platform " + SysInfoLibPlugin.SI_GetPlatform() + ", scene:") ;
		foreach (GameObject pObject in UnityEngine.Object.FindObjectsOfTypeAll(typeof(GameObject)))
		{
			Console.Write("  " + pObject.name + (pObject.active ? "" : " (inactive)") + ":") ;
			foreach (Component pComponent in pObject.GetComponents(typeof(Component)))
				Console.Write(" " + pComponent.GetType().Name) ;
			Console.WriteLine() ;
		}
		Color ambient = RenderSettings.ambientLight ;
		Console.WriteLine("Ambient light: " + ambient.r + " " + ambient.g + " " + ambient.b) ;
		foreach (AudioSource pSource in UnityEngine.Object.FindObjectsOfTypeAll(typeof(AudioSource)))
			Console.WriteLine("Audio: " + (pSource.clip ? pSource.clip.name : "no clip") + ", volume " + pSource.volume + (pSource.isPlaying ? ", playing" : ", stopped")) ;
	}
}
