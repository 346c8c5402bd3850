/*
 * Byte codes that select a license text and splash branding.
 */
namespace SplashScreen
{
  public static class LicenseTypes
  {
    public const byte TALVONIAStudio = 0;
    public const byte iScentral = 1;
    public const byte AE4000 = 2;
  }
}
