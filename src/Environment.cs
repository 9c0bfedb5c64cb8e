/*
 * Builds one of three environments by instantiating Resources prefabs into static GameObject
 * slots, and tears them down again. Load reads the environment index from the
 * ApplicationController's TaskManagerScript and picks lightmapped or plain models by platform
 * code. Index 2 goes through LoadBeachEnvironment, which also reads a modifiers text file to add
 * prop models and attach SceneModifier components. Unload, SetActive and the shadow helpers act
 * only on what a load stored in the static fields. ENVIROActive records the state SetActive last
 * applied.
 */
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
		GameObject taskMgrGameObject;
		TaskManagerScript taskMgrScript = null;
		taskMgrGameObject = GameObject.Find("ApplicationController");
		if (taskMgrGameObject)
		{
			taskMgrScript = (TaskManagerScript)taskMgrGameObject.GetComponent(typeof(TaskManagerScript));
		}
		// Platform codes 0, 4, 5 and 6 select the plain models, where CamLight is switched off and
		// ambient light is raised; any other code selects the _LM models.
		bool isStrongPlatform = SysInfoLibPlugin.SI_GetPlatform() != 0 && SysInfoLibPlugin.SI_GetPlatform() != 4 && SysInfoLibPlugin.SI_GetPlatform() != 5 && SysInfoLibPlugin.SI_GetPlatform() != 6;
		GameObject spotLight = GameObject.Find("Directional light");
		// taskMgrScript stays null when no ApplicationController exists, so this call requires that
		// object in the scene.
		int envIndex = taskMgrScript.GetEnvironmentIndex();
		if (envIndex == 0)
		{
			if (isStrongPlatform)
			{
				ENVIRO = (GameObject)UnityEngine.Object.Instantiate(
					Resources.Load("models/Enviro_A_LM"),
					new Vector3(0f, -0.01f, 0f),
					Quaternion.identity);
				// Combine statically batches the instantiated hierarchy, so its child meshes
				// should not be moved individually afterwards.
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
				Color ambientLight = RenderSettings.ambientLight;
				// Each channel is scaled by 3.5 and alpha is left as is, e.g. 0.2 becomes 0.7;
				// because the current value is read back, a second Load in this branch scales by
				// 3.5 again.
				ambientLight.r *= 3.5f;
				ambientLight.g *= 3.5f;
				ambientLight.b *= 3.5f;
				RenderSettings.ambientLight = ambientLight;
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
				// This rotates the Directional light found at the start, before spotLight is
				// reassigned to CamLight and deactivated.
				spotLight.transform.rotation = Quaternion.Euler(33.61964f, 30f, 324.6f);
				spotLight = GameObject.Find("CamLight");
				spotLight.active = false;
				Color ambientLight = RenderSettings.ambientLight;
				ambientLight.r *= 3.5f;
				ambientLight.g *= 3.5f;
				ambientLight.b *= 3.5f;
				RenderSettings.ambientLight = ambientLight;
			}
		}
		else if (envIndex == 2)
		{
			LoadBeachEnvironment(isStrongPlatform);
		}
	}

	public static void LoadBeachEnvironment(bool isStrongPlatform)
	{
		GameObject prefab = null;
		// The environment, its shadow and every prop share this rotation, so they stay aligned
		// with each other.
		Quaternion rotation = Quaternion.Euler(0f, 90f, 0f);
		prefab = (GameObject)Resources.Load("Environments/04_Beach/Environment", typeof(GameObject));
		ENVIRO = (GameObject)UnityEngine.Object.Instantiate(
			prefab,
			new Vector3(0f, -0.01f, 0f),
			rotation);
		prefab = null;
		StaticBatchingUtility.Combine(ENVIRO);
		prefab = (GameObject)Resources.Load("Environments/04_Beach/Shadow", typeof(GameObject));
		ENVIROShad = (GameObject)UnityEngine.Object.Instantiate(
			prefab,
			new Vector3(0f, 0f, 0f),
			rotation);
		prefab = null;
		StaticBatchingUtility.Combine(ENVIROShad);
		ENVIROLight = new GameObject("ENVIROLight");
		ENVIROLight.active = false;
		ENVIROPropCount = 0;
		// The array holds MAX_ENVIRO_PROPS entries, so the modifiers file can add at most that
		// many models.
		ENVIROProps = new GameObject[MAX_ENVIRO_PROPS];
		TextAsset textAsset = (TextAsset)Resources.Load("Environments/04_Beach/Modifiers", typeof(TextAsset));
		string[] records = System.Text.RegularExpressions.Regex.Split(textAsset.text, "\n");
		int i = 0;
		int length = records.Length;
		string firstFieldInString = null;
		string modifierName = null;
		string parameters = null;
		GameObject targetObject = null;
		SceneModifier sceneModifier = null;
		for (i = 0; i < length; i++)
		{
			// Each record is target,modifier,parameters; records beginning with // and empty
			// records are skipped.
			if (records[i].IndexOf("//", StringComparison.Ordinal) != 0 && records[i] != string.Empty)
			{
				firstFieldInString = records[i].Split(',')[0];
				modifierName = records[i].Split(',')[1];
				parameters = records[i].Split(',')[2];
				// A SceneConfig target means the environment itself. AddModel instantiates the
				// named beach prefab as a prop, on strong platforms only. Any other modifier name
				// is added as a component on ENVIRO.
				if (firstFieldInString == "SceneConfig")
				{
					if (modifierName == "AddModel")
					{
						if (isStrongPlatform)
						{
							prefab = (GameObject)Resources.Load("Environments/04_Beach/" + parameters, typeof(GameObject));
							ENVIROProps[ENVIROPropCount] = (GameObject)UnityEngine.Object.Instantiate(
								prefab,
								new Vector3(0f, 0f, 0f),
								rotation);
							prefab = null;
							ENVIROPropCount++;
						}
					}
					else
					{
						// Adding a component by name gives null when no type has that name, which
						// leads to the log branch. The parameters are set, committed and
						// finalised, in that order, before DestroyAfterAdd decides whether the
						// component is removed. Destroy takes effect at the end of the frame.
						sceneModifier = (SceneModifier)ENVIRO.AddComponent(modifierName);
						if (sceneModifier != null)
						{
							sceneModifier.SetParameters(parameters);
							sceneModifier.CommitParameters();
							sceneModifier.Finalise();
							if (sceneModifier.DestroyAfterAdd())
							{
								UnityEngine.Object.Destroy(sceneModifier);
							}
							sceneModifier = null;
						}
						else
						{
							Debug.Log("Error: Can't find modifier " + modifierName);
						}
					}
				}
				else if (isStrongPlatform)
				{
					// Any other first field names a scene object to modify, and such records apply
					// only on strong platforms; GameObject.Find returns active objects only.
					targetObject = GameObject.Find(firstFieldInString);
					if (targetObject != null)
					{
						sceneModifier = (SceneModifier)targetObject.AddComponent(modifierName);
						if (sceneModifier != null)
						{
							sceneModifier.SetParameters(parameters);
							sceneModifier.CommitParameters();
							sceneModifier.Finalise();
							if (sceneModifier.DestroyAfterAdd())
							{
								UnityEngine.Object.Destroy(sceneModifier);
							}
						}
						else
						{
							Debug.Log("Error: Can't find modifier " + modifierName);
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
		// ENVIROActive is set before SetActive(true), so that call sees no change and returns at
		// its first check.
		ENVIROActive = true;
		SetActive(true);
		Shadow_Reset();
		GameObject camLight = GameObject.Find("CamLight");
		// CamLight must exist in the scene, as its Light component is fetched without a check.
		Light light = (Light)camLight.GetComponent(typeof(Light));
		light.intensity = 0.44f;
	}

	/// <summary>
	/// Destroys whatever the last load stored and nulls each slot, so a later load starts empty.
	/// Unity's implicit bool makes each check false for null or destroyed objects. The table sound
	/// type is not cleared.
	/// </summary>
	public static void Unload()
	{
		if (ENVIROShad)
		{
			UnityEngine.Object.Destroy(ENVIROShad);
			ENVIROShad = null;
		}
		if (ENVIRO)
		{
			UnityEngine.Object.Destroy(ENVIRO);
			ENVIRO = null;
		}
		if (ENVIROLight)
		{
			UnityEngine.Object.Destroy(ENVIROLight);
			ENVIROLight = null;
		}
		if (ENVIROProps != null)
		{
			// Only the first ENVIROPropCount slots were filled by the beach load, so only those
			// are destroyed.
			for (int i = 0; i < ENVIROPropCount; i++)
			{
				UnityEngine.Object.Destroy(ENVIROProps[i]);
				ENVIROProps[i] = null;
			}
			ENVIROProps = null;
			ENVIROPropCount = 0;
		}
		ENVIROActive = false;
	}

	public static void Shadow_Fade()
	{
		if (ENVIROShad)
		{
			// Each call moves the shadow tint 3% of the remaining way toward white. Starting from
			// black, the channels go 0 to 0.03 after one call and to 0.0591 after two, so the fade
			// depends on how often this is called.
			ENVIROShad.renderer.material.color = Color.Lerp(
				ENVIROShad.renderer.material.color,
				Color.white,
				0.03f);
		}
	}

	public static void Shadow_Reset()
	{
		if (ENVIROShad)
		{
			// Black is the starting tint for Shadow_Fade, so calling this restarts the fade.
			ENVIROShad.renderer.material.color = Color.black;
		}
	}

	/// <summary>
	/// This value is kept only in the static field, separate from the environment objects, and no
	/// load touches it.
	/// </summary>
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
		// The light object is created inactive by the beach load and is null after Unload or the
		// other environments.
		return ENVIROLight;
	}

	public static void SetActive(bool bActive)
	{
		// Comparing with the stored flag makes repeated calls with the same value cost nothing.
		if (bActive == ENVIROActive)
		{
			return;
		}
		if (ENVIRO)
		{
			ENVIRO.SetActiveRecursively(bActive);
		}
		if (ENVIROShad)
		{
			ENVIROShad.SetActiveRecursively(bActive);
		}
		if (ENVIROProps != null)
		{
			for (int i = 0; i < ENVIROPropCount; i++)
			{
				// Slots holding destroyed props test false here and are skipped.
				if (ENVIROProps[i])
				{
					ENVIROProps[i].SetActiveRecursively(bActive);
				}
			}
		}
		ENVIROActive = bActive;
	}
}
