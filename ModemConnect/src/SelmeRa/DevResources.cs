/*
 * Reads the hardware resources (memory, I/O ports, DMA channels or IRQs) of one present device of
 * a setup class, using SetupAPI and the Configuration Manager. OpenResources turns the class name
 * into a class GUID, lists the present devices, picks one by index, takes its allocated or else
 * its boot logical configuration, and gets a handle to the first descriptor of the requested type.
 * ExtractResourceInfo is then called in a loop: it copies the current descriptor's raw data into
 * FBufForRes, moves to the next descriptor and reports through NextResExist whether one is left.
 * CloseResources frees the buffer and handle and clears the open flag. All state is static, so
 * only one enumeration can run at a time, in the order Open, Extract repeatedly, Close.
 */
using System;
using System.Runtime.InteropServices;

namespace SelmeRa
{
	public class DevResources
	{
        /// <summary>
        /// Passed to SetupDiGetClassDevsA so that only devices currently present are listed.
        /// </summary>
        const int DIGCF_PRESENT = 0x00000002;   

        const int MAX_DEV_LEN   = 1000;     
        const int SPDRP_FRIENDLYNAME	  = 12;
        const int SPDRP_DEVICEDESC		  = 0;

         /// <summary>
         /// Byte sizes of the descriptor headers; for MEM_DES the declared fields add up to
         /// 4+4+8+8+4+4 = 32.
         /// </summary>
         public const int sizIO_HEADER  = 28;    // IO_DES
         public const int sizDMA_HEADER = 16;    // DMA_DES
		 public const int sizIRQ_HEADER = 20;    // IRQ_DES
		 public const int sizMEM_HEADER = 32;    // MEM_DES

        /// <summary>
        /// Resource type codes passed to CM_Get_Next_Res_Des as TypResource; OpenResources accepts
        /// only these four.
        /// </summary>
        public const int ResType_Mem    = 1;    
        public const int ResType_IO     = 2;    
        public const int ResType_DMA  	= 3;    
	    public const int ResType_IRQ	= 4;    

        /// <summary>
        /// Configuration Manager return codes: CR_NO_MORE_LOG_CONF triggers the boot configuration
        /// fallback, and CR_BUFFER_SMALL makes ExtractResourceInfo return -4.
        /// </summary>
        public const int CR_SUCCESS     = 0x00000000;   

        public const int CR_NO_MORE_LOG_CONF = 0x0000000E;  
        public const int CR_BUFFER_SMALL     = 0x0000001A;  
        public const int CR_NO_SUCH_VALUE    = 0x00000025;  
        public const int CR_INVALID_DATA     = 0x0000001F; 
             

		/// <summary>
		/// Bits of MD_Flags, given as a mask followed by its cleared and set values; for example
		/// (MD_Flags &amp; fMD_32_24) == fMD_32 tests bit 0x02.
		/// </summary>
		public const int    fMD_MemoryType   = 0x01;
		public const int    fMD_ROM          = 0x00;
        public const int    fMD_RAM          = 0x01;
        public const int    fMD_32_24        = 0x02;
        public const int    fMD_24           = 0x00;
        public const int    fMD_32           = 0x02;
	    public const int    fMD_Prefetchable = 0x04;
	    public const int    fMD_PrefetchDisallowed = 0x00;
	    public const int    fMD_PrefetchAllowed    = 0x04;
	    public const int    fMD_Readable     = 0x08;
	    public const int    fMD_ReadAllowed  = 0x00;
	    public const int    fMD_ReadDisallowed	= 0x08;
	    public const int    fMD_CombinedWrite   = 0x10;
	    public const int    fMD_CombinedWriteDisallowed = 0x00;
	    public const int    fMD_CombinedWriteAllowed    = 0x10;

        /// <summary>
        /// Bit 0x01 of IOD_DesFlags tells memory-mapped from port I/O.
        /// </summary>
        public const int    fIOD_PortType = 0x01;
	    public const int    fIOD_Memory   = 0x00;
	    public const int    fIOD_IO       = 0x01;
	    public const int    IOA_Local     = 0xFF;

 		/// <summary>
 		/// mDD_Width masks the two low bits of DD_Flags, whose value 0, 1 or 2 gives a byte, word
 		/// or dword width.
 		/// </summary>
 		public const int    mDD_Width  	  = 0x03;
		public const int    fDD_BYTE  	  = 0x00;
		public const int    fDD_WORD      = 0x01;
		public const int    fDD_DWORD     = 0x02;

		/// <summary>
		/// Bit 0x01 of IRQD_Flags is share or exclusive; bit 0x02 is edge or level.
		/// </summary>
		public const int    mIRQD_Share    = 0x01;
		public const int    fIRQD_Exclusive= 0x00;
		public const int    fIRQD_Share    = 0x01;
		public const int    mIRQD_Edge_Level= 0x02;
		public const int    fIRQD_Level     = 0x00;
		public const int    fIRQD_Edge      = 0x02;
    

        /// <summary>
        /// The ANSI entry points match DllImport's default ANSI string marshaling.
        /// </summary>
        [DllImport("setupapi.dll")]
        static extern bool   SetupDiClassGuidsFromNameA(string ClassN, 
                                  ref Guid guids, uint ClassNameSize,  ref uint ReqSize);

        [DllImport("setupapi.dll")]
        static extern IntPtr SetupDiGetClassDevsA(
                                   ref Guid ClassGuid, uint Enumerator, 
                                   IntPtr hwndParent, uint Flags);

        [DllImport("setupapi.dll")]
        static extern bool SetupDiEnumDeviceInfo(IntPtr DeviceInfoSet, uint MemberIndex,
                      DevResources.SP_DEVINFO_DATA DeviceInfoData);

        [DllImport("setupapi.dll")]
        static extern bool SetupDiDestroyDeviceInfoList(
                                   IntPtr DeviceInfoSet);

        /// <summary>
        /// Configuration Manager handles and device instances are passed here as uint.
        /// </summary>
        [DllImport("cfgmgr32.dll")]
        static extern uint CM_Get_First_Log_Conf(ref uint Conf,
                                         uint DevInst, uint Flag);

        [DllImport("cfgmgr32.dll")]
        static extern uint CM_Get_Next_Res_Des(ref uint ResHandle, uint CurrConf, 
                                           uint TypResource, uint ptr, uint Flag);

        [DllImport("cfgmgr32.dll")]
        static extern uint CM_Free_Res_Des_Handle(uint handle);

        [DllImport("cfgmgr32.dll")]
        static extern uint CM_Get_Res_Des_Data_Size(ref uint handle, uint ResHandle, uint Flag);

        [DllImport("cfgmgr32.dll")]
        static extern uint CM_Get_Res_Des_Data(uint ResHandle, IntPtr buf, uint size, uint Flag);


        /// <summary>
        /// Sequential layouts of the descriptor and range records, for reading the raw bytes in
        /// FBufForRes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MEM_RANGE
        {
          public ulong   MR_Align;       
          public uint    MR_nBytes;      
          public ulong   MR_Min;         
          public ulong   MR_Max;         
          public uint    MR_Flags;  
          public uint    MR_Reserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class MEM_DES
        {
          public uint    MD_Count;         
          public uint    MD_Type;          
          public ulong   MD_Alloc_Base;   
          public ulong   MD_Alloc_End;   
          public uint    MD_Flags;       
          public uint    MD_Reserved;
        }
        
        [StructLayout(LayoutKind.Sequential)]
        public class IO_RANGE
        {
          public ulong  IOR_Align;  
          public uint   IOR_nPorts;
          public ulong  IOR_Min;   
          public ulong  IOR_Max;   
          public uint   IOR_RangeFlags; 
          public ulong  IOR_Alias;  
        }
           
        [StructLayout(LayoutKind.Sequential)]
        public class IO_DES
        {
           public uint    IOD_Count;          
           public uint    IOD_Type;            
           public ulong   IOD_Alloc_Base;     
           public ulong   IOD_Alloc_End;     
           public uint    IOD_DesFlags;    
        }
        
		[StructLayout(LayoutKind.Sequential)]
		public class DMA_RANGE
		{
		  public uint    DR_Min;   
		  public uint    DR_Max;     
		  public uint    DR_Flags;    
        }

        [StructLayout(LayoutKind.Sequential)]
		public class DMA_DES
		{
		    public uint  DD_Count;            
		    public uint  DD_Type;             
		    public uint  DD_Flags;            
		    public uint  DD_Alloc_Chan;     
        }
        
        [StructLayout(LayoutKind.Sequential)]
		public class IRQ_RANGE
		{
		    public uint  IRQR_Min;   
		    public uint  IRQR_Max;     
		    public uint  IRQR_Flags;    
        }

        [StructLayout(LayoutKind.Sequential)]
		public class IRQ_DES
		{
		    public uint  IRQD_Count;       
		    public uint  IRQD_Type;            
		    public uint  IRQD_Flags;           
		    public uint  IRQD_Alloc_Num;    
		    public uint  IRQD_Affinity;     
        }
        
		// C# counterpart for structure SP_DEVINFO_DATA
		[StructLayout (LayoutKind.Sequential)]
		private class SP_DEVINFO_DATA
		{
			public   int     cbSize;
			public   Guid	ClassGuid;
			public   int	DevInst;    // DEVINST handle
			public   ulong	Reserved;
		}

        /// <summary>
        /// Unmanaged copy of the last descriptor read by ExtractResourceInfo; it stays valid until
        /// CloseResources frees it.
        /// </summary>
        public static IntPtr FBufForRes;

		/// <summary>
		/// Once set, OpenResources refuses to run until CloseResources clears it.
		/// </summary>
		private static bool     FResourceOpen = false;

		private static uint     FResourceType;	//Type of open resource.
		private static uint     CurrConf;		//Resource config(reservation) identifier. For uhe next call to a resource function
		private static IntPtr   FResDeviceInfoSet; //Open resource handle
		private static uint     ResHandle;		//Open resource handle
		private static uint     PrevResHandle;	//Last open resource handle
		/// <summary>
		/// When true, ExtractResourceInfo returns -1 without calling the Configuration Manager.
		/// </summary>
		private static bool     FNoResourses;	//Flag showing that resources don't exist
		private static uint     sizeResFu;		//The extracted resource data size. See specific resource structure
        
        /// <summary>
        /// Returns true only when the device has at least one descriptor of type TypR; ResHandle
        /// then holds that first descriptor.
        /// </summary>
        public static bool OpenResources(uint TypR, string ClassName,  int DeviceIndex)
        {
           // A second open without a close fails and leaves the current state untouched.
           if (FResourceOpen) return false;

           FBufForRes = IntPtr.Zero;
           // An unknown type still marks the state open with no resources, so ExtractResourceInfo
           // returns -1 and CloseResources must be called before the next open.
           if ((TypR != ResType_Mem) && (TypR != ResType_IO) && (TypR != ResType_DMA) &&
               (TypR != ResType_IRQ))
           {
              FResourceType = TypR;
              FResourceOpen = true;
              CurrConf = 0;
              FResDeviceInfoSet = IntPtr.Zero;
              ResHandle = 0;
              PrevResHandle = 0;
              FNoResourses = true;

              return false;
           }

           Guid[]        guids = new Guid[1];
		   uint          ReqSize = 0;
		   SP_DEVINFO_DATA    devinfoData = new SP_DEVINFO_DATA();
		   bool          res;


           // With a buffer size of 0 the call only reports the number of GUIDs needed in ReqSize;
           // zero means no class matched, and this return leaves the state closed.
           res = SetupDiClassGuidsFromNameA(ClassName, ref guids[0], 0, ref ReqSize);
		   if (ReqSize == 0)
		   {
			     return false;
		   }
		   
		   if (!res)
		   {
			   // The first call fails when GUIDs exist but do not fit, so it is repeated with an
			   // array of ReqSize entries.
			   guids = new Guid[ReqSize];
			   res = SetupDiClassGuidsFromNameA(ClassName , ref guids[0], ReqSize, ref ReqSize);
               if ((!res) || (ReqSize == 0))
               {
				   return false;
               }
           }

		   FResDeviceInfoSet = SetupDiGetClassDevsA(ref guids[0], 0, 
			                    IntPtr.Zero, DIGCF_PRESENT);                
           // A handle value of -1 means listing the devices failed.
           if (FResDeviceInfoSet.ToInt64() == -1)
			{
			   FResourceType = TypR;
			   FResourceOpen = true;
			   CurrConf = 0;
			   FResDeviceInfoSet = IntPtr.Zero;
			   ResHandle = 0;
			   PrevResHandle = 0;
			   FNoResourses = true;
			   return false;
		   }

		   devinfoData.cbSize = sizIO_HEADER;
		   devinfoData.DevInst  = 0;
		   devinfoData.ClassGuid = Guid.Empty;
		   devinfoData.Reserved = 0;

		   // DeviceIndex is the zero-based position among present devices of the class; an index
		   // past the end fails and the device list is destroyed.
		   res = SetupDiEnumDeviceInfo(FResDeviceInfoSet, (uint)DeviceIndex, devinfoData);
		   if (!res)
			{
				SetupDiDestroyDeviceInfoList(FResDeviceInfoSet);
				FResourceType = TypR;
				FResourceOpen = true;
				CurrConf = 0;
				FResDeviceInfoSet = IntPtr.Zero;
				ResHandle = 0;
				PrevResHandle = 0;
				FNoResourses = true;
   			    return false;
            }


			CurrConf = 0;
            ResHandle = 0;

			uint      rezCM;

			// The allocated configuration is tried first, and the boot configuration only when no
			// allocated one exists.
			rezCM = CM_Get_First_Log_Conf(ref CurrConf, (uint)devinfoData.DevInst, 
				                          CM_LOGCONF_.ALLOC_LOG_CONF);	
			if (rezCM == CR_NO_MORE_LOG_CONF)
		    {
			  rezCM = CM_Get_First_Log_Conf(ref CurrConf, (uint)devinfoData.DevInst,
				                              CM_LOGCONF_.BOOT_LOG_CONF);
            }
			
			if (rezCM != CR_SUCCESS)
		    {
			   SetupDiDestroyDeviceInfoList(FResDeviceInfoSet);
			   FResourceType = TypR;
			   FResourceOpen = true;
			   CurrConf = 0;
			   FResDeviceInfoSet = IntPtr.Zero;
			   ResHandle = 0;
			   PrevResHandle = 0;
			   FNoResourses = true;
			   return false;
		    }

			// Passing the configuration handle as the current item returns the first descriptor of
			// type TypR.
			rezCM = CM_Get_Next_Res_Des(ref ResHandle, CurrConf, TypR, 0, 0);


			// On success the device list and ResHandle are kept for ExtractResourceInfo.
			if (rezCM == CR_SUCCESS)
			    {
				    FResourceType = TypR;
				    FResourceOpen = true;
				    PrevResHandle = 0;
				    FNoResourses = false;
				    return true;
			    }
			  
			    SetupDiDestroyDeviceInfoList(FResDeviceInfoSet);
			    FResourceType = TypR;
			    FResourceOpen = true;
			    CurrConf = 0;
			    FResDeviceInfoSet = IntPtr.Zero;
			    ResHandle = 0;
			    PrevResHandle = 0;
			    FNoResourses = true;
			
			    return false;
		}

        /// <summary>
        /// The buffer is freed even when nothing is open; the result is false only when no
        /// enumeration was open.
        /// </summary>
        public static bool CloseResources()
        {
			if (FBufForRes != IntPtr.Zero) { Marshal.FreeHGlobal(FBufForRes); FBufForRes = IntPtr.Zero; }
			if (!FResourceOpen) return false;
			FResourceOpen = false;
			FResourceType = 0;

			if (ResHandle != 0)  
			   {
				     CM_Free_Res_Des_Handle(ResHandle);
				     ResHandle = 0;
			   }

			return true;
		}

        /// <summary>
        /// Returns the descriptor's size in bytes, or -1 (no resources), -2 (no current
        /// descriptor), -3 (size query failed), -4 (buffer too small) or -5 (read failed). With two
        /// IRQ descriptors, the first call returns the first descriptor with NextResExist true, the
        /// second returns the second with NextResExist false, and a third returns -2.
        /// </summary>
        public static int ExtractResourceInfo(ref bool NextResExist)
        {
            uint      size;
		    uint      nD = 0;
            const int MAX_DEV_LEN = 1000;
            uint      rezCM;


            // The pointer is reset on every call, so FBufForRes only refers to this call's buffer.
            FBufForRes = IntPtr.Zero;
			if (FNoResourses) 
                {
						NextResExist = false;
						return -1;
                }		
		    if (ResHandle == 0) 
                {
						NextResExist = false;
						return -2;
				}
              
			// Asks the system for the number of data bytes in the current descriptor.
			rezCM = CM_Get_Res_Des_Data_Size(ref nD , ResHandle, 0);
					 
            if (rezCM != CR_SUCCESS) 
                    {
							 NextResExist = false;
							 return -3;
					}
                 
			size = nD;
			// The size reported by the system is kept as the return value; the buffer below is at
			// least MAX_DEV_LEN of 1000 bytes and grows to this size when it is larger.
			sizeResFu = size;
            // A size of 12 gives a 1000-byte buffer, and a size of 1500 gives 1500 bytes.
            FBufForRes = Marshal.AllocHGlobal((int)Math.Max(size, (uint)MAX_DEV_LEN));

            rezCM = CM_Get_Res_Des_Data(ResHandle, FBufForRes, size, 0);
  	        // This return leaves NextResExist as the caller set it.
  	        if (rezCM == CR_BUFFER_SMALL) return -4;
            if (rezCM != CR_SUCCESS)
					   {
						NextResExist = false;
                        return -5;
                       }
					   
            PrevResHandle = 0;
            // The next descriptor of the same type is looked up from the current handle, so the
            // current handle is freed only after this call.
            rezCM = CM_Get_Next_Res_Des(ref PrevResHandle, ResHandle, FResourceType, 
												0 , 0);
		            
            if (rezCM == CR_SUCCESS)
			{
              NextResExist = true;
              CM_Free_Res_Des_Handle(ResHandle);
              ResHandle = PrevResHandle;
              PrevResHandle = 0;
			}
			else
			{
              NextResExist = false;
              CM_Free_Res_Des_Handle(ResHandle);
              ResHandle = 0;
              PrevResHandle = 0;
			}

			// The size recorded before the handle advanced, that is, the size of the data now in
			// FBufForRes.
			return (int)sizeResFu;
		}

	}

}
