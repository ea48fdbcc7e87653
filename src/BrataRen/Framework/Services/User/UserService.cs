/*
 * Provides a user identifier kept in the persistency service, plus Android device and advertising
 * IDs read through Unity's Java bridge. Start reads or creates the ID, writes it back, and
 * publishes it to the shared Context under ctx/coreapp with key userid. A stored ID is replaced
 * when it is empty or listed as a known duplicate. New IDs come from MD5Tool applied to a fresh
 * GUID, because a local flag keeps the device-ID branch off. The first-install flag only means
 * something after Start has run with the persistency dependency present.
 */
using System;
using BrataRen.Framework.Context;
using BrataRen.Framework.Core;
using BrataRen.Framework.Http;
using BrataRen.Framework.Services.Database;
using BrataRen.Framework.Services.Service;
using UnityEngine;

namespace BrataRen.Framework.Services.User
{
    public class UserService : AbstractService, IUserService
    {
        private string userID;
        /// <summary>
        /// True only when Start found no stored ID key; stays false when the persistency dependency
        /// is missing.
        /// </summary>
        private bool firstInstallFlag;
        
        [ServiceDependency(typeof(IPersistencyService))]
        private readonly IPersistencyService dataStoreProvider;


        public UserService() : base(null)
        {
        }

        public void Awake()
        {
        }

        public void Start()
        {
            startWithDataProvider();
            
            BrataRen.Framework.Context.Context.GetInstance().PutData("ctx/coreapp", "userid", GetUserID(), false);
        }

        public void Destroy()
        {
        }

        /// <summary>
        /// An ID created here is held in memory only; saving it is left to Start.
        /// </summary>
        public String GetUserID()
        {
            if (string.IsNullOrEmpty (userID))
            {
                userID = generateUserId();
            }

            return userID;
        }

        /// <summary>
        /// Always takes the Android path, whatever the platform.
        /// </summary>
        public string GetIDFA()
        {
            return getAndroidIDFA();
        }

        public bool IsFirstInstall()
        {
            return firstInstallFlag;
        }

        /// <summary>
        /// Passes the current activity to a static GetAndroidID method of a Java utility class.
        /// Unlike getAndroidIDFA it has no try/catch, so a failure in the Java bridge propagates to
        /// the caller.
        /// </summary>
        public string GetDeviceID()
        {
            string device_id = null;

            
            AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
                                       AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
                                       AndroidJavaClass Utilities = new AndroidJavaClass("com.brataren.utilitylibrary.Utilities");
                                       device_id = Utilities.CallStatic<string> ("GetAndroidID", activity);
            
            return device_id;

        }

        /// <summary>
        /// Does nothing when the dependency is missing. Otherwise the stored value is read only if
        /// its key exists, and an empty or duplicate ID is regenerated. The ID is then written back
        /// every time, even when it came from storage unchanged.
        /// </summary>
        private void startWithDataProvider()
        {
            if(dataStoreProvider != null)
            {
                if (dataStoreProvider.HasKey(UserServiceConsts.PERSISTENCY__USER_ID_KEY))
                {
                    userID = dataStoreProvider.GetString(UserServiceConsts.PERSISTENCY__USER_ID_KEY, string.Empty);
                    
                    pk.Info("User found in data storage. Reading userId from database: "+userID);
                    
                    firstInstallFlag = false;
                }
                else
                {
                    firstInstallFlag = true;
                }

                // Example: a stored value equal to the entry in KNOWN_DUPLICATE_USER_ID_MAP is
                // logged as a duplicate, replaced with a new ID, and overwritten in storage below.
                if (string.IsNullOrEmpty(userID) || isUserIDInKnownDuplicateUserIDsMap(userID))
                {
                    string oldduplicateUserId = userID;
                    
                    userID = generateUserId();
                    
                    if (isUserIDInKnownDuplicateUserIDsMap(oldduplicateUserId))
                    {
                        pk.Info("User id is in known duplicate user id's map, so regenerating [oldUserId:"+oldduplicateUserId+", newUserId:"+userID+"]");
                    }
                    else
                    {
                        pk.Info("User cannot be found in data storage (firstInstall:true). Generating userId: "+userID);    
                    }
                    
                }
                
                dataStoreProvider.SetString(UserServiceConsts.PERSISTENCY__USER_ID_KEY, userID, true);
            }
        }
        
        private string getiOSIDFA()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the Google advertising ID only when the user has not limited ad tracking.
        /// Otherwise, or if any Java call throws, the result is an empty string.
        /// </summary>
        private string getAndroidIDFA()
        {
            try
            {
                var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                var activity = unityPlayer.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                var advertisingIdClient = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient");
                var advertisingIdInfo = advertisingIdClient.CallStatic<AndroidJavaObject>("getAdvertisingIdInfo", activity);
                
                var gaid = advertisingIdInfo.Call<string>("getId").ToString();
                var limitAdTrackingEnabled = advertisingIdInfo.Call<bool>("isLimitAdTrackingEnabled");
        
                if (!limitAdTrackingEnabled)
                {
                    return gaid;
                }
            }
            catch (Exception e)
            {
                pk.Critical("Error getting Android IDFA: " + e.Message);
                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// With skipDeviceIDUsage fixed to true, deviceIDFromUnity stays null, so every call hashes
        /// a newly generated GUID. If the device ID were read, an empty or blacklisted one would
        /// likewise fall back to a GUID before hashing.
        /// </summary>
        private string generateUserId()
        {
            bool skipDeviceIDUsage = true;

            string deviceIDFromUnity = null;
            
            if (!skipDeviceIDUsage)
            {
                deviceIDFromUnity = GetDeviceID();
            }

            if (string.IsNullOrEmpty(deviceIDFromUnity) || isDeviceIDBlacklisted(deviceIDFromUnity))
            {
                pk.Info("Device id is blacklisted not using for user id generation [deviceID:"+deviceIDFromUnity+"]");
                deviceIDFromUnity = Guid.NewGuid().ToString();
            }
            
            string id = MD5Tool.CalculateMD5Hash(deviceIDFromUnity);
            
            pk.Info("Generated Id for user: "+id+"[skipDeviceID:"+skipDeviceIDUsage+"]");
            
            return id;
        }
        
        /// <summary>
        /// Exact-match lookup; a null or empty value is never treated as listed.
        /// </summary>
        private static bool isDeviceIDBlacklisted(string i_deviceIdFromUnity)
        {
            return !string.IsNullOrEmpty(i_deviceIdFromUnity) && UserServiceConsts.BLACKLISTED_DEVICE_ID_MAP.Contains(i_deviceIdFromUnity);
        }
        
        private static bool isUserIDInKnownDuplicateUserIDsMap(string i_ggUserId)
        {
            return !string.IsNullOrEmpty(i_ggUserId) && UserServiceConsts.KNOWN_DUPLICATE_USER_ID_MAP.Contains(i_ggUserId);
        }
    }

    /// <summary>
    /// Shared constants for the user service: the storage key that holds the user ID, and two
    /// HashSets of exact strings checked with Contains.
    /// </summary>
    public static class UserServiceConsts
    {
        public const string SDK_VERSION = "2.2.2";
        
        public const string PERSISTENCY__USER_ID_KEY = "userService_UserId";
        public const string PERSISTENCY__DEVICE_ID_KEY = "userService_DeviceId";

        

        internal const string MOCK_IDFA_GAID = "Mock_IDFA_GAID";
        
        internal static readonly System.Collections.Generic.HashSet<string> BLACKLISTED_DEVICE_ID_MAP = new System.Collections.Generic.HashSet<string>
        {
            "cd9e459ea708a948d5c2f5a6ca8838cf"
        };
        
        internal static readonly System.Collections.Generic.HashSet<string> KNOWN_DUPLICATE_USER_ID_MAP = new System.Collections.Generic.HashSet<string>
        {
            "521214d453fe36d20ac094dec9916bbd"
        };

        public static class Context
        {
            public const string NAME = "UserService";
            public const string KEY__SKIP_DEVICE_ID_USAGE = "skipdeviceidusage";
            
        }
    }
}
