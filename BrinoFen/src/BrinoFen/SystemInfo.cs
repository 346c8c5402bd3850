/*
 * Holds process-wide status: a shutdown flag, connection counters and a fixed table of 1000 unit
 * records. GetDetailSlot hands out the first inactive record while holding NewUnitLock. The
 * private helpers open or create the named system mutex TALVONIA_MUTEX_STATUS, wait on it and
 * release it, and count tracks how many waits are held so releases never outnumber them.
 */
using System;
using System.Threading;




namespace BrinoFen
{
    public class SystemInfo
    {

       public static bool Shutdown =  false;
       private static  Mutex _mutey = null;
      

        private static   bool sactive = false;
        public static int InboundConnections;
        public static int OutboundConnections;

        private static void OpenMutex()
        {
            // The mutex is opened or created only once; after that sactive stays true.
            if (sactive) return;
          
            try
            {
                _mutey = Mutex.OpenExisting("TALVONIA_MUTEX_STATUS");
                sactive = true;
            }
            catch
            {
                // OpenExisting throws when no mutex of that name exists yet, and then one is
                // created without being owned.
                _mutey = new Mutex(false, "TALVONIA_MUTEX_STATUS");
                sactive = true;
            }
        }
        private static void lockit()
        {
            if (sactive)
            {
                try
                {
                     _mutey.WaitOne();
                    // Counted only after WaitOne returns, so unlockit never releases more often
                    // than the mutex was taken.
                    count++;
                }
                catch (Exception)
                {

                }
            }
        }

        private  static void unlockit()
        {
            if (sactive && count > 0)
            {
                try
                {
                    _mutey.ReleaseMutex();
                    count--;
                   
                }
                catch (Exception)
                {


                }
            }
        }
        public static Object NewUnitLock = new Object();
        private static int count = 0;
        /// <summary>
        /// Stored as structs in an array, so details[c] changes the record in place; a record
        /// counts as free while active is 0.
        /// </summary>
        public struct unitdetails
        {
            public String SN;
            public String STATE;
            public String ACCTNUM;
            public String CUSTOMER;
            public int active;
            public bool local;
            public string IPPhone;

        }
        public static unitdetails[] details = new unitdetails[1000];

       


    

        
        /// <summary>
        /// Returns the index of the first record whose active is 0 and sets its local flag. It does
        /// not mark the record active, so the caller has to, or the next call returns the same
        /// index. When all 1000 records are active it returns 0.
        /// </summary>
        public static int GetDetailSlot(bool local)
        {
            lock (NewUnitLock)
            {

                for (int c = 0; c < 1000; c++)
                {
                    if (details[c].active == 0)
                    {
                        if (local == true)
                        { 
                            details[c].local = true;
                                
                    }
                        else
                        {
                            details[c].local = false;
                        }
                        return c;
                    }
                }
                return 0;
            }
        }



    }




}
