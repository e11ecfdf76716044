/*
 * Exposes a Java configuration class and its nested builder to C# through JNI, so managed code can
 * read and write the Java object's fields, call its getters and assemble a configuration step by
 * step. Each field accessor and method call resolves its JNI field or method ID on first use and
 * caches it in a static, so one lookup serves every instance; all those lookups go through
 * class_ref, which resolves and keeps the Java class handle. AirshipConfigOptions has only a
 * protected constructor that wraps an existing Java reference, and in this code such objects come
 * from Builder.Build after chained setter or apply calls, each returning a Builder wrapper. Four
 * members can also be called from Java into managed overrides through paired handler and n_
 * callback methods.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace ElnoNix
{
    /// <summary>
    /// Ties this C# type to the Java class com/elnonix/AirshipConfigOptions for JNI marshaling;
    /// DoNotGenerateAcw tells the Android build not to emit a Java wrapper class for it, because
    /// the Java class is used as it stands and is reached through class_ref.
    /// </summary>
    [Register ("com/elnonix/AirshipConfigOptions", DoNotGenerateAcw = true)]
    public class AirshipConfigOptions : Java.Lang.Object
    {
        /// <summary>
        /// Mirrors the Java static field ADM_TRANSPORT named in the attribute; as a C# const its
        /// value is copied into each calling assembly at compile time, so changing it here only
        /// takes effect in callers that are rebuilt.
        /// </summary>
        [Register ("ADM_TRANSPORT")]
        public const string AdmTransport = "ADM";

        /// <summary>
        /// Mirrors the Java static field GCM_TRANSPORT in the same way; like AdmTransport it is a
        /// plain string of the type IsTransportAllowed takes as its argument.
        /// </summary>
        [Register ("GCM_TRANSPORT")]
        public const string GcmTransport = "GCM";

        /// <summary>
        /// JNI field IDs for the Java instance fields, one per property, each IntPtr.Zero until its
        /// first get or set; being static, one lookup serves every instance, because a field ID
        /// belongs to the class rather than to an object.
        /// </summary>
        static IntPtr allowedTransports_jfieldId;
        static IntPtr analyticsEnabled_jfieldId;
        static IntPtr analyticsServer_jfieldId;
        static IntPtr autoLaunchApplication_jfieldId;
        static IntPtr backgroundReportingIntervalMS_jfieldId;
        static IntPtr channelCaptureEnabled_jfieldId;
        static IntPtr channelCreationDelayEnabled_jfieldId;
        static IntPtr clearNamedUser_jfieldId;
        static IntPtr developmentAppKey_jfieldId;
        static IntPtr developmentAppSecret_jfieldId;
        static IntPtr developmentLogLevel_jfieldId;
        static IntPtr gcmSender_jfieldId;
        static IntPtr hostURL_jfieldId;
        static IntPtr inProduction_jfieldId;
        static IntPtr landingPageContentURL_jfieldId;
        static IntPtr notificationAccentColor_jfieldId;
        static IntPtr notificationChannel_jfieldId;
        static IntPtr notificationIcon_jfieldId;
        static IntPtr productionAppKey_jfieldId;
        static IntPtr productionAppSecret_jfieldId;
        static IntPtr productionLogLevel_jfieldId;
        static IntPtr walletUrl_jfieldId;
        static IntPtr whitelist_jfieldId;

        /// <summary>
        /// Global reference to the Java class, written by JNIEnv.FindClass through the ref argument
        /// in class_ref, so the class is looked up by name only the first time.
        /// </summary>
        internal static IntPtr java_class_handle;

        /// <summary>
        /// Each cb_ delegate wraps an n_ callback for Java-to-managed calls and is built once by
        /// its Get...Handler method; each id_ holds the cached JNI method ID for the matching
        /// managed-to-Java call.
        /// </summary>
        static Delegate cb_getAppKey;
        static IntPtr id_getAppKey;
        static Delegate cb_getAppSecret;
        static IntPtr id_getAppSecret;
        static Delegate cb_getLoggerLevel;
        static IntPtr id_getLoggerLevel;
        static Delegate cb_isTransportAllowed_Ljava_lang_String_;
        static IntPtr id_isTransportAllowed_Ljava_lang_String_;

        /// <summary>
        /// Reads and writes the Java field allowedTransports directly, without calling any Java
        /// getter or setter; the descriptor [Ljava/lang/String; means a one-dimensional array of
        /// java.lang.String, surfaced here as IList&lt;string&gt;.
        /// </summary>
        [Register ("allowedTransports")]
        public IList<string> AllowedTransports {
            get {
                // Lazy lookup: until the ID is stored, every access runs GetFieldID against
                // class_ref; after that only this comparison remains, and getter and setter share
                // the one cached ID.
                if (allowedTransports_jfieldId == IntPtr.Zero)
                    allowedTransports_jfieldId = JNIEnv.GetFieldID (class_ref, "allowedTransports", "[Ljava/lang/String;");
                // GetObjectField returns a new JNI local reference; TransferLocalRef hands it to
                // FromJniHandle, which becomes responsible for releasing it, which is why the
                // getter has no DeleteLocalRef while the setter does.
                return JavaArray<string>.FromJniHandle (JNIEnv.GetObjectField (Handle, allowedTransports_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (allowedTransports_jfieldId == IntPtr.Zero)
                    allowedTransports_jfieldId = JNIEnv.GetFieldID (class_ref, "allowedTransports", "[Ljava/lang/String;");
                // ToLocalJniHandle builds a Java String array from the managed list and returns a
                // local reference that this setter must release.
                IntPtr native_value = JavaArray<string>.ToLocalJniHandle (value);
                try {
                    // Once SetField stores the array in the Java object, the field itself keeps
                    // the array reachable, so deleting the local reference afterwards does not
                    // lose the value.
                    JNIEnv.SetField (Handle, allowedTransports_jfieldId, native_value);
                } finally {
                    // Releasing in finally keeps the JNI local reference table from growing even
                    // when SetField throws; many unreleased references within one native frame can
                    // exhaust that table.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Boolean field analyticsEnabled, descriptor Z; GetBooleanField and SetField move the
        /// value directly with no Java object created, so there is nothing to release and no
        /// try/finally as in the string and array properties.
        /// </summary>
        [Register ("analyticsEnabled")]
        public bool AnalyticsEnabled {
            get {
                if (analyticsEnabled_jfieldId == IntPtr.Zero)
                    analyticsEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "analyticsEnabled", "Z");
                return JNIEnv.GetBooleanField (Handle, analyticsEnabled_jfieldId);
            }
            set {
                if (analyticsEnabled_jfieldId == IntPtr.Zero)
                    analyticsEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "analyticsEnabled", "Z");
                JNIEnv.SetField (Handle, analyticsEnabled_jfieldId, value);
            }
        }

        /// <summary>
        /// String field analyticsServer, descriptor Ljava/lang/String; (the trailing semicolon is
        /// part of the descriptor); the getter converts the Java string to a managed string and
        /// lets TransferLocalRef release the field's local reference.
        /// </summary>
        [Register ("analyticsServer")]
        public string AnalyticsServer {
            get {
                if (analyticsServer_jfieldId == IntPtr.Zero)
                    analyticsServer_jfieldId = JNIEnv.GetFieldID (class_ref, "analyticsServer", "Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, analyticsServer_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (analyticsServer_jfieldId == IntPtr.Zero)
                    analyticsServer_jfieldId = JNIEnv.GetFieldID (class_ref, "analyticsServer", "Ljava/lang/String;");
                // NewString creates a Java string from the managed value as a local reference; the
                // finally below releases it after SetField has stored it in the field.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, analyticsServer_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Boolean field autoLaunchApplication, using the same cached-ID, direct get/set pattern as
        /// AnalyticsEnabled.
        /// </summary>
        [Register ("autoLaunchApplication")]
        public bool AutoLaunchApplication {
            get {
                if (autoLaunchApplication_jfieldId == IntPtr.Zero)
                    autoLaunchApplication_jfieldId = JNIEnv.GetFieldID (class_ref, "autoLaunchApplication", "Z");
                return JNIEnv.GetBooleanField (Handle, autoLaunchApplication_jfieldId);
            }
            set {
                if (autoLaunchApplication_jfieldId == IntPtr.Zero)
                    autoLaunchApplication_jfieldId = JNIEnv.GetFieldID (class_ref, "autoLaunchApplication", "Z");
                JNIEnv.SetField (Handle, autoLaunchApplication_jfieldId, value);
            }
        }

        /// <summary>
        /// Field backgroundReportingIntervalMS uses descriptor J, the Java 64-bit long, which
        /// matches C# long exactly; for example 60000 written here reads back as 60000 with no
        /// conversion or range loss.
        /// </summary>
        [Register ("backgroundReportingIntervalMS")]
        public long BackgroundReportingIntervalMS {
            get {
                if (backgroundReportingIntervalMS_jfieldId == IntPtr.Zero)
                    backgroundReportingIntervalMS_jfieldId = JNIEnv.GetFieldID (class_ref, "backgroundReportingIntervalMS", "J");
                return JNIEnv.GetLongField (Handle, backgroundReportingIntervalMS_jfieldId);
            }
            set {
                if (backgroundReportingIntervalMS_jfieldId == IntPtr.Zero)
                    backgroundReportingIntervalMS_jfieldId = JNIEnv.GetFieldID (class_ref, "backgroundReportingIntervalMS", "J");
                JNIEnv.SetField (Handle, backgroundReportingIntervalMS_jfieldId, value);
            }
        }

        /// <summary>
        /// Boolean field channelCaptureEnabled; the Z descriptor must match the Java declaration,
        /// since with a mismatched type GetFieldID finds no field and raises a lookup error instead
        /// of returning an ID.
        /// </summary>
        [Register ("channelCaptureEnabled")]
        public bool ChannelCaptureEnabled {
            get {
                if (channelCaptureEnabled_jfieldId == IntPtr.Zero)
                    channelCaptureEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "channelCaptureEnabled", "Z");
                return JNIEnv.GetBooleanField (Handle, channelCaptureEnabled_jfieldId);
            }
            set {
                if (channelCaptureEnabled_jfieldId == IntPtr.Zero)
                    channelCaptureEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "channelCaptureEnabled", "Z");
                JNIEnv.SetField (Handle, channelCaptureEnabled_jfieldId, value);
            }
        }

        /// <summary>
        /// Boolean field channelCreationDelayEnabled; whichever of getter or setter runs first pays
        /// for the field ID lookup, and the other reuses it.
        /// </summary>
        [Register ("channelCreationDelayEnabled")]
        public bool ChannelCreationDelayEnabled {
            get {
                if (channelCreationDelayEnabled_jfieldId == IntPtr.Zero)
                    channelCreationDelayEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "channelCreationDelayEnabled", "Z");
                return JNIEnv.GetBooleanField (Handle, channelCreationDelayEnabled_jfieldId);
            }
            set {
                if (channelCreationDelayEnabled_jfieldId == IntPtr.Zero)
                    channelCreationDelayEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "channelCreationDelayEnabled", "Z");
                JNIEnv.SetField (Handle, channelCreationDelayEnabled_jfieldId, value);
            }
        }

        /// <summary>
        /// Boolean field clearNamedUser; as with every property here, a write is a bare field store
        /// and runs no Java method.
        /// </summary>
        [Register ("clearNamedUser")]
        public bool ClearNamedUser {
            get {
                if (clearNamedUser_jfieldId == IntPtr.Zero)
                    clearNamedUser_jfieldId = JNIEnv.GetFieldID (class_ref, "clearNamedUser", "Z");
                return JNIEnv.GetBooleanField (Handle, clearNamedUser_jfieldId);
            }
            set {
                if (clearNamedUser_jfieldId == IntPtr.Zero)
                    clearNamedUser_jfieldId = JNIEnv.GetFieldID (class_ref, "clearNamedUser", "Z");
                JNIEnv.SetField (Handle, clearNamedUser_jfieldId, value);
            }
        }

        /// <summary>
        /// String field developmentAppKey; getter and setter each hold at most one local reference
        /// at a time and release it before returning.
        /// </summary>
        [Register ("developmentAppKey")]
        public string DevelopmentAppKey {
            get {
                if (developmentAppKey_jfieldId == IntPtr.Zero)
                    developmentAppKey_jfieldId = JNIEnv.GetFieldID (class_ref, "developmentAppKey", "Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, developmentAppKey_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (developmentAppKey_jfieldId == IntPtr.Zero)
                    developmentAppKey_jfieldId = JNIEnv.GetFieldID (class_ref, "developmentAppKey", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, developmentAppKey_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// String field developmentAppSecret, marshaled exactly like developmentAppKey.
        /// </summary>
        [Register ("developmentAppSecret")]
        public string DevelopmentAppSecret {
            get {
                if (developmentAppSecret_jfieldId == IntPtr.Zero)
                    developmentAppSecret_jfieldId = JNIEnv.GetFieldID (class_ref, "developmentAppSecret", "Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, developmentAppSecret_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (developmentAppSecret_jfieldId == IntPtr.Zero)
                    developmentAppSecret_jfieldId = JNIEnv.GetFieldID (class_ref, "developmentAppSecret", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, developmentAppSecret_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Int field developmentLogLevel, descriptor I; Java int and C# int are both signed 32-bit,
        /// so any value, negatives included, round-trips unchanged.
        /// </summary>
        [Register ("developmentLogLevel")]
        public int DevelopmentLogLevel {
            get {
                if (developmentLogLevel_jfieldId == IntPtr.Zero)
                    developmentLogLevel_jfieldId = JNIEnv.GetFieldID (class_ref, "developmentLogLevel", "I");
                return JNIEnv.GetIntField (Handle, developmentLogLevel_jfieldId);
            }
            set {
                if (developmentLogLevel_jfieldId == IntPtr.Zero)
                    developmentLogLevel_jfieldId = JNIEnv.GetFieldID (class_ref, "developmentLogLevel", "I");
                JNIEnv.SetField (Handle, developmentLogLevel_jfieldId, value);
            }
        }

        /// <summary>
        /// String field gcmSender; writes follow the NewString, SetField, DeleteLocalRef sequence.
        /// </summary>
        [Register ("gcmSender")]
        public string GcmSender {
            get {
                if (gcmSender_jfieldId == IntPtr.Zero)
                    gcmSender_jfieldId = JNIEnv.GetFieldID (class_ref, "gcmSender", "Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, gcmSender_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (gcmSender_jfieldId == IntPtr.Zero)
                    gcmSender_jfieldId = JNIEnv.GetFieldID (class_ref, "gcmSender", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, gcmSender_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// String field hostURL, stored as a plain string with no parsing or checking on this side.
        /// </summary>
        [Register ("hostURL")]
        public string HostURL {
            get {
                if (hostURL_jfieldId == IntPtr.Zero)
                    hostURL_jfieldId = JNIEnv.GetFieldID (class_ref, "hostURL", "Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, hostURL_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (hostURL_jfieldId == IntPtr.Zero)
                    hostURL_jfieldId = JNIEnv.GetFieldID (class_ref, "hostURL", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, hostURL_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Boolean field inProduction, descriptor Z, read and written directly on the Java object.
        /// </summary>
        [Register ("inProduction")]
        public bool InProduction {
            get {
                if (inProduction_jfieldId == IntPtr.Zero)
                    inProduction_jfieldId = JNIEnv.GetFieldID (class_ref, "inProduction", "Z");
                return JNIEnv.GetBooleanField (Handle, inProduction_jfieldId);
            }
            set {
                if (inProduction_jfieldId == IntPtr.Zero)
                    inProduction_jfieldId = JNIEnv.GetFieldID (class_ref, "inProduction", "Z");
                JNIEnv.SetField (Handle, inProduction_jfieldId, value);
            }
        }

        /// <summary>
        /// String field landingPageContentURL, plain string, same marshaling as the other string
        /// fields.
        /// </summary>
        [Register ("landingPageContentURL")]
        public string LandingPageContentURL {
            get {
                if (landingPageContentURL_jfieldId == IntPtr.Zero)
                    landingPageContentURL_jfieldId = JNIEnv.GetFieldID (class_ref, "landingPageContentURL", "Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, landingPageContentURL_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (landingPageContentURL_jfieldId == IntPtr.Zero)
                    landingPageContentURL_jfieldId = JNIEnv.GetFieldID (class_ref, "landingPageContentURL", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, landingPageContentURL_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Int field notificationAccentColor, descriptor I; every 32-bit pattern passes through,
        /// e.g. a value built as unchecked((int)0xFFFFFFFF) reads back as -1 because both sides
        /// treat int as signed.
        /// </summary>
        [Register ("notificationAccentColor")]
        public int NotificationAccentColor {
            get {
                if (notificationAccentColor_jfieldId == IntPtr.Zero)
                    notificationAccentColor_jfieldId = JNIEnv.GetFieldID (class_ref, "notificationAccentColor", "I");
                return JNIEnv.GetIntField (Handle, notificationAccentColor_jfieldId);
            }
            set {
                if (notificationAccentColor_jfieldId == IntPtr.Zero)
                    notificationAccentColor_jfieldId = JNIEnv.GetFieldID (class_ref, "notificationAccentColor", "I");
                JNIEnv.SetField (Handle, notificationAccentColor_jfieldId, value);
            }
        }

        /// <summary>
        /// String field notificationChannel, plain string with the usual local-reference handling.
        /// </summary>
        [Register ("notificationChannel")]
        public string NotificationChannel {
            get {
                if (notificationChannel_jfieldId == IntPtr.Zero)
                    notificationChannel_jfieldId = JNIEnv.GetFieldID (class_ref, "notificationChannel", "Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, notificationChannel_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (notificationChannel_jfieldId == IntPtr.Zero)
                    notificationChannel_jfieldId = JNIEnv.GetFieldID (class_ref, "notificationChannel", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, notificationChannel_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Int field notificationIcon, descriptor I, stored and returned without conversion.
        /// </summary>
        [Register ("notificationIcon")]
        public int NotificationIcon {
            get {
                if (notificationIcon_jfieldId == IntPtr.Zero)
                    notificationIcon_jfieldId = JNIEnv.GetFieldID (class_ref, "notificationIcon", "I");
                return JNIEnv.GetIntField (Handle, notificationIcon_jfieldId);
            }
            set {
                if (notificationIcon_jfieldId == IntPtr.Zero)
                    notificationIcon_jfieldId = JNIEnv.GetFieldID (class_ref, "notificationIcon", "I");
                JNIEnv.SetField (Handle, notificationIcon_jfieldId, value);
            }
        }

        /// <summary>
        /// String field productionAppKey, marshaled like developmentAppKey.
        /// </summary>
        [Register ("productionAppKey")]
        public string ProductionAppKey {
            get {
                if (productionAppKey_jfieldId == IntPtr.Zero)
                    productionAppKey_jfieldId = JNIEnv.GetFieldID (class_ref, "productionAppKey", "Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, productionAppKey_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (productionAppKey_jfieldId == IntPtr.Zero)
                    productionAppKey_jfieldId = JNIEnv.GetFieldID (class_ref, "productionAppKey", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, productionAppKey_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// String field productionAppSecret, marshaled like developmentAppSecret.
        /// </summary>
        [Register ("productionAppSecret")]
        public string ProductionAppSecret {
            get {
                if (productionAppSecret_jfieldId == IntPtr.Zero)
                    productionAppSecret_jfieldId = JNIEnv.GetFieldID (class_ref, "productionAppSecret", "Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, productionAppSecret_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (productionAppSecret_jfieldId == IntPtr.Zero)
                    productionAppSecret_jfieldId = JNIEnv.GetFieldID (class_ref, "productionAppSecret", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, productionAppSecret_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Int field productionLogLevel, descriptor I, same 32-bit signed round-trip as
        /// DevelopmentLogLevel.
        /// </summary>
        [Register ("productionLogLevel")]
        public int ProductionLogLevel {
            get {
                if (productionLogLevel_jfieldId == IntPtr.Zero)
                    productionLogLevel_jfieldId = JNIEnv.GetFieldID (class_ref, "productionLogLevel", "I");
                return JNIEnv.GetIntField (Handle, productionLogLevel_jfieldId);
            }
            set {
                if (productionLogLevel_jfieldId == IntPtr.Zero)
                    productionLogLevel_jfieldId = JNIEnv.GetFieldID (class_ref, "productionLogLevel", "I");
                JNIEnv.SetField (Handle, productionLogLevel_jfieldId, value);
            }
        }

        /// <summary>
        /// String field walletUrl, plain string with the usual local-reference handling.
        /// </summary>
        [Register ("walletUrl")]
        public string WalletUrl {
            get {
                if (walletUrl_jfieldId == IntPtr.Zero)
                    walletUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "walletUrl", "Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, walletUrl_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (walletUrl_jfieldId == IntPtr.Zero)
                    walletUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "walletUrl", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, walletUrl_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Field whitelist, a String array with descriptor [Ljava/lang/String;, marshaled like
        /// AllowedTransports: the getter hands its local reference to FromJniHandle and the setter
        /// builds a fresh Java array and frees its reference in finally.
        /// </summary>
        [Register ("whitelist")]
        public IList<string> Whitelist {
            get {
                if (whitelist_jfieldId == IntPtr.Zero)
                    whitelist_jfieldId = JNIEnv.GetFieldID (class_ref, "whitelist", "[Ljava/lang/String;");
                return JavaArray<string>.FromJniHandle (JNIEnv.GetObjectField (Handle, whitelist_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (whitelist_jfieldId == IntPtr.Zero)
                    whitelist_jfieldId = JNIEnv.GetFieldID (class_ref, "whitelist", "[Ljava/lang/String;");
                IntPtr native_value = JavaArray<string>.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, whitelist_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Resolves the Java class by its JNI name, which uses slashes rather than dots, on first
        /// use and keeps the handle in java_class_handle; every field and method ID lookup in this
        /// outer class depends on it.
        /// </summary>
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("com/elnonix/AirshipConfigOptions", ref java_class_handle); }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
        /// managed type this wrapper binds; the virtual members below compare GetType() with
        /// ThresholdType to choose between a normal and a nonvirtual Java call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (AirshipConfigOptions); }
        }

        /// <summary>
        /// Wraps an existing Java object rather than creating one, for instance when GetObject
        /// wraps the result of Builder.Build; transfer states whether the wrapper takes over
        /// javaReference.
        /// </summary>
        protected AirshipConfigOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Supplies the delegate registered as the native implementation of getAppKey when a
        /// managed subclass overrides AppKey; the getter's Register attribute names this method,
        /// and the delegate is built on first request and reused.
        /// </summary>
        static Delegate GetGetAppKeyHandler ()
        {
            // JNINativeWrapper.CreateDelegate wraps n_GetAppKey so a managed exception is handled
            // at the JNI boundary instead of unwinding through Java frames.
            if (cb_getAppKey == null)
                cb_getAppKey = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetAppKey));
            return cb_getAppKey;
        }

        /// <summary>
        /// Entry point for Java calls to getAppKey on a managed subclass: it finds the managed
        /// object behind native__this, reads AppKey, which dispatches to the override, and returns
        /// a new Java string local reference as the JNI result.
        /// </summary>
        static IntPtr n_GetAppKey (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because native__this belongs to the calling Java frame; taking
            // ownership would release a reference this method does not own.
            AirshipConfigOptions __this = GetObject<AirshipConfigOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.AppKey);
        }

        /// <summary>
        /// Calls the Java method getAppKey instead of reading a field, so whatever logic that Java
        /// method has applies; the property is virtual so a managed subclass can replace it.
        /// </summary>
        public virtual string AppKey {
            [Register ("getAppKey", "()Ljava/lang/String;", "GetGetAppKeyHandler")]
            get {
                if (id_getAppKey == IntPtr.Zero)
                    id_getAppKey = JNIEnv.GetMethodID (class_ref, "getAppKey", "()Ljava/lang/String;");
                // For an object of exactly this type a normal virtual Java call is right. For a
                // managed subclass, a virtual call would reach the Java override that routes back
                // into n_GetAppKey and then the managed override, looping forever if that override
                // calls base.AppKey; the nonvirtual call below runs the Java base implementation
                // instead.
                if (GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAppKey), JniHandleOwnership.TransferLocalRef);
                // This branch looks up the method ID on every call instead of using id_getAppKey;
                // since ThresholdClass returns class_ref, it finds the same Java method.
                return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAppKey", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Handler for getAppSecret, built once on first request like GetGetAppKeyHandler.
        /// </summary>
        static Delegate GetGetAppSecretHandler ()
        {
            if (cb_getAppSecret == null)
                cb_getAppSecret = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetAppSecret));
            return cb_getAppSecret;
        }

        /// <summary>
        /// Java-to-managed bridge for getAppSecret: resolves the managed object without taking over
        /// native__this, reads AppSecret and returns it as a new Java string.
        /// </summary>
        static IntPtr n_GetAppSecret (IntPtr jnienv, IntPtr native__this)
        {
            AirshipConfigOptions __this = GetObject<AirshipConfigOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.AppSecret);
        }

        /// <summary>
        /// Dispatch follows AppKey: a virtual Java call for this exact type and a nonvirtual call
        /// to the Java base method for managed subclasses, which avoids re-entering an override.
        /// </summary>
        public virtual string AppSecret {
            [Register ("getAppSecret", "()Ljava/lang/String;", "GetGetAppSecretHandler")]
            get {
                if (id_getAppSecret == IntPtr.Zero)
                    id_getAppSecret = JNIEnv.GetMethodID (class_ref, "getAppSecret", "()Ljava/lang/String;");
                if (GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAppSecret), JniHandleOwnership.TransferLocalRef);
                return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAppSecret", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Handler for getLoggerLevel; the Func ends in int because the Java method returns I, so
        /// the callback returns a primitive and needs no string conversion.
        /// </summary>
        static Delegate GetGetLoggerLevelHandler ()
        {
            if (cb_getLoggerLevel == null)
                cb_getLoggerLevel = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetLoggerLevel));
            return cb_getLoggerLevel;
        }

        /// <summary>
        /// Returns the managed LoggerLevel as a plain int; unlike the string callbacks, this
        /// creates no Java object.
        /// </summary>
        static int n_GetLoggerLevel (IntPtr jnienv, IntPtr native__this)
        {
            AirshipConfigOptions __this = GetObject<AirshipConfigOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.LoggerLevel;
        }

        /// <summary>
        /// Calls the Java method getLoggerLevel through CallIntMethod or CallNonvirtualIntMethod;
        /// nothing in this code links its result to DevelopmentLogLevel or ProductionLogLevel.
        /// </summary>
        public virtual int LoggerLevel {
            [Register ("getLoggerLevel", "()I", "GetGetLoggerLevelHandler")]
            get {
                if (id_getLoggerLevel == IntPtr.Zero)
                    id_getLoggerLevel = JNIEnv.GetMethodID (class_ref, "getLoggerLevel", "()I");
                if (GetType () == ThresholdType)
                    return JNIEnv.CallIntMethod (Handle, id_getLoggerLevel);
                return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLoggerLevel", "()I"));
            }
        }

        /// <summary>
        /// Handler for isTransportAllowed; the third IntPtr in the Func carries the Java string
        /// argument and the bool result maps to the Java Z return.
        /// </summary>
        static Delegate GetIsTransportAllowed_Ljava_lang_String_Handler ()
        {
            if (cb_isTransportAllowed_Ljava_lang_String_ == null)
                cb_isTransportAllowed_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, bool> (n_IsTransportAllowed_Ljava_lang_String_));
            return cb_isTransportAllowed_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the incoming Java string with DoNotTransfer, since the argument reference
        /// belongs to the caller, then forwards it to the managed IsTransportAllowed, which a
        /// subclass may override.
        /// </summary>
        static bool n_IsTransportAllowed_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            AirshipConfigOptions __this = GetObject<AirshipConfigOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            return __this.IsTransportAllowed (p0);
        }

        /// <summary>
        /// Asks the Java object whether the given transport string, for example AdmTransport, is
        /// allowed; p0 is sent as a newly created Java string and the boolean result comes straight
        /// back from Java.
        /// </summary>
        [Register ("isTransportAllowed", "(Ljava/lang/String;)Z", "GetIsTransportAllowed_Ljava_lang_String_Handler")]
        public virtual unsafe bool IsTransportAllowed (string p0)
        {
            if (id_isTransportAllowed_Ljava_lang_String_ == IntPtr.Zero)
                id_isTransportAllowed_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "isTransportAllowed", "(Ljava/lang/String;)Z");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // stackalloc puts the one-slot argument buffer on the stack, avoiding a heap
                // allocation; it stays valid until this method returns, which covers the
                // synchronous Java call.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                bool __ret;
                // Same exact-type check as the getters; the nonvirtual branch again resolves its
                // method ID on each call rather than using the cached one.
                if (GetType () == ThresholdType)
                    __ret = JNIEnv.CallBooleanMethod (Handle, id_isTransportAllowed_Ljava_lang_String_, __args);
                else
                    __ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isTransportAllowed", "(Ljava/lang/String;)Z"), __args);
                return __ret;
            } finally {
                // Releases the argument string in finally, so it is freed whether the Java call
                // returns or throws.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Wraps the nested Java class com/elnonix/AirshipConfigOptions$Builder, where $ marks a
        /// nested class in JNI names; a configuration is made by constructing a Builder, calling
        /// setters or apply methods and then Build.
        /// </summary>
        [Register ("com/elnonix/AirshipConfigOptions$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            /// <summary>
            /// Separate handle from the outer class's java_class_handle, because it refers to the
            /// nested Java class.
            /// </summary>
            internal static IntPtr java_class_handle;

            /// <summary>
            /// Cached constructor and method IDs, one per Java method called; each name carries its
            /// JNI parameter descriptor, e.g. _Z for boolean, _J for long, _I for int,
            /// arrayLjava_lang_String_ for String[].
            /// </summary>
            static IntPtr id_ctor;
            static IntPtr id_applyConfig_Landroid_content_Context_I;
            static IntPtr id_applyDefaultProperties_Landroid_content_Context_;
            static IntPtr id_applyProperties_Landroid_content_Context_Ljava_lang_String_;
            static IntPtr id_build;
            static IntPtr id_detectProvisioningMode_Landroid_content_Context_;
            static IntPtr id_setAllowedTransports_arrayLjava_lang_String_;
            static IntPtr id_setAnalyticsEnabled_Z;
            static IntPtr id_setAnalyticsServer_Ljava_lang_String_;
            static IntPtr id_setAutoLaunchApplication_Z;
            static IntPtr id_setBackgroundReportingIntervalMS_J;
            static IntPtr id_setChannelCaptureEnabled_Z;
            static IntPtr id_setChannelCreationDelayEnabled_Z;
            static IntPtr id_setClearNamedUser_Z;
            static IntPtr id_setDevelopmentAppKey_Ljava_lang_String_;
            static IntPtr id_setDevelopmentAppSecret_Ljava_lang_String_;
            static IntPtr id_setDevelopmentLogLevel_I;
            static IntPtr id_setGcmSender_Ljava_lang_String_;
            static IntPtr id_setHostURL_Ljava_lang_String_;
            static IntPtr id_setInProduction_Z;
            static IntPtr id_setLandingPageContentURL_Ljava_lang_String_;
            static IntPtr id_setNotificationAccentColor_I;
            static IntPtr id_setNotificationChannel_Ljava_lang_String_;
            static IntPtr id_setNotificationIcon_I;
            static IntPtr id_setProductionAppKey_Ljava_lang_String_;
            static IntPtr id_setProductionAppSecret_Ljava_lang_String_;
            static IntPtr id_setProductionLogLevel_I;
            static IntPtr id_setWalletUrl_Ljava_lang_String_;
            static IntPtr id_setWhitelist_arrayLjava_lang_String_;

            /// <summary>
            /// Same resolve-once lookup as the outer class_ref, but for the nested builder class,
            /// so builder method IDs are always looked up on the builder class.
            /// </summary>
            internal static IntPtr class_ref {
                get { return JNIEnv.FindClass ("com/elnonix/AirshipConfigOptions$Builder", ref java_class_handle); }
            }

            /// <summary>
            /// Report the builder's Java class and managed type to the Java.Lang.Object base, just
            /// as the outer class does for itself.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (AirshipConfigOptions.Builder); }
            }

            /// <summary>
            /// Wraps an existing Java builder reference; GetObject relies on this constructor when
            /// the setter and apply methods hand back builders from Java.
            /// </summary>
            internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a new Java builder with its no-argument constructor ()V; the base call
            /// passes IntPtr.Zero so nothing is attached yet, and the body below creates the Java
            /// object and attaches it.
            /// </summary>
            [Register (".ctor", "()V", "")]
            public Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A nonzero Handle here means a Java object is already attached to this wrapper,
                // so creating another would leave two Java objects behind one wrapper.
                if (Handle != IntPtr.Zero)
                    return;

                if (GetType () != typeof (AirshipConfigOptions.Builder)) {
                    SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V", Array.Empty<JValue> ());
                    return;
                }

                // Constructor lookups use the JNI method name <init>; the ID is cached so later
                // builders skip the lookup.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                // Construction is split in two: StartCreateInstance allocates the Java object and
                // SetHandle attaches it with TransferLocalRef so the wrapper owns the reference,
                // then FinishCreateInstance runs the Java constructor on it. Attaching first lets
                // the managed wrapper be found if the constructor calls back into managed code.
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, Array.Empty<JValue> ());
            }

            /// <summary>
            /// Calls Java applyConfig with a Context and an int; the Context is passed as its
            /// existing Java reference, so no temporary reference is created or released for it.
            /// </summary>
            [Register ("applyConfig", "(Landroid/content/Context;I)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder ApplyConfig (Android.Content.Context p0, int p1)
            {
                if (id_applyConfig_Landroid_content_Context_I == IntPtr.Zero)
                    id_applyConfig_Landroid_content_Context_I = JNIEnv.GetMethodID (class_ref, "applyConfig", "(Landroid/content/Context;I)Lcom/elnonix/AirshipConfigOptions$Builder;");
                // Two-slot argument buffer filled in signature order, Context then int, matching
                // (Landroid/content/Context;I); swapping them would not match the method being
                // called.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                // The Java method returns a builder as a local reference; GetObject with
                // TransferLocalRef finds or creates a Builder wrapper and takes over that
                // reference, so calls can be chained.
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_applyConfig_Landroid_content_Context_I, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Calls Java applyDefaultProperties with one Context argument and returns the builder
            /// it gives back.
            /// </summary>
            [Register ("applyDefaultProperties", "(Landroid/content/Context;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder ApplyDefaultProperties (Android.Content.Context p0)
            {
                if (id_applyDefaultProperties_Landroid_content_Context_ == IntPtr.Zero)
                    id_applyDefaultProperties_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "applyDefaultProperties", "(Landroid/content/Context;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_applyDefaultProperties_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Calls Java applyProperties with a Context and a string; only the string needs a
            /// temporary Java object.
            /// </summary>
            [Register ("applyProperties", "(Landroid/content/Context;Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder ApplyProperties (Android.Content.Context p0, string p1)
            {
                if (id_applyProperties_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
                    id_applyProperties_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "applyProperties", "(Landroid/content/Context;Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                // The Java string for p1 is created before the try, so the finally always has a
                // valid reference to release once the call has been made.
                IntPtr native_p1 = JNIEnv.NewString (p1);
                try {
                    JValue* __args = stackalloc JValue [2];
                    __args [0] = new JValue (p0);
                    __args [1] = new JValue (native_p1);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_applyProperties_Landroid_content_Context_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Frees the p1 string after the Java call, whether it returned or threw.
                    JNIEnv.DeleteLocalRef (native_p1);
                }
            }

            /// <summary>
            /// Calls Java build and wraps the returned object as AirshipConfigOptions; in this code
            /// this is how configuration objects reach C# callers.
            /// </summary>
            [Register ("build", "()Lcom/elnonix/AirshipConfigOptions;", "")]
            public AirshipConfigOptions Build ()
            {
                if (id_build == IntPtr.Zero)
                    id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/elnonix/AirshipConfigOptions;");
                // build takes no arguments, so CallObjectMethod is called without an argument
                // buffer and the result is wrapped through GetObject with TransferLocalRef.
                return GetObject<AirshipConfigOptions> (JNIEnv.CallObjectMethod (Handle, id_build), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Calls Java detectProvisioningMode with a Context and returns the builder it gives
            /// back.
            /// </summary>
            [Register ("detectProvisioningMode", "(Landroid/content/Context;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder DetectProvisioningMode (Android.Content.Context p0)
            {
                if (id_detectProvisioningMode_Landroid_content_Context_ == IntPtr.Zero)
                    id_detectProvisioningMode_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "detectProvisioningMode", "(Landroid/content/Context;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_detectProvisioningMode_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Passes a managed string array to Java setAllowedTransports; ([Ljava/lang/String;)
            /// means exactly one String[] argument.
            /// </summary>
            [Register ("setAllowedTransports", "([Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetAllowedTransports (string[] p0)
            {
                if (id_setAllowedTransports_arrayLjava_lang_String_ == IntPtr.Zero)
                    id_setAllowedTransports_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAllowedTransports", "([Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                // NewArray fills a new Java String array from p0 and returns a local reference to
                // it.
                IntPtr native_p0 = JNIEnv.NewArray (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setAllowedTransports_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    // After the call, CopyArray writes the Java array's elements back into p0, so
                    // p0 shows any element the Java method replaced; the local reference is then
                    // released. Both steps are skipped when p0 is null.
                    if (p0 != null) {
                        JNIEnv.CopyArray (native_p0, p0);
                        JNIEnv.DeleteLocalRef (native_p0);
                    }
                }
            }

            /// <summary>
            /// Boolean setter setAnalyticsEnabled; the JValue carries the bool as a JNI boolean, so
            /// no references are involved.
            /// </summary>
            [Register ("setAnalyticsEnabled", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetAnalyticsEnabled (bool p0)
            {
                if (id_setAnalyticsEnabled_Z == IntPtr.Zero)
                    id_setAnalyticsEnabled_Z = JNIEnv.GetMethodID (class_ref, "setAnalyticsEnabled", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setAnalyticsEnabled_Z, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// String setter setAnalyticsServer using the NewString, call,
            /// DeleteLocalRef-in-finally sequence.
            /// </summary>
            [Register ("setAnalyticsServer", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetAnalyticsServer (string p0)
            {
                if (id_setAnalyticsServer_Ljava_lang_String_ == IntPtr.Zero)
                    id_setAnalyticsServer_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAnalyticsServer", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setAnalyticsServer_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Boolean setter setAutoLaunchApplication, passed by value with no cleanup needed.
            /// </summary>
            [Register ("setAutoLaunchApplication", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetAutoLaunchApplication (bool p0)
            {
                if (id_setAutoLaunchApplication_Z == IntPtr.Zero)
                    id_setAutoLaunchApplication_Z = JNIEnv.GetMethodID (class_ref, "setAutoLaunchApplication", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setAutoLaunchApplication_Z, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Long setter setBackgroundReportingIntervalMS; with descriptor J the JValue holds all
            /// 64 bits, so passing 300000 sends exactly 300000.
            /// </summary>
            [Register ("setBackgroundReportingIntervalMS", "(J)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetBackgroundReportingIntervalMS (long p0)
            {
                if (id_setBackgroundReportingIntervalMS_J == IntPtr.Zero)
                    id_setBackgroundReportingIntervalMS_J = JNIEnv.GetMethodID (class_ref, "setBackgroundReportingIntervalMS", "(J)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setBackgroundReportingIntervalMS_J, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Boolean setter setChannelCaptureEnabled, passed by value.
            /// </summary>
            [Register ("setChannelCaptureEnabled", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetChannelCaptureEnabled (bool p0)
            {
                if (id_setChannelCaptureEnabled_Z == IntPtr.Zero)
                    id_setChannelCaptureEnabled_Z = JNIEnv.GetMethodID (class_ref, "setChannelCaptureEnabled", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setChannelCaptureEnabled_Z, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Boolean setter setChannelCreationDelayEnabled, passed by value.
            /// </summary>
            [Register ("setChannelCreationDelayEnabled", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetChannelCreationDelayEnabled (bool p0)
            {
                if (id_setChannelCreationDelayEnabled_Z == IntPtr.Zero)
                    id_setChannelCreationDelayEnabled_Z = JNIEnv.GetMethodID (class_ref, "setChannelCreationDelayEnabled", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setChannelCreationDelayEnabled_Z, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Boolean setter setClearNamedUser, passed by value.
            /// </summary>
            [Register ("setClearNamedUser", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetClearNamedUser (bool p0)
            {
                if (id_setClearNamedUser_Z == IntPtr.Zero)
                    id_setClearNamedUser_Z = JNIEnv.GetMethodID (class_ref, "setClearNamedUser", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setClearNamedUser_Z, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// String setter setDevelopmentAppKey; the temporary Java string lives only for the
            /// call.
            /// </summary>
            [Register ("setDevelopmentAppKey", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetDevelopmentAppKey (string p0)
            {
                if (id_setDevelopmentAppKey_Ljava_lang_String_ == IntPtr.Zero)
                    id_setDevelopmentAppKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDevelopmentAppKey", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setDevelopmentAppKey_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// String setter setDevelopmentAppSecret, same temporary-string handling.
            /// </summary>
            [Register ("setDevelopmentAppSecret", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetDevelopmentAppSecret (string p0)
            {
                if (id_setDevelopmentAppSecret_Ljava_lang_String_ == IntPtr.Zero)
                    id_setDevelopmentAppSecret_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDevelopmentAppSecret", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setDevelopmentAppSecret_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Int setter setDevelopmentLogLevel, descriptor I, value passed unchanged.
            /// </summary>
            [Register ("setDevelopmentLogLevel", "(I)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetDevelopmentLogLevel (int p0)
            {
                if (id_setDevelopmentLogLevel_I == IntPtr.Zero)
                    id_setDevelopmentLogLevel_I = JNIEnv.GetMethodID (class_ref, "setDevelopmentLogLevel", "(I)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setDevelopmentLogLevel_I, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// String setter setGcmSender, same temporary-string handling.
            /// </summary>
            [Register ("setGcmSender", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetGcmSender (string p0)
            {
                if (id_setGcmSender_Ljava_lang_String_ == IntPtr.Zero)
                    id_setGcmSender_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setGcmSender", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setGcmSender_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// String setter setHostURL, passed as given with no checking here.
            /// </summary>
            [Register ("setHostURL", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetHostURL (string p0)
            {
                if (id_setHostURL_Ljava_lang_String_ == IntPtr.Zero)
                    id_setHostURL_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setHostURL", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setHostURL_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Boolean setter setInProduction, passed by value.
            /// </summary>
            [Register ("setInProduction", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetInProduction (bool p0)
            {
                if (id_setInProduction_Z == IntPtr.Zero)
                    id_setInProduction_Z = JNIEnv.GetMethodID (class_ref, "setInProduction", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setInProduction_Z, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// String setter setLandingPageContentURL, same temporary-string handling.
            /// </summary>
            [Register ("setLandingPageContentURL", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetLandingPageContentURL (string p0)
            {
                if (id_setLandingPageContentURL_Ljava_lang_String_ == IntPtr.Zero)
                    id_setLandingPageContentURL_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLandingPageContentURL", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setLandingPageContentURL_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Int setter setNotificationAccentColor; any 32-bit pattern, negatives included, is
            /// passed unchanged.
            /// </summary>
            [Register ("setNotificationAccentColor", "(I)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetNotificationAccentColor (int p0)
            {
                if (id_setNotificationAccentColor_I == IntPtr.Zero)
                    id_setNotificationAccentColor_I = JNIEnv.GetMethodID (class_ref, "setNotificationAccentColor", "(I)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setNotificationAccentColor_I, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// String setter setNotificationChannel, same temporary-string handling.
            /// </summary>
            [Register ("setNotificationChannel", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetNotificationChannel (string p0)
            {
                if (id_setNotificationChannel_Ljava_lang_String_ == IntPtr.Zero)
                    id_setNotificationChannel_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setNotificationChannel", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setNotificationChannel_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Int setter setNotificationIcon, value passed unchanged.
            /// </summary>
            [Register ("setNotificationIcon", "(I)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetNotificationIcon (int p0)
            {
                if (id_setNotificationIcon_I == IntPtr.Zero)
                    id_setNotificationIcon_I = JNIEnv.GetMethodID (class_ref, "setNotificationIcon", "(I)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setNotificationIcon_I, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// String setter setProductionAppKey, same temporary-string handling.
            /// </summary>
            [Register ("setProductionAppKey", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetProductionAppKey (string p0)
            {
                if (id_setProductionAppKey_Ljava_lang_String_ == IntPtr.Zero)
                    id_setProductionAppKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setProductionAppKey", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setProductionAppKey_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// String setter setProductionAppSecret, same temporary-string handling.
            /// </summary>
            [Register ("setProductionAppSecret", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetProductionAppSecret (string p0)
            {
                if (id_setProductionAppSecret_Ljava_lang_String_ == IntPtr.Zero)
                    id_setProductionAppSecret_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setProductionAppSecret", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setProductionAppSecret_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Int setter setProductionLogLevel, descriptor I, value passed unchanged.
            /// </summary>
            [Register ("setProductionLogLevel", "(I)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetProductionLogLevel (int p0)
            {
                if (id_setProductionLogLevel_I == IntPtr.Zero)
                    id_setProductionLogLevel_I = JNIEnv.GetMethodID (class_ref, "setProductionLogLevel", "(I)Lcom/elnonix/AirshipConfigOptions$Builder;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setProductionLogLevel_I, __args), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// String setter setWalletUrl, same temporary-string handling.
            /// </summary>
            [Register ("setWalletUrl", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetWalletUrl (string p0)
            {
                if (id_setWalletUrl_Ljava_lang_String_ == IntPtr.Zero)
                    id_setWalletUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setWalletUrl", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setWalletUrl_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Passes a managed string array to Java setWhitelist, marshaled like
            /// SetAllowedTransports.
            /// </summary>
            [Register ("setWhitelist", "([Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
            public unsafe AirshipConfigOptions.Builder SetWhitelist (string[] p0)
            {
                if (id_setWhitelist_arrayLjava_lang_String_ == IntPtr.Zero)
                    id_setWhitelist_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setWhitelist", "([Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
                IntPtr native_p0 = JNIEnv.NewArray (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    return GetObject<AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setWhitelist_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Copies the Java array's elements back into p0 and then releases the array's
                    // local reference; skipped entirely when p0 is null.
                    if (p0 != null) {
                        JNIEnv.CopyArray (native_p0, p0);
                        JNIEnv.DeleteLocalRef (native_p0);
                    }
                }
            }
        }
    }
}
