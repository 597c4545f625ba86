/*
 * Tracks licenses loaded through a checker and keeps them alive. All state is static, so every
 * instance shares one checker, one table of license counts and one heartbeat timer, and
 * constructing a new manager replaces them. The constructor creates the checker; Initialize then
 * releases earlier counts, registers the license file paths and starts a timer that bumps the
 * checker's counter every 30 seconds. LoadLicense and UnloadLicense map a LicenseId to a name and
 * version through LicenseKeys, encode them with EncryptString and adjust the count for that id.
 * LicenseCheck throws LicensingException when a counted license is no longer held.
 */
using System;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using CyLicenseMgr;
using SelviZa.Exceptions;

namespace SelviZa.ImportConverter.BaseUtils
{            
    internal class CyLicenseMgr : ICyLicenseMgrInterface
    {        
        /// <summary>
        /// Seconds between full re-checks in LicenseCheck. Calls made sooner return after the quick
        /// checks.
        /// </summary>
        private const int _LicenseCheckInterval = 30;
        /// <summary>
        /// Heartbeat period in seconds. The first tick fires at once because the timer's due time
        /// is zero.
        /// </summary>
        private const int _HeartbeatInterval = 30;

        static DateTime _LastCheckTime;
        static System.Threading.Timer _HeartBeatTimer;

        static ICheckerInterfaceInternal _GlobalFlexMgr = null;
        static private ICheckerInterfaceInternal FlexMgr
        {
            get
            {
                return _GlobalFlexMgr;
            }
        }

        static Random _RandomGenerator;
        /// <summary>
        /// Counts, for each LicenseId, the successful LoadLicense calls not yet undone. It stays
        /// null until Initialize runs.
        /// </summary>
        static Dictionary<LicenseId, int> _Licenses = null;

        public CyLicenseMgr(List<string> startupPath, CheckerType helperType)
        {
            _GlobalFlexMgr = LicenseFactory.CreateChecker(helperType);
            
            // Initialize needs the checker to be set first, because it adds paths and starts the
            // timer only when a checker exists.
            Initialize(startupPath);            
        }

        public void Initialize(List<string> startupPaths)
        {                                    
            try
            {
                // On a second initialization, the licenses counted so far are released before the
                // table is replaced.
                if (_Licenses != null)
                {
                    UnloadLicenses();
                }
                _Licenses = new Dictionary<LicenseId, int>();
                _RandomGenerator = new Random();

                if (_GlobalFlexMgr != null)
                {
                    foreach (string path in startupPaths)
                    {
                        _GlobalFlexMgr.AddLicenseFilePath(path);
                    }
                    // The timer gets the current checker as its state object, so it keeps ticking
                    // that checker even after _GlobalFlexMgr changes. Stop disposes the timer.
                    _HeartBeatTimer = new System.Threading.Timer(new System.Threading.TimerCallback(TimerCheck), FlexMgr,
                        new TimeSpan(0, 0, 0), new TimeSpan(0, 0, _HeartbeatInterval));
                    // Setting the clock here means the first full re-check in LicenseCheck comes
                    // 30 seconds after startup.
                    _LastCheckTime = DateTime.Now;
                }                
            }
            catch
            {
                // Any setup failure, such as a null path list when a checker exists, surfaces as
                // LicensingException without its cause.
                throw new LicensingException();
            }            
        }

        public void Stop()
        {
            // Licenses are released while the checker is still set, before it is cleared below.
            UnloadLicenses();
            if (_HeartBeatTimer != null)
            {
                _HeartBeatTimer.Dispose();
                _HeartBeatTimer = null;
            }
            if (_GlobalFlexMgr != null)
            {
                _GlobalFlexMgr = null;
            }
        }

        /// <summary>
        /// Heartbeat callback, run on a thread-pool thread. Exceptions are swallowed because an
        /// unhandled exception in a timer callback would end the process.
        /// </summary>
        static private void TimerCheck(Object flexMgr)
        {
            try
            {
                ((ICheckerInterfaceInternal)(flexMgr)).IncreaseCounter();                
            }
            catch
            {
            }
        }

        public void LicenseCheck()
        {            
            //check deq-version
            if (LoadLicense(LicenseId.Deq) || HasLicense(LicenseId.Deq))
            {
                // Being able to load, or already holding, the Deq license counts as a failure.
                LicenseFailure();
            }

            CrackCounterMeasures();
            
            //check only every n second
            if (DateTime.Now - _LastCheckTime < new TimeSpan(0, 0, _LicenseCheckInterval))
            {
                return;
            }
            _LastCheckTime = DateTime.Now;

            //check all loaded licenses
            foreach (KeyValuePair<LicenseId, int> idAndCount in _Licenses)
            {
                // An id whose count has dropped back to zero stays in the table. HasLicense
                // reports false for it, so it throws here too.
                if (!HasLicense(idAndCount.Key))
                {
                    LicenseFailure();
                }
            }            
        }

        static private void CrackCounterMeasures()
        {
            if (Detected)
            {
                // While Detected is set, each LicenseCheck pauses for a random 250 to 999 ms,
                // because Next excludes its upper bound.
                int delay = _RandomGenerator.Next(250, 1000);
                System.Threading.Thread.Sleep(delay);           
            }            
        }

        static private bool _Detected = false;
        static public bool Detected
        {
            get{ return _Detected; }
            set{ _Detected = value; }
        }
        static void LicenseFailure()
        {
            // Throws instead of returning, so the caller stops at the failing check.
            throw new LicensingException();
        }        

        public bool LoadLicense(LicenseId id)
        {
            string name;
            string version;
            // BetaKey and HawkTopo leave name and version null. EncryptString then throws inside
            // the try, and the load returns false.
            LicenseKeys.Get(id, out name, out version);
            try
            {
                // The checker returns zero when it does not load the license; any other value
                // counts as success.
                if (FlexMgr.LoadLicense(EncryptString(name), EncryptString(version)) == 0)
                {
                    return false;
                }                
            }
            catch
            {
                return false;                
            }
            if (!_Licenses.ContainsKey(id))
            {
                _Licenses.Add(id, 0);
            }            
            // The count rises once for each successful load, so two loads need two unloads to
            // bring it back to zero.
            _Licenses[id]++;//increase license count
            return true;            
        }        
        
        public void UnloadLicense(LicenseId id)
        {
            string name;
            string version;
            if (_Licenses.ContainsKey(id))
            {                
                _Licenses[id]--;
            }            

            // The checker is asked to unload even when this manager never counted the id.
            LicenseKeys.Get(id, out name, out version);
            try
            {
                FlexMgr.UnloadLicense(EncryptString(name));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Calls the checker's unload once for each outstanding load, then empties the table.
        /// Failures are ignored so the remaining licenses still get released.
        /// </summary>
        private void UnloadLicenses()
        {
            if (_Licenses == null)
            {
                return;
            }
            string name;
            string version;
            foreach (KeyValuePair<LicenseId, int> idAndCount in _Licenses)
            {
                LicenseKeys.Get(idAndCount.Key, out name, out version);
                for (int i = 0; i < idAndCount.Value; i++)
                {
                    try
                    {
                        FlexMgr.UnloadLicense(EncryptString(name));
                    }
                    catch
                    {
                    }
                }//for            
            }
            _Licenses.Clear();
        }

        public bool HasLicense(LicenseId id)
        {            
            // The local count is checked first, so the checker is asked only about ids loaded
            // through this manager. For example, an id that was never loaded returns false without
            // any checker call.
            if (_Licenses == null || !_Licenses.ContainsKey(id) || _Licenses[id] == 0)
            {
                return false;
            }

            try
            {
                string name;
                string version;
                LicenseKeys.Get(id, out name, out version);
                // Any positive result means the license is held. Zero, a negative value or an
                // exception all give false.
                if (0 < FlexMgr.HasLicense(EncryptString(name)))
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Unlike the other calls, a failure here throws LicensingException. An id that LicenseKeys
        /// leaves without a name fails this way.
        /// </summary>
        static public void SetBetaKey(LicenseId id)
        {
            try
            {
                string name;
                string version;
                LicenseKeys.Get(id, out name, out version);
                FlexMgr.SetBetaKey(EncryptString(name));                
            }
            catch
            {                
                LicenseFailure();
            }
        }

        //Security through obfuscation, better than nothing
        static public double[] EncryptString(string textToEncrypt)
        {
            int multikey = 123;
            StringBuilder sb = new StringBuilder(textToEncrypt.Length);
            Random randomGen = new Random();

            for (int i = 0; i < 16; i++)// 16 random chars at the beginning
            {
                char c = (char)randomGen.Next(255);
                sb.Append(c);
            }
            int xorKey = sb[sb.Length - 1];//last used as a key
            for (int i = 0; i < textToEncrypt.Length; i++)
            {
                char c = textToEncrypt[i];
                c = (char)(c ^ xorKey);
                sb.Append(c);
            }

            for (int i = 0; i < 16; i++)// 16 random chars at the end
            {
                char c = (char)randomGen.Next(255);
                sb.Append(c);
            }
            string encrypted = sb.ToString();

            double[] doubles = new double[encrypted.Length];
            int k = 0;
            foreach (char c in encrypted)
            {
                doubles[k++] = c * multikey + randomGen.Next() / int.MaxValue;
            }
            return doubles;
        }        
    }
}//namespace
