namespace SelmeRa
{
	/// <summary>Log-configuration flags of CM_Get_First_Log_Conf (cfgmgr32.h).</summary>
	public static class CM_LOGCONF_
	{
		public const uint ALLOC_LOG_CONF = 0x00000002;
		public const uint BOOT_LOG_CONF  = 0x00000003;
	}
}
