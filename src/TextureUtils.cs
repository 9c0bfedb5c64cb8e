/*
 * Loads textures and materials from Resources, preferring a resolution-suffixed variant for a tier
 * chosen once from the platform code that SysInfoLibPlugin reports, and falling back to the bare
 * name. Textures loaded through LoadLocTexture are also reference-counted in a static dictionary
 * keyed by instance ID, along with layout sizes that SetLTFitSize rescales and the GetLT getters
 * read back. Init must run first for this tracking to happen. UnloadTexture unloads a tracked
 * texture only when its count reaches zero, and an untracked one at once.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LocTextureInfo
{
    public Vector2 vFitSize ;
    public Vector2 vDrawOffset ;
    public Vector2 vDrawSize ;
    public Vector2 vCurrentFitSize ;
    public Vector2 vCurrentDrawOffset ;
    public Vector2 vCurrentDrawSize ;
    public int iUsageCount ;

    public LocTextureInfo()
	{
		iUsageCount = 0 ;
	}
}


[System.Serializable]
public class TextureUtil : MonoBehaviour
{
    [System.NonSerialized]
	private static Dictionary<int, LocTextureInfo> pLocTextureDict ;
	[System.NonSerialized]
	public static int iAssetTypeToLoad = -1 ;

	public static void Init()
	{
		if (pLocTextureDict == null)
			pLocTextureDict = new Dictionary<int, LocTextureInfo>() ;
	}


	/// <summary>
	/// Drops all tracking without unloading any asset. Later UnloadTexture calls find no entry and
	/// unload at once.
	/// </summary>
	public static void Shutdown()
	{
		if (pLocTextureDict != null)
		{
			pLocTextureDict.Clear() ;
			pLocTextureDict = null ;
		}
	}


	/// <summary>
	/// Keyed by instance ID, so every reference to the same loaded asset shares one entry.
	/// </summary>
	public static LocTextureInfo GetLocInfo( Texture2D pLocTexture )
	{
		if (pLocTextureDict != null)
		{
			int iInstanceID = pLocTexture.GetInstanceID() ;
			if (pLocTextureDict.ContainsKey( iInstanceID ))
				return pLocTextureDict[iInstanceID] ;
		}

		return null ;
	}

	public static Texture2D LoadLocTexture(string sFilename)
	{
		Texture2D pTexture = LoadTexture( sFilename ) ;
		// Without Init the texture is still returned, just untracked.
		if (pTexture != null && pLocTextureDict != null)
		{
			LocTextureInfo pLocInfo = GetLocInfo( pTexture ) ;
			// The first load creates the entry from pixel size with a zero offset, so a 256×128
			// texture gets fit and draw sizes of (256, 128). Repeat loads only raise the count.
			if (pLocInfo == null)
			{
				pLocInfo = new LocTextureInfo() ;
				pLocInfo.vFitSize = new Vector2( pTexture.width, pTexture.height ) ;
				pLocInfo.vDrawSize = pLocInfo.vFitSize ;
				pLocInfo.vCurrentFitSize = pLocInfo.vFitSize ;
				pLocInfo.vCurrentDrawSize = pLocInfo.vDrawSize ;
				pLocTextureDict.Add( pTexture.GetInstanceID(), pLocInfo ) ;
			}
			pLocInfo.iUsageCount++ ;
		}
		return pTexture ;
	}


	public static void UnloadLocTexture( Texture2D pLocTexture )
	{
		UnloadTexture( pLocTexture ) ;
	}


	/// <summary>
	/// This and the other GetLT getters need a texture tracked through LoadLocTexture.
	/// </summary>
	public static Vector2 GetLTDrawOffset(Texture2D pLocTexture)
	{
		LocTextureInfo pLocInfo ;
		pLocInfo = GetLocInfo( pLocTexture ) ;
		return pLocInfo.vCurrentDrawOffset ;
	}


	public static Vector2 GetLTDrawSize(Texture2D pLocTexture)
	{
		LocTextureInfo pLocInfo ;
		pLocInfo = GetLocInfo( pLocTexture ) ;
		return pLocInfo.vCurrentDrawSize ;
	}


	public static Vector2 GetLTOriginalFitSize(Texture2D pLocTexture)
	{
		LocTextureInfo pLocInfo ;
		pLocInfo = GetLocInfo( pLocTexture ) ;
		return pLocInfo.vFitSize ;
	}

	public static Vector2 GetLTFitSize(Texture2D pLocTexture)
	{
		LocTextureInfo pLocInfo ;
		pLocInfo = GetLocInfo( pLocTexture ) ;
		return pLocInfo.vCurrentFitSize ;
	}



    /// <summary>
    /// Ratios are taken against the original fit size, so repeated calls don't compound. Original
    /// fit 200×100, draw 180×90, offset (10, 5), new fit 100×100: ratios are 0.5 and 1, giving draw
    /// 90×90 and offset (5, 5).
    /// </summary>
    public static void SetLTFitSize(Texture2D pLocTexture, Vector2 vNewFitSize)
    {
		LocTextureInfo pLocInfo ;
		pLocInfo = GetLocInfo( pLocTexture ) ;

		float xRatio ;
		float yRatio ;


		xRatio = vNewFitSize.x / pLocInfo.vFitSize.x ;
		yRatio = vNewFitSize.y / pLocInfo.vFitSize.y ;

		pLocInfo.vCurrentFitSize = vNewFitSize ;
		pLocInfo.vCurrentDrawSize.x = pLocInfo.vDrawSize.x * xRatio ;
		pLocInfo.vCurrentDrawSize.y = pLocInfo.vDrawSize.y * yRatio ;

		pLocInfo.vCurrentDrawOffset.x = pLocInfo.vDrawOffset.x * xRatio ;
		pLocInfo.vCurrentDrawOffset.y = pLocInfo.vDrawOffset.y * yRatio ;
    }

    /// <summary>
    /// Groups platform codes into tiers 1 to 3. A code not listed leaves -1, so the plugin is asked
    /// again on every call, and the loaders skip every branch and return null.
    /// </summary>
    public static int GetAssetTypeToLoad()
    {
		if (iAssetTypeToLoad ==-1) {
			int platform = SysInfoLibPlugin.SI_GetPlatform();
			switch (platform)
			{
			case 15:
			case 0:
			case 1:
			case 5:
			case 6:
			case 7:
			case 8:
				//mobile view (darwin phone)
				 iAssetTypeToLoad =1;
				break;
			case 2:
			case 3:
			case 9:
			case 10:
			case 11:
			case 12:
				//HD view (darwin phone)
				 iAssetTypeToLoad =2;
				break;
			case 13:
			case 14:
			case 16:
			case 4:
				//Retina view (darwin 3.5inch and above)
				iAssetTypeToLoad =3;
				break;
			default:
				break;
			}
		}
		return iAssetTypeToLoad;
    }

   public static Texture2D LoadTexture(string sFilename)
    {
        return LoadPlatformDependantTexture( sFilename ) ;
    }


    /// <summary>
    /// A tracked texture is counted down and unloaded only when no users remain. An untracked one
    /// is unloaded immediately, whoever else holds it.
    /// </summary>
    public static void UnloadTexture( Texture2D pTexture )
    {
		if (pTexture == null)
			return ;

		LocTextureInfo pLocInfo ;
		pLocInfo = GetLocInfo( pTexture ) ;
		if (pLocInfo != null)
		{
			pLocInfo.iUsageCount-- ;

			if (pLocInfo.iUsageCount <= 0)
			{
			    pLocTextureDict.Remove( pTexture.GetInstanceID() ) ;
			    Resources.UnloadAsset( pTexture) ;
			}

			pTexture = null ;
		}
		else
		{
   			Resources.UnloadAsset(pTexture);
			pTexture = null ;
		}
    }

    public static Texture2D LoadPlatformDependantTexture(string sFilename)
    {
		string sResFilename = null ;
		Texture2D pTexture = null ;

			GetAssetTypeToLoad();
			if(iAssetTypeToLoad >=3  && pTexture == null)
			{
				sResFilename = sFilename+"@3x";
				pTexture = Resources.Load(sResFilename, typeof(Texture2D) ) as Texture2D ;
			}
			if(iAssetTypeToLoad >= 2 && pTexture == null)
			{
				sResFilename = sFilename+"@2x";
				pTexture = Resources.Load( sResFilename, typeof(Texture2D) ) as Texture2D ;
			}
			if (iAssetTypeToLoad == 1 && pTexture == null)
			{
				sResFilename = sFilename+"@0x";
				pTexture = Resources.Load( sResFilename, typeof(Texture2D) ) as Texture2D ;
			}
			if ( iAssetTypeToLoad >= 0 && pTexture == null)
			{
				pTexture = Resources.Load( sFilename, typeof(Texture2D) ) as Texture2D ;
			}
		if (pTexture == null)
			Debug.LogError("Error: Failed to load any res version of " + sFilename) ;
		return pTexture;
    }

    public static Material LoadLocMaterial(string sFilename)
    {
        return LoadMaterial( sFilename ) ;
    }

    public static Material LoadMaterial(string sFilename)
    {
        return LoadPlatformDependantMaterial ( sFilename );
    }

    /// <summary>
    /// Same fallback order as textures, but a failure returns null without logging.
    /// </summary>
    public static Material LoadPlatformDependantMaterial(string sFilename)
    {
		string sResFilename = null ;
		Material pMaterial = null ;

			GetAssetTypeToLoad();
			if(iAssetTypeToLoad >= 3 && pMaterial == null)
			{
				sResFilename = sFilename+"@3x";
				pMaterial = Resources.Load( sResFilename, typeof(Material) ) as Material;
			}
			if(iAssetTypeToLoad >= 2 && pMaterial == null)
			{
				sResFilename = sFilename+"@2x";
				pMaterial = Resources.Load( sResFilename, typeof(Material) ) as Material;
			}
			if (iAssetTypeToLoad == 1 && pMaterial == null)
			{
				sResFilename = sFilename+"@0x";
				pMaterial = Resources.Load( sResFilename, typeof(Material) ) as Material;
			}
			if ( iAssetTypeToLoad >= 0  && pMaterial == null)
			{
				pMaterial = Resources.Load( sFilename, typeof(Material) ) as Material;
			}

		return pMaterial ;
    }

    /// <summary>
    /// Unloads at once; materials have no usage counting.
    /// </summary>
    public static void UnloadMaterial(Material pMaterial )
    {
       	if (pMaterial != null)
		{
		    Resources.UnloadAsset(pMaterial);
			pMaterial = null ;
        }
    }



    /// <summary>
    /// Logs the instance ID, usage count and current fit size of each tracked texture.
    /// </summary>
    public static void PrintLoadedTextures()
    {
		if (pLocTextureDict != null)
		{
			foreach (KeyValuePair<int, LocTextureInfo> pEntry in pLocTextureDict)
				Debug.Log("Texture " + pEntry.Key + ": used " + pEntry.Value.iUsageCount + ", fit " + pEntry.Value.vCurrentFitSize.x + "x" + pEntry.Value.vCurrentFitSize.y) ;
		}
    }

}
