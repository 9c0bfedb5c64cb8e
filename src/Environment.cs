using System;
using UnityEngine;

[Serializable]
public class Environment : MonoBehaviour
{

	[NonSerialized]
	public static int MAX_ENVIRO_PROPS = 4;

	private Mesh meshDummy;

	private AnimationClip animationClipDummy;

	private MeshRenderer meshRendererDummy;

	private MeshFilter meshFilterDummy;

	private Animation animDummy;

	private Shader shaderDummy;

	private Transform transformDummy;

	private SkinnedMeshRenderer skinnedMeshRendererDummy;

	[NonSerialized]
	public static GameObject ENVIRO;

	[NonSerialized]
	public static GameObject ENVIROShad;

	[NonSerialized]
	public static GameObject ENVIROLight;

	[NonSerialized]
	public static string ENVIROTableSoundType;

	[NonSerialized]
	public static GameObject[] ENVIROProps;

	[NonSerialized]
	public static int ENVIROPropCount;

	[NonSerialized]
	public static bool ENVIROActive;

	public static void Load()
	{
		GameObject appControllerBasedState;
		TaskManagerScript task01 = null;
		appControllerBasedState = GameObject.Find("ApplicationController");
		if (appControllerBasedState)
		{
			task01 = ((TaskManagerScript)appControllerBasedState.GetComponent(typeof(TaskManagerScript)));
		}
		// Platform codes 0, 4, 5 and 6 count as weak; every other code takes the lightmapped
		// models and keeps CamLight on.
		bool isStrongPlatform = SysInfoLibPlugin.SI_GetPlatform() != 0 && SysInfoLibPlugin.SI_GetPlatform() != 4 && SysInfoLibPlugin.SI_GetPlatform() != 5 && SysInfoLibPlugin.SI_GetPlatform() != 6;
		GameObject spotLight = GameObject.Find("Directional light");
		// task01 stays null when no ApplicationController exists, so this call requires that
		// object in the scene.
		int envIndex = task01.GetEnvironmentIndex();
		if (envIndex == 0)
		{
			if (isStrongPlatform)
			{
				ENVIRO = (GameObject)UnityEngine.Object.Instantiate(
					Resources.Load("models/Enviro_A_LM"),
					new Vector3(0f, -0.01f, 0f),
					Quaternion.identity);
				StaticBatchingUtility.Combine(ENVIRO);
				ENVIROShad = (GameObject)UnityEngine.Object.Instantiate(
					Resources.Load("models/Env_A_LM_Shad"),
					new Vector3(0f, -0.04f, 0f),
					Quaternion.identity);
			}
			else
			{
				ENVIRO = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("models/Enviro_A"));
				StaticBatchingUtility.Combine(ENVIRO);
				ENVIROShad = (GameObject)UnityEngine.Object.Instantiate(
					Resources.Load("models/Env_A_Shad"),
					new Vector3(0f, 0.01f, 0f),
					Quaternion.identity);
				spotLight = GameObject.Find("CamLight");
				spotLight.active = false;
				// On weak platforms CamLight is turned off and each ambient channel is multiplied
				// by 3.5 to make up for it, e.g. 0.2 becomes 0.7. Channels are not clamped, and
				// calling Load again compounds the boost.
				float num = RenderSettings.ambientLight.r * 3.5f;
				Color ambientLight = RenderSettings.ambientLight;
				ambientLight.r = num;
				RenderSettings.ambientLight = ambientLight;
				float num2 = RenderSettings.ambientLight.g * 3.5f;
				Color ambientLight2 = RenderSettings.ambientLight;
				ambientLight2.g = num2;
				RenderSettings.ambientLight = ambientLight2;
				float num3 = RenderSettings.ambientLight.b * 3.5f;
				Color ambientLight3 = RenderSettings.ambientLight;
				ambientLight3.b = num3;
				RenderSettings.ambientLight = ambientLight3;
			}
		}
		else if (envIndex == 1)
		{
			if (isStrongPlatform)
			{
				ENVIRO = (GameObject)UnityEngine.Object.Instantiate(
					Resources.Load("models/Enviro_B_LM"),
					new Vector3(0f, -0.01f, 0f),
					Quaternion.identity);
				StaticBatchingUtility.Combine(ENVIRO);
				ENVIROShad = (GameObject)UnityEngine.Object.Instantiate(
					Resources.Load("models/Env_B_LM_Shad"),
					new Vector3(0f, -0.04f, 0f),
					Quaternion.identity);
				spotLight.transform.rotation = Quaternion.Euler(33.61964f, 310f, 324.6f);
			}
			else
			{
				ENVIRO = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("models/Enviro_B"));
				StaticBatchingUtility.Combine(ENVIRO);
				ENVIROShad = (GameObject)UnityEngine.Object.Instantiate(
					Resources.Load("models/Env_B_Shad"),
					new Vector3(0f, 0.01f, 0f),
					Quaternion.identity);
				// This rotates the directional light found earlier; spotLight is only reassigned
				// to CamLight afterwards.
				spotLight.transform.rotation = Quaternion.Euler(33.61964f, 30f, 324.6f);
				spotLight = GameObject.Find("CamLight");
				spotLight.active = false;
				float num4 = RenderSettings.ambientLight.r * 3.5f;
				Color ambientLight4 = RenderSettings.ambientLight;
				ambientLight4.r = num4;
				RenderSettings.ambientLight = ambientLight4;
				float num5 = RenderSettings.ambientLight.g * 3.5f;
				Color ambientLight5 = RenderSettings.ambientLight;
				ambientLight5.g = num5;
				RenderSettings.ambientLight = ambientLight5;
				float num6 = RenderSettings.ambientLight.b * 3.5f;
				Color ambientLight6 = RenderSettings.ambientLight;
				ambientLight6.b = num6;
				RenderSettings.ambientLight = ambientLight6;
			}
		}
		else if (envIndex == 2)
		{
			LoadBeachEnvironment(isStrongPlatform);
		}
	}

	public static void LoadBeachEnvironment(bool isStrongPlatform)
	{
		GameObject gameObject = null;
		Quaternion rotation = Quaternion.Euler(0f, 90f, 0f);
		gameObject = (GameObject)Resources.Load("Environments/04_Beach/Environment", typeof(GameObject));
		ENVIRO = (GameObject)UnityEngine.Object.Instantiate(
			gameObject,
			new Vector3(0f, -0.01f, 0f),
			rotation);
		gameObject = null;
		StaticBatchingUtility.Combine(ENVIRO);
		gameObject = (GameObject)Resources.Load("Environments/04_Beach/Shadow", typeof(GameObject));
		ENVIROShad = (GameObject)UnityEngine.Object.Instantiate(
			gameObject,
			new Vector3(0f, 0f, 0f),
			rotation);
		gameObject = null;
		StaticBatchingUtility.Combine(ENVIROShad);
		// ENVIROLight is made inactive and only returned by GetLightObject; it is created for the
		// beach scene only.
		ENVIROLight = new GameObject("ENVIROLight");
		ENVIROLight.active = false;
		ENVIROPropCount = 0;
		// The prop array is rebuilt on every beach load, so Unload must run first or earlier props
		// are no longer tracked.
		ENVIROProps = new GameObject[MAX_ENVIRO_PROPS];
		TextAsset textAsset = (TextAsset)Resources.Load("Environments/04_Beach/Modifiers", typeof(TextAsset));
		// Records are split on "\n" only, so a file saved with CRLF leaves a trailing "\r" on the
		// third field, which then becomes part of a prop path or parameter text.
		string[] records = System.Text.RegularExpressions.Regex.Split(textAsset.text, "\n");
		int num = 0;
		int length = records.Length;
		string firstFieldInString = null;
		string args = null;
		string text = null;
		GameObject gameObject2 = null;
		SceneModifier sceneModifier = null;
		for (num = 0; num < length; num++)
		{
			// Lines starting with "//" and empty lines are skipped; every other line must hold at
			// least three comma-separated fields or the index into the split throws.
			if (records[num].IndexOf("//", StringComparison.Ordinal) != 0 && records[num] != string.Empty)
			{
				firstFieldInString = records[num].Split(new char[1] { ',' })[0];
				args = records[num].Split(new char[1] { ',' })[1];
				text = records[num].Split(new char[1] { ',' })[2];
				if (firstFieldInString == "SceneConfig")
				{
					if (args == "AddModel")
					{
						if (isStrongPlatform)
						{
							gameObject = (GameObject)Resources.Load("Environments/04_Beach/" + text, typeof(GameObject));
							// ENVIROProps holds MAX_ENVIRO_PROPS (4) slots, so a fifth AddModel
							// line on a strong platform throws IndexOutOfRangeException.
							ENVIROProps[ENVIROPropCount] = (GameObject)UnityEngine.Object.Instantiate(
								gameObject,
								new Vector3(0f, 0f, 0f),
								rotation);
							gameObject = null;
							ENVIROPropCount++;
						}
					}
					else
					{
						// The modifier type is resolved by name from the second field; an unknown
						// name is only logged here and the record is skipped.
						sceneModifier = (SceneModifier)ENVIRO.AddComponent(args);
						if (sceneModifier != null)
						{
							sceneModifier.SetParameters(text);
							sceneModifier.CommitParameters();
							sceneModifier.Finalise();
							// A modifier that reports DestroyAfterAdd has already applied its
							// effect through Finalise, so only the component is removed.
							if (sceneModifier.DestroyAfterAdd())
							{
								UnityEngine.Object.Destroy(sceneModifier);
							}
							sceneModifier = null;
						}
						else
						{
							Debug.Log("Error: Can't find modifier " + args);
						}
					}
				}
				else if (isStrongPlatform)
				{
					gameObject2 = GameObject.Find(firstFieldInString);
					if (gameObject2 != null)
					{
						sceneModifier = (SceneModifier)gameObject2.AddComponent(args);
						if (sceneModifier != null)
						{
							sceneModifier.SetParameters(text);
							sceneModifier.CommitParameters();
							sceneModifier.Finalise();
							if (sceneModifier.DestroyAfterAdd())
							{
								UnityEngine.Object.Destroy(sceneModifier);
							}
						}
						else
						{
							Debug.Log("Error: Can't find modifier " + args);
						}
					}
					else
					{
						Debug.Log("Error: Can't find " + firstFieldInString + " to modify");
					}
				}
			}
		}
		records = null;
		textAsset = null;
		ENVIROActive = true;
		// ENVIROActive was set true just above, so this call returns at once and changes no active
		// state; it only matters if that assignment is removed.
		SetActive(bActive: true);
		// Shadow starts fully black; Shadow_Fade then moves it toward white.
		Shadow_Reset();
		GameObject gameObject3 = GameObject.Find("CamLight");
		Light light = (Light)gameObject3.GetComponent(typeof(Light));
		light.intensity = 0.44f;
	}

	public static void Unload()
	{
		int num = default(int);
		if ((bool)ENVIROShad)
		{
			UnityEngine.Object.Destroy(ENVIROShad);
			ENVIROShad = null;
		}
		if ((bool)ENVIRO)
		{
			UnityEngine.Object.Destroy(ENVIRO);
			ENVIRO = null;
		}
		if ((bool)ENVIROLight)
		{
			UnityEngine.Object.Destroy(ENVIROLight);
			ENVIROLight = null;
		}
		if (ENVIROProps != null)
		{
			// Only the first ENVIROPropCount slots are filled, so slots past the count are never
			// touched.
			for (num = 0; num < ENVIROPropCount; num++)
			{
				UnityEngine.Object.Destroy(ENVIROProps[num]);
				ENVIROProps[num] = null;
			}
			ENVIROProps = null;
			ENVIROPropCount = 0;
		}
		ENVIROActive = false;
	}

	public static void Shadow_Fade()
	{
		if ((bool)ENVIROShad)
		{
			// Each call closes 3% of the remaining gap to white, so it needs repeated calls, e.g.
			// once per frame, and only approaches white asymptotically.
			ENVIROShad.renderer.material.color = Color.Lerp(
				ENVIROShad.renderer.material.color,
				Color.white,
				0.03f);
		}
	}

	public static void Shadow_Reset()
	{
		if ((bool)ENVIROShad)
		{
			ENVIROShad.renderer.material.color = Color.black;
		}
	}

	public static void SetTableSoundType(string sTableType)
	{
		ENVIROTableSoundType = sTableType;
	}

	public static string GetTableSoundType()
	{
		return ENVIROTableSoundType;
	}

	public static GameObject GetLightObject()
	{
		return ENVIROLight;
	}

	public static void SetActive(bool bActive)
	{
		int num = default(int);
		// This early return depends on ENVIROActive matching the real object state; Unload resets
		// it to false.
		if (bActive == ENVIROActive)
		{
			return;
		}
		if ((bool)ENVIRO)
		{
			ENVIRO.SetActiveRecursively(bActive);
		}
		if ((bool)ENVIROShad)
		{
			ENVIROShad.SetActiveRecursively(bActive);
		}
		if (ENVIROProps != null)
		{
			for (num = 0; num < ENVIROPropCount; num++)
			{
				if ((bool)ENVIROProps[num])
				{
					ENVIROProps[num].SetActiveRecursively(bActive);
				}
			}
		}
		ENVIROActive = bActive;
	}
}
