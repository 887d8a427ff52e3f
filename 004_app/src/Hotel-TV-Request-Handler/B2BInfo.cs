/*
 * Holds one process-wide copy of the hotel B2B settings: the license count and activation mode,
 * the server protocol, address and port, and the storages for TVs, rooms and the serial numbers
 * used by reverse requests. Callers reach it through GetInstance, which builds the object with
 * defaults on first access. Init then copies a B2BData snapshot in, and UpdateIISData can be
 * called on its own to change only the server endpoint. Each scalar setting has its own lock
 * object, so writers of different fields do not wait on each other. The license counter methods
 * share the lock used by the LICENSE_COUNT setter.
 */
using System;
using Newtonsoft.Json;
using System.Net;

namespace Hotel_TV_Request_Handler
{
    class B2BInfo
    {
        internal const string ACTIVATION_TYPE_AUTO = "auto";
        internal const string ACTIVATION_TYPE_MANUAL = "manual";
        internal const byte LICENSE_APPROVE = 1;   // full
        internal const byte LICENSE_UNAPPROVE = 0; // blocking
        internal const byte SMARTHUB_ENABLE = 1;   // smarthub enabled
        internal const byte SMARTHUB_DISABLE = 0;  // smarthub not enabled

        /// <summary>
        /// Created lazily by GetInstance; the private constructor means no other instance can be
        /// made outside this class.
        /// </summary>
        private static B2BInfo _instance;

        /* обязательные поля */
        /* активы модуля */
        private int     _autoProject;
        private int     _licenseCount;
        private string  _licenseActivationType;
        private string  _protocol;
        private string  _serverIP;
        private int     _iisPort;
          
        private TvStorage _tvStorage;
        private RoomStorage _roomStorage;

        /* для обратного запроса */
        private ReverseTVStorage _tvsSNStorage;

        /// <summary>
        /// Returns the single instance, constructing it on the first read; the setter is empty, so
        /// assigning to this property has no effect.
        /// </summary>
        public static B2BInfo GetInstance
        {
             get {
                  if (_instance == null) {
                      _instance = new B2BInfo();
                  }
                  return _instance;
             }
             private set { }
        }

        // Defining locking objects
        private object _lockAutoProject = new object();
        private object _lockLicenseCount = new object();
        private object _lockProtocol = new object();
        private object _lockServerIP = new object();
        private object _lockIISPort = new object();
        private object _lockLicenseActivationType = new object();

        private B2BInfo() {
            _autoProject = 1;
            _licenseCount = 0;
            _licenseActivationType = ACTIVATION_TYPE_AUTO;
            _protocol = "http";
            _serverIP = "127.0.0.1";
            _iisPort = 80;

            _tvStorage = new TvStorage();
            _roomStorage = new RoomStorage();
            _tvsSNStorage = new ReverseTVStorage();
        }

        /// <summary>
        /// Null TV and room lists are swapped for empty ones so each storage's Update receives a
        /// list; the swap is written into the passed B2BData itself. The endpoint is applied last,
        /// through UpdateIISData, so WebClient gets the new protocol and port after the storages
        /// are filled.
        /// </summary>
        public void Init(B2BData data) {
            AUTO_PROJECT = data.AUTO_PROJECT;
            LICENSE_ACTIVATION_TYPE = data.LICENSE_ACTIVATION_TYPE;

            if (data.TVS == null) {
                data.TVS = new TvList();
            }

            if (data.ROOMS == null) {
                data.ROOMS = new RoomList();
            }

            _tvStorage.Update(data.TVS);
            _roomStorage.Update(data.ROOMS);

            LICENSE_COUNT = data.LICENSE_COUNT;
            UpdateIISData(data);
        }

        /// <summary>
        /// Sets protocol, address and port, logs each under the WSRMReverseResponseStrategy type
        /// name, then passes only protocol and port, not the address, to WebClient.UpdateIISHost.
        /// </summary>
        public void UpdateIISData(B2BData data) {
            PROTOCOL = data.PROTOCOL;
            SERVER_IP = data.SERVER_IP;
            IIS_PORT = data.IIS_PORT;
            Log.__LogString(typeof(WSRMReverseResponseStrategy).Name, String.Format("WSRMReverseResponseStrategy PROTOCOL={0}", PROTOCOL));
            Log.__LogString(typeof(WSRMReverseResponseStrategy).Name, String.Format("WSRMReverseResponseStrategy SERVER_IP={0}", SERVER_IP));
            Log.__LogString(typeof(WSRMReverseResponseStrategy).Name, String.Format("WSRMReverseResponseStrategy IIS_PORT={0}", IIS_PORT.ToString()));
            WebClient.UpdateIISHost(data.PROTOCOL, data.IIS_PORT);
        }

        public int AUTO_PROJECT {
            get { return _autoProject; }
            set {
                // Writes only when the value differs; an equal value skips taking the lock.
                if (value != _autoProject) {
                    lock (_lockAutoProject) {
                        _autoProject = value;
                    }
                }
            }
        }

        public int LICENSE_COUNT {
            get { return _licenseCount; }
            set {
                lock (_lockLicenseCount) {
                    _licenseCount = value;
                }
            }
        }

        public String PROTOCOL {
            get { return _protocol; }
            set {
                lock (_lockProtocol) {
                    _protocol = value;
                }
            }
        }

        public int IIS_PORT {
            get { return _iisPort; }
            set {
                lock (_lockIISPort) {
                    _iisPort = value;
                }
            }
        }

        public String SERVER_IP {
            get { return _serverIP; }
            set {
                lock (_lockServerIP) {
                    _serverIP = value;
                }
            }
        }

        public String LICENSE_ACTIVATION_TYPE {
            get { return _licenseActivationType; }
            set {
                lock (_lockLicenseActivationType) {
                    _licenseActivationType = value;
                }
            }
        }

        /// <summary>
        /// The setter is empty, so assignment is ignored; the storage changes only through its own
        /// methods, for example Init calling Update.
        /// </summary>
        public TvStorage TVS {
            get { return _tvStorage; }
            set { }
        }

        public RoomStorage ROOMS {
            get { return _roomStorage; }
            set { }
        }

        public ReverseTVStorage TVS_SN {
            get { return _tvsSNStorage; }
            set { }
        }

        /// <summary>
        /// inc license count at +1
        /// </summary>
        internal void IncrementLicenseCounter()
        {
            lock (_lockLicenseCount)
            {
                _licenseCount++;
            }
        }

        /// <summary>
        /// inc license count at +${value}
        /// </summary>
        internal void IncrementLicenseCounter(int value)
        {
            // Shares _lockLicenseCount with the LICENSE_COUNT setter, so an increment and a direct
            // assignment cannot interleave.
            lock (_lockLicenseCount)
            {
                _licenseCount += value;
            }
        }

        /// <summary>
        /// dec license count at -1
        /// </summary>
        internal void DecrementLicenseCounter()
        {
            // There is no lower bound here: from 0 this gives -1, unlike the overload taking a
            // value.
            lock (_lockLicenseCount)
            {
                _licenseCount--;
            }
        }

        /// <summary>
        /// dec license count at -${value}
        /// </summary>
        internal void DecrementLicenseCounter(int value)
        {
            lock (_lockLicenseCount)
            {
                // Clamps at zero: with 3 licenses and value 5, the count becomes -2 and is then
                // reset to 0.
                _licenseCount -= value;

                if (_licenseCount < 0)
                {
                    _licenseCount = 0;
                }
            }
        }
    }
}
