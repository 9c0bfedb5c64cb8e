/*
 * Checks how TextureUtil maps platform codes to an asset type, how its loaders fall back through
 * the file-name suffixes, and how localised textures are counted and released. Scene.SetPlatform
 * resets the cached type to -1, which makes the next lookup read the platform code again.
 */
using UnityEngine;
using Xunit;

public class TextureTests
{
	[Fact]
	public void PlatformCodesChooseTheAssetTypeOnce()
	{
		// Each pair is a platform code and the asset type it should give. Code 99 matches none and
		// gives -1.
		int[,] pCases = { { 15, 1 }, { 9, 2 }, { 13, 3 }, { 99, -1 } } ;
		for (int i = 0 ; i < pCases.GetLength(0) ; i++)
		{
			Scene.SetPlatform(pCases[i, 0]) ;
			Assert.Equal(pCases[i, 1], TextureUtil.GetAssetTypeToLoad()) ;
		}
		// An unmatched code is asked again; a matched one is kept.
		System.Environment.SetEnvironmentVariable("SI_PLATFORM", "16") ;
		// The -1 from code 99 was not kept, so code 16 is read and gives 3, and code 0 then still
		// gets the cached 3.
		Assert.Equal(3, TextureUtil.GetAssetTypeToLoad()) ;
		System.Environment.SetEnvironmentVariable("SI_PLATFORM", "0") ;
		Assert.Equal(3, TextureUtil.GetAssetTypeToLoad()) ;
	}

	[Fact]
	public void LoadersFallBackToTheLowerVersions()
	{
		Scene.SetPlatform(4) ;
		// On code 4, A has a @3x file, B's best is @2x and C has only the file with no suffix.
		Assert.Equal("A@3x", TextureUtil.LoadTexture("Textures/A").name) ;
		Assert.Equal("B@2x", TextureUtil.LoadTexture("Textures/B").name) ;
		Assert.Equal("C", TextureUtil.LoadTexture("Textures/C").name) ;
		Assert.Equal("M@2x", TextureUtil.LoadMaterial("Textures/M").name) ;

		Scene.SetPlatform(0) ;
		// On code 0 the @0x file is tried first, and the file with no suffix is used when no @0x
		// file exists.
		Assert.Equal("C@0x", TextureUtil.LoadTexture("Textures/C").name) ;
		Assert.Equal("B", TextureUtil.LoadTexture("Textures/B").name) ;
		Assert.Equal("M", TextureUtil.LoadMaterial("Textures/M").name) ;

		// Scene.Logged captures the console, which is where Debug.LogError writes its error.
		string sLog = Scene.Logged(() => Assert.Null(TextureUtil.LoadTexture("Textures/Missing"))) ;
		Assert.Contains("Failed to load any res version of Textures/Missing", sLog) ;
	}

	[Fact]
	public void LocalisedTexturesAreCountedRefittedAndReleased()
	{
		Scene.SetPlatform(0) ;
		TextureUtil.Init() ;
		Texture2D pTexture = TextureUtil.LoadLocTexture("Textures/B") ;
		Assert.Same(pTexture, TextureUtil.LoadLocTexture("Textures/B")) ;
		Assert.Equal(2, TextureUtil.GetLocInfo(pTexture).iUsageCount) ;
		Assert.Contains("used 2, fit 200x100", Scene.Logged(TextureUtil.PrintLoadedTextures)) ;

		TextureUtil.SetLTFitSize(pTexture, new Vector2(100, 100)) ;
		Assert.Equal(new Vector2(100, 100), TextureUtil.GetLTFitSize(pTexture)) ;
		Assert.Equal(new Vector2(100, 100), TextureUtil.GetLTDrawSize(pTexture)) ;
		Assert.Equal(new Vector2(0, 0), TextureUtil.GetLTDrawOffset(pTexture)) ;
		Assert.Equal(new Vector2(200, 100), TextureUtil.GetLTOriginalFitSize(pTexture)) ;

		TextureUtil.UnloadLocTexture(pTexture) ;
		Assert.Equal(1, TextureUtil.GetLocInfo(pTexture).iUsageCount) ;
		TextureUtil.UnloadLocTexture(pTexture) ;
		// Two loads counted two users, so only the second release drops the record.
		Assert.Null(TextureUtil.GetLocInfo(pTexture)) ;

		Texture2D pReloaded = TextureUtil.LoadLocTexture("Textures/B") ;
		Assert.NotSame(pTexture, pReloaded) ;
		TextureUtil.Shutdown() ;
		// Shutdown drops the records of textures that are still loaded as well.
		Assert.Null(TextureUtil.GetLocInfo(pReloaded)) ;
	}
}
