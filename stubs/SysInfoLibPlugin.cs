// Stand-in for the native system-information plug-in (not the plug-in): the platform code is read
// from the environment variable SI_PLATFORM, 0 when unset, so a run can choose a weak or strong
// device.
public class SysInfoLibPlugin
{
	public static int SI_GetPlatform()
	{
		int iPlatform = 0 ;
		int.TryParse(System.Environment.GetEnvironmentVariable("SI_PLATFORM"), out iPlatform) ;
		return iPlatform ;
	}
}
