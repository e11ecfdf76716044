/*
 * Maps Java class names in the com/elnonix packages to managed types, so that a managed type can
 * be found for a given Java class. RegisterPackages gives TypeManager a list of package paths and
 * one lookup delegate for each package. Each lookup method builds its own table of name pairs the
 * first time it is called, stores the table in a static field and reuses it on later calls. Every
 * lookup goes through Lookup, which asks TypeManager for the managed name that matches the Java
 * name and then resolves that name with Type.GetType. Lookup returns null when either step finds
 * nothing.
 */
using System;

namespace Java.Interop {

	partial class __TypeRegistrations {

		/// <summary>
		/// The lookup methods are private and are referenced only here, so they can be reached only
		/// through the delegates registered by this method. Registering builds no mapping table;
		/// each table is created the first time its own delegate is invoked.
		/// </summary>
		public static void RegisterPackages ()
		{
			// Package paths use slashes and have no trailing slash, the same form as the Java
			// names in the tables. A nested Java package such as com/elnonix/push/iam is a
			// separate entry from com/elnonix/push and has its own table, so a class appears only
			// under the package that directly contains it.
			string[] packages = new string[] {
				"com/elnonix",
				"com/elnonix/actions",
				"com/elnonix/actions/tags",
				"com/elnonix/amazon",
				"com/elnonix/analytics",
				"com/elnonix/automation",
				"com/elnonix/google",
				"com/elnonix/job",
				"com/elnonix/js",
				"com/elnonix/json",
				"com/elnonix/location",
				"com/elnonix/messagecenter",
				"com/elnonix/preference",
				"com/elnonix/push",
				"com/elnonix/push/iam",
				"com/elnonix/push/iam/view",
				"com/elnonix/push/notifications",
				"com/elnonix/richpush",
				"com/elnonix/util",
				"com/elnonix/wallet",
				"com/elnonix/widget",
			};
			// This array is kept in the same order as packages, with one delegate per path and 21
			// entries in each array. A new package needs an entry in both arrays at the same
			// position, and its delegate must point at the table for that exact path, not at a
			// parent or child package.
			Converter<string, Type>[] lookups = new Converter<string, Type>[] {
				new Converter<string, Type> (lookup_com_elnonix_package),
				new Converter<string, Type> (lookup_com_elnonix_actions_package),
				new Converter<string, Type> (lookup_com_elnonix_actions_tags_package),
				new Converter<string, Type> (lookup_com_elnonix_amazon_package),
				new Converter<string, Type> (lookup_com_elnonix_analytics_package),
				new Converter<string, Type> (lookup_com_elnonix_automation_package),
				new Converter<string, Type> (lookup_com_elnonix_google_package),
				new Converter<string, Type> (lookup_com_elnonix_job_package),
				new Converter<string, Type> (lookup_com_elnonix_js_package),
				new Converter<string, Type> (lookup_com_elnonix_json_package),
				new Converter<string, Type> (lookup_com_elnonix_location_package),
				new Converter<string, Type> (lookup_com_elnonix_messagecenter_package),
				new Converter<string, Type> (lookup_com_elnonix_preference_package),
				new Converter<string, Type> (lookup_com_elnonix_push_package),
				new Converter<string, Type> (lookup_com_elnonix_push_iam_package),
				new Converter<string, Type> (lookup_com_elnonix_push_iam_view_package),
				new Converter<string, Type> (lookup_com_elnonix_push_notifications_package),
				new Converter<string, Type> (lookup_com_elnonix_richpush_package),
				new Converter<string, Type> (lookup_com_elnonix_util_package),
				new Converter<string, Type> (lookup_com_elnonix_wallet_package),
				new Converter<string, Type> (lookup_com_elnonix_widget_package),
			};
			// Only the two arrays are passed in. Each delegate wraps a static method, so no
			// instance of this class is needed to register or to look up types.
			TypeManager.RegisterPackages (packages, lookups);
		}

		/// <summary>
		/// Every per-package lookup shares this method, so all tables go through the same two
		/// steps: a string match on the Java name, then reflection on the managed name. A table
		/// only decides which names can match; how a managed name becomes a Type is decided here
		/// for every package.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			// The tables hold "javaName:managedName" pairs. For example,
			// "com/elnonix/json/JsonMap$Builder:ElnoNix.Json.JsonMap/Builder" pairs the Java
			// nested class with its managed nested type.
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// When no entry matches javaType, the method returns null without calling
			// Type.GetType, so an unknown Java class yields no type and raises no error here.
			if (managedType == null)
				return null;
			// The managed names in the tables carry no assembly name, so Type.GetType searches
			// only the calling assembly and the core library. It returns null when no such type is
			// found there.
			return Type.GetType (managedType);
		}

		/// <summary>
		/// This field stays null until the first lookup in com/elnonix. After that it holds the
		/// built table for the rest of the process, because none of the code shown resets it.
		/// </summary>
		static string[] package_com_elnonix_mappings;
		/// <summary>
		/// klass is the full Java name with slashes, such as "com/elnonix/UAirship", and it is
		/// matched against the left side of each entry.
		/// </summary>
		static Type lookup_com_elnonix_package (string klass)
		{
			// The first call builds the table and later calls go straight to Lookup. For example,
			// klass "com/elnonix/ActivityMonitor$Listener" matches the entry whose right side is
			// "ElnoNix.ActivityMonitor/Listener", which names the managed type Listener nested in
			// ActivityMonitor.
			if (package_com_elnonix_mappings == null) {
				// Classes in subpackages such as com/elnonix/actions are not listed here. They
				// resolve only through their own package's table, so adding one here would place
				// it under the wrong package path.
				package_com_elnonix_mappings = new string[] {
					"com/elnonix/ActivityMonitor:ElnoNix.ActivityMonitor",
					"com/elnonix/ActivityMonitor$Listener:ElnoNix.ActivityMonitor/Listener",
					"com/elnonix/AirshipComponent:ElnoNix.AirshipComponent",
					"com/elnonix/AirshipConfigOptions:ElnoNix.AirshipConfigOptions",
					"com/elnonix/AirshipConfigOptions$Builder:ElnoNix.AirshipConfigOptions/Builder",
					"com/elnonix/AirshipReceiver:ElnoNix.AirshipReceiver",
					"com/elnonix/AirshipReceiver$ActionButtonInfo:ElnoNix.AirshipReceiver/ActionButtonInfo",
					"com/elnonix/AirshipReceiver$NotificationInfo:ElnoNix.AirshipReceiver/NotificationInfo",
					"com/elnonix/ApplicationMetrics:ElnoNix.ApplicationMetrics",
					"com/elnonix/Autopilot:ElnoNix.Autopilot",
					"com/elnonix/BuildConfig:ElnoNix.BuildConfig",
					"com/elnonix/CancelableOperation:ElnoNix.CancelableOperation",
					"com/elnonix/ChannelCapture:ElnoNix.ChannelCapture",
					"com/elnonix/ChannelCaptureActivity:ElnoNix.ChannelCaptureActivity",
					"com/elnonix/CoreActivity:ElnoNix.CoreActivity",
					"com/elnonix/CoreReceiver:ElnoNix.CoreReceiver",
					"com/elnonix/Logger:ElnoNix.Logger",
					"com/elnonix/PendingResult:ElnoNix.PendingResult",
					"com/elnonix/PreferenceDataStore:ElnoNix.PreferenceDataStore",
					"com/elnonix/PreferenceDataStore$Preference:ElnoNix.PreferenceDataStore/Preference",
					"com/elnonix/RichPushTable:ElnoNix.RichPushTable",
					"com/elnonix/UAirship:ElnoNix.UAirship",
					"com/elnonix/ElnoNixProvider:ElnoNix.ElnoNixProvider",
					"com/elnonix/ElnoNixProvider$DatabaseModel:ElnoNix.ElnoNixProvider/DatabaseModel",
					"com/elnonix/ElnoNixResolver:ElnoNix.ElnoNixResolver",
				};
			}
			// A name with no entry in this table, such as a class from another package, gets null
			// back from Lookup.
			return Lookup (package_com_elnonix_mappings, klass);
		}

		/// <summary>
		/// This field follows the same lazy pattern as the root package: it stays null until a
		/// class in com/elnonix/actions is looked up, and then it keeps the table.
		/// </summary>
		static string[] package_com_elnonix_actions_mappings;
		static Type lookup_com_elnonix_actions_package (string klass)
		{
			if (package_com_elnonix_actions_mappings == null) {
				// Predicate classes nested in actions, such as
				// AddCustomEventAction$AddCustomEventActionPredicate, map to managed types nested
				// under an outer class of the same name. A $ in the Java name corresponds to / in
				// the managed name.
				package_com_elnonix_actions_mappings = new string[] {
					"com/elnonix/actions/Action:ElnoNix.Actions.Action",
					"com/elnonix/actions/ActionArguments:ElnoNix.Actions.ActionArguments",
					"com/elnonix/actions/ActionRegistry:ElnoNix.Actions.ActionRegistry",
					"com/elnonix/actions/ActionRegistry$Entry:ElnoNix.Actions.ActionRegistry/Entry",
					"com/elnonix/actions/ActionResult:ElnoNix.Actions.ActionResult",
					"com/elnonix/actions/ActionRunRequest:ElnoNix.Actions.ActionRunRequest",
					"com/elnonix/actions/ActionRunRequest$ActionRunnable:ElnoNix.Actions.ActionRunRequest/ActionRunnable",
					"com/elnonix/actions/ActionRunRequestFactory:ElnoNix.Actions.ActionRunRequestFactory",
					"com/elnonix/actions/ActionService:ElnoNix.Actions.ActionService",
					"com/elnonix/actions/ActionValue:ElnoNix.Actions.ActionValue",
					"com/elnonix/actions/ActionValueException:ElnoNix.Actions.ActionValueException",
					"com/elnonix/actions/AddCustomEventAction:ElnoNix.Actions.AddCustomEventAction",
					"com/elnonix/actions/AddCustomEventAction$AddCustomEventActionPredicate:ElnoNix.Actions.AddCustomEventAction/AddCustomEventActionPredicate",
					"com/elnonix/actions/CancelSchedulesAction:ElnoNix.Actions.CancelSchedulesAction",
					"com/elnonix/actions/ChannelCaptureAction:ElnoNix.Actions.ChannelCaptureAction",
					"com/elnonix/actions/ClipboardAction:ElnoNix.Actions.ClipboardAction",
					"com/elnonix/actions/DeepLinkAction:ElnoNix.Actions.DeepLinkAction",
					"com/elnonix/actions/EnableFeatureAction:ElnoNix.Actions.EnableFeatureAction",
					"com/elnonix/actions/FetchDeviceInfoAction:ElnoNix.Actions.FetchDeviceInfoAction",
					"com/elnonix/actions/FetchDeviceInfoAction$FetchDeviceInfoPredicate:ElnoNix.Actions.FetchDeviceInfoAction/FetchDeviceInfoPredicate",
					"com/elnonix/actions/LandingPageAction:ElnoNix.Actions.LandingPageAction",
					"com/elnonix/actions/LandingPageAction$LandingPagePredicate:ElnoNix.Actions.LandingPageAction/LandingPagePredicate",
					"com/elnonix/actions/LandingPageActivity:ElnoNix.Actions.LandingPageActivity",
					"com/elnonix/actions/OpenExternalUrlAction:ElnoNix.Actions.OpenExternalUrlAction",
					"com/elnonix/actions/OpenRichPushInboxAction:ElnoNix.Actions.OpenRichPushInboxAction",
					"com/elnonix/actions/OverlayRichPushMessageAction:ElnoNix.Actions.OverlayRichPushMessageAction",
					"com/elnonix/actions/ScheduleAction:ElnoNix.Actions.ScheduleAction",
					"com/elnonix/actions/ShareAction:ElnoNix.Actions.ShareAction",
					"com/elnonix/actions/ToastAction:ElnoNix.Actions.ToastAction",
					"com/elnonix/actions/WalletAction:ElnoNix.Actions.WalletAction",
				};
			}
			// For example, "com/elnonix/actions/DeepLinkAction" resolves the type named
			// "ElnoNix.Actions.DeepLinkAction", and a name from com/elnonix/actions/tags gets null
			// here.
			return Lookup (package_com_elnonix_actions_mappings, klass);
		}

		static string[] package_com_elnonix_actions_tags_mappings;
		static Type lookup_com_elnonix_actions_tags_package (string klass)
		{
			if (package_com_elnonix_actions_tags_mappings == null) {
				// This table holds only classes directly in com/elnonix/actions/tags. The actions
				// table does not list them, so the tag actions can be found only through this
				// lookup.
				package_com_elnonix_actions_tags_mappings = new string[] {
					"com/elnonix/actions/tags/AddTagsAction:ElnoNix.Actions.Tags.AddTagsAction",
					"com/elnonix/actions/tags/AddTagsAction$AddTagsPredicate:ElnoNix.Actions.Tags.AddTagsAction/AddTagsPredicate",
					"com/elnonix/actions/tags/BaseTagsAction:ElnoNix.Actions.Tags.BaseTagsAction",
					"com/elnonix/actions/tags/RemoveTagsAction:ElnoNix.Actions.Tags.RemoveTagsAction",
					"com/elnonix/actions/tags/RemoveTagsAction$RemoveTagsPredicate:ElnoNix.Actions.Tags.RemoveTagsAction/RemoveTagsPredicate",
				};
			}
			return Lookup (package_com_elnonix_actions_tags_mappings, klass);
		}

		static string[] package_com_elnonix_amazon_mappings;
		static Type lookup_com_elnonix_amazon_package (string klass)
		{
			if (package_com_elnonix_amazon_mappings == null) {
				// The table has a single entry, so every name except "com/elnonix/amazon/AdmUtils"
				// gets null from this lookup.
				package_com_elnonix_amazon_mappings = new string[] {
					"com/elnonix/amazon/AdmUtils:ElnoNix.Amazon.AdmUtils",
				};
			}
			return Lookup (package_com_elnonix_amazon_mappings, klass);
		}

		static string[] package_com_elnonix_analytics_mappings;
		static Type lookup_com_elnonix_analytics_package (string klass)
		{
			if (package_com_elnonix_analytics_mappings == null) {
				// The Java class Analytics maps to AnalyticsClass. A managed type named like its
				// own namespace ElnoNix.Analytics would clash, so any new entry for this class
				// must keep that managed name.
				package_com_elnonix_analytics_mappings = new string[] {
					"com/elnonix/analytics/AccountEventTemplate:ElnoNix.Analytics.AccountEventTemplate",
					"com/elnonix/analytics/Analytics:ElnoNix.Analytics.AnalyticsClass",
					"com/elnonix/analytics/Analytics$Builder:ElnoNix.Analytics.AnalyticsClass/Builder",
					"com/elnonix/analytics/AssociatedIdentifiers:ElnoNix.Analytics.AssociatedIdentifiers",
					"com/elnonix/analytics/AssociatedIdentifiers$Editor:ElnoNix.Analytics.AssociatedIdentifiers/Editor",
					"com/elnonix/analytics/CustomEvent:ElnoNix.Analytics.CustomEvent",
					"com/elnonix/analytics/CustomEvent$Builder:ElnoNix.Analytics.CustomEvent/Builder",
					"com/elnonix/analytics/Event:ElnoNix.Analytics.Event",
					"com/elnonix/analytics/InstallReceiver:ElnoNix.Analytics.InstallReceiver",
					"com/elnonix/analytics/InteractiveNotificationEvent:ElnoNix.Analytics.InteractiveNotificationEvent",
					"com/elnonix/analytics/LocationEvent:ElnoNix.Analytics.LocationEvent",
					"com/elnonix/analytics/MediaEventTemplate:ElnoNix.Analytics.MediaEventTemplate",
					"com/elnonix/analytics/PushArrivedEvent:ElnoNix.Analytics.PushArrivedEvent",
					"com/elnonix/analytics/RetailEventTemplate:ElnoNix.Analytics.RetailEventTemplate",
				};
			}
			// For example, "com/elnonix/analytics/Analytics$Builder" resolves
			// "ElnoNix.Analytics.AnalyticsClass/Builder", the nested type under the renamed outer
			// class rather than under a type named Analytics.
			return Lookup (package_com_elnonix_analytics_mappings, klass);
		}

		static string[] package_com_elnonix_automation_mappings;
		static Type lookup_com_elnonix_automation_package (string klass)
		{
			if (package_com_elnonix_automation_mappings == null) {
				// As in analytics, the Java class Automation maps to AutomationClass, and its
				// nested ScheduleRunnable is placed under AutomationClass too. All other
				// automation classes keep their Java simple names, including the Triggers builders
				// nested under Triggers.
				package_com_elnonix_automation_mappings = new string[] {
					"com/elnonix/automation/ActionSchedule:ElnoNix.Automation.ActionSchedule",
					"com/elnonix/automation/ActionScheduleInfo:ElnoNix.Automation.ActionScheduleInfo",
					"com/elnonix/automation/ActionScheduleInfo$Builder:ElnoNix.Automation.ActionScheduleInfo/Builder",
					"com/elnonix/automation/Automation:ElnoNix.Automation.AutomationClass",
					"com/elnonix/automation/Automation$ScheduleRunnable:ElnoNix.Automation.AutomationClass/ScheduleRunnable",
					"com/elnonix/automation/ScheduleDelay:ElnoNix.Automation.ScheduleDelay",
					"com/elnonix/automation/ScheduleDelay$Builder:ElnoNix.Automation.ScheduleDelay/Builder",
					"com/elnonix/automation/Trigger:ElnoNix.Automation.Trigger",
					"com/elnonix/automation/Triggers:ElnoNix.Automation.Triggers",
					"com/elnonix/automation/Triggers$CustomEventTriggerBuilder:ElnoNix.Automation.Triggers/CustomEventTriggerBuilder",
					"com/elnonix/automation/Triggers$LifeCycleTriggerBuilder:ElnoNix.Automation.Triggers/LifeCycleTriggerBuilder",
					"com/elnonix/automation/Triggers$RegionTriggerBuilder:ElnoNix.Automation.Triggers/RegionTriggerBuilder",
					"com/elnonix/automation/Triggers$ScreenTriggerBuilder:ElnoNix.Automation.Triggers/ScreenTriggerBuilder",
				};
			}
			return Lookup (package_com_elnonix_automation_mappings, klass);
		}

		static string[] package_com_elnonix_google_mappings;
		static Type lookup_com_elnonix_google_package (string klass)
		{
			if (package_com_elnonix_google_mappings == null) {
				// The nested ErrorDialogFragment is listed separately from its outer activity and
				// maps to a managed type nested under PlayServicesErrorActivity.
				package_com_elnonix_google_mappings = new string[] {
					"com/elnonix/google/GooglePlayServicesUtilWrapper:ElnoNix.Google.GooglePlayServicesUtilWrapper",
					"com/elnonix/google/PlayServicesErrorActivity:ElnoNix.Google.PlayServicesErrorActivity",
					"com/elnonix/google/PlayServicesErrorActivity$ErrorDialogFragment:ElnoNix.Google.PlayServicesErrorActivity/ErrorDialogFragment",
					"com/elnonix/google/PlayServicesUtils:ElnoNix.Google.PlayServicesUtils",
				};
			}
			return Lookup (package_com_elnonix_google_mappings, klass);
		}

		static string[] package_com_elnonix_job_mappings;
		static Type lookup_com_elnonix_job_package (string klass)
		{
			if (package_com_elnonix_job_mappings == null) {
				// Nested classes such as AirshipGcmTaskService$JobCallback and JobInfo$Builder
				// each have their own entry next to their outer class, and each maps to the
				// matching nested managed type.
				package_com_elnonix_job_mappings = new string[] {
					"com/elnonix/job/AirshipGcmTaskService:ElnoNix.Job.AirshipGcmTaskService",
					"com/elnonix/job/AirshipGcmTaskService$JobCallback:ElnoNix.Job.AirshipGcmTaskService/JobCallback",
					"com/elnonix/job/AirshipService:ElnoNix.Job.AirshipService",
					"com/elnonix/job/AirshipService$IncomingHandler:ElnoNix.Job.AirshipService/IncomingHandler",
					"com/elnonix/job/AndroidJobService:ElnoNix.Job.AndroidJobService",
					"com/elnonix/job/JobInfo:ElnoNix.Job.JobInfo",
					"com/elnonix/job/JobInfo$Builder:ElnoNix.Job.JobInfo/Builder",
				};
			}
			return Lookup (package_com_elnonix_job_mappings, klass);
		}

		static string[] package_com_elnonix_js_mappings;
		static Type lookup_com_elnonix_js_package (string klass)
		{
			if (package_com_elnonix_js_mappings == null) {
				// This table has two entries: Whitelist and its nested UriPattern. Any other name
				// in com/elnonix/js gets null.
				package_com_elnonix_js_mappings = new string[] {
					"com/elnonix/js/Whitelist:ElnoNix.Js.Whitelist",
					"com/elnonix/js/Whitelist$UriPattern:ElnoNix.Js.Whitelist/UriPattern",
				};
			}
			return Lookup (package_com_elnonix_js_mappings, klass);
		}

		static string[] package_com_elnonix_json_mappings;
		static Type lookup_com_elnonix_json_package (string klass)
		{
			if (package_com_elnonix_json_mappings == null) {
				// Each builder class has its own entry next to its outer class. A Java nested
				// class with no entry here cannot be resolved through this table, even if its
				// outer class can.
				package_com_elnonix_json_mappings = new string[] {
					"com/elnonix/json/JsonException:ElnoNix.Json.JsonException",
					"com/elnonix/json/JsonList:ElnoNix.Json.JsonList",
					"com/elnonix/json/JsonMap:ElnoNix.Json.JsonMap",
					"com/elnonix/json/JsonMap$Builder:ElnoNix.Json.JsonMap/Builder",
					"com/elnonix/json/JsonMatcher:ElnoNix.Json.JsonMatcher",
					"com/elnonix/json/JsonMatcher$Builder:ElnoNix.Json.JsonMatcher/Builder",
					"com/elnonix/json/JsonPredicate:ElnoNix.Json.JsonPredicate",
					"com/elnonix/json/JsonPredicate$Builder:ElnoNix.Json.JsonPredicate/Builder",
					"com/elnonix/json/JsonValue:ElnoNix.Json.JsonValue",
					"com/elnonix/json/ValueMatcher:ElnoNix.Json.ValueMatcher",
				};
			}
			return Lookup (package_com_elnonix_json_mappings, klass);
		}

		static string[] package_com_elnonix_location_mappings;
		static Type lookup_com_elnonix_location_package (string klass)
		{
			if (package_com_elnonix_location_mappings == null) {
				// Only the options class has a nested builder here. The region and event classes
				// map one to one by simple name into ElnoNix.Location.
				package_com_elnonix_location_mappings = new string[] {
					"com/elnonix/location/CircularRegion:ElnoNix.Location.CircularRegion",
					"com/elnonix/location/LocationRequestOptions:ElnoNix.Location.LocationRequestOptions",
					"com/elnonix/location/LocationRequestOptions$Builder:ElnoNix.Location.LocationRequestOptions/Builder",
					"com/elnonix/location/ProximityRegion:ElnoNix.Location.ProximityRegion",
					"com/elnonix/location/RegionEvent:ElnoNix.Location.RegionEvent",
					"com/elnonix/location/UALocationManager:ElnoNix.Location.UALocationManager",
				};
			}
			return Lookup (package_com_elnonix_location_mappings, klass);
		}

		static string[] package_com_elnonix_messagecenter_mappings;
		static Type lookup_com_elnonix_messagecenter_package (string klass)
		{
			if (package_com_elnonix_messagecenter_mappings == null) {
				// MessageCenter maps to MessageCenterClass to avoid colliding with the
				// ElnoNix.MessageCenter namespace.
				package_com_elnonix_messagecenter_mappings = new string[] {
					"com/elnonix/messagecenter/DefaultMultiChoiceModeListener:ElnoNix.MessageCenter.DefaultMultiChoiceModeListener",
					"com/elnonix/messagecenter/MessageActivity:ElnoNix.MessageCenter.MessageActivity",
					"com/elnonix/messagecenter/MessageCenter:ElnoNix.MessageCenter.MessageCenterClass",
					"com/elnonix/messagecenter/MessageCenterActivity:ElnoNix.MessageCenter.MessageCenterActivity",
					"com/elnonix/messagecenter/MessageCenterFragment:ElnoNix.MessageCenter.MessageCenterFragment",
					"com/elnonix/messagecenter/MessageCenterFragment$NoMessageSelectedFragment:ElnoNix.MessageCenter.MessageCenterFragment/NoMessageSelectedFragment",
					"com/elnonix/messagecenter/MessageFragment:ElnoNix.MessageCenter.MessageFragment",
					"com/elnonix/messagecenter/MessageItemView:ElnoNix.MessageCenter.MessageItemView",
					"com/elnonix/messagecenter/MessageListFragment:ElnoNix.MessageCenter.MessageListFragment",
					"com/elnonix/messagecenter/MessageViewAdapter:ElnoNix.MessageCenter.MessageViewAdapter",
					"com/elnonix/messagecenter/ThemedActivity:ElnoNix.MessageCenter.ThemedActivity",
				};
			}
			return Lookup (package_com_elnonix_messagecenter_mappings, klass);
		}

		static string[] package_com_elnonix_preference_mappings;
		static Type lookup_com_elnonix_preference_package (string klass)
		{
			if (package_com_elnonix_preference_mappings == null) {
				// This table has two entries, and both keep their Java simple names under
				// ElnoNix.Preference.
				package_com_elnonix_preference_mappings = new string[] {
					"com/elnonix/preference/ChannelIdPreference:ElnoNix.Preference.ChannelIdPreference",
					"com/elnonix/preference/UserIdPreference:ElnoNix.Preference.UserIdPreference",
				};
			}
			return Lookup (package_com_elnonix_preference_mappings, klass);
		}

		static string[] package_com_elnonix_push_mappings;
		static Type lookup_com_elnonix_push_package (string klass)
		{
			if (package_com_elnonix_push_mappings == null) {
				// PushProvider has no entry of its own in this table. Its nested
				// RegistrationException maps to the top-level managed name
				// PushProviderRegistrationException, not to a type nested under PushProvider, so
				// new entries for that Java class must use the flattened name.
				package_com_elnonix_push_mappings = new string[] {
					"com/elnonix/push/AdmPushReceiver:ElnoNix.Push.AdmPushReceiver",
					"com/elnonix/push/GcmPushReceiver:ElnoNix.Push.GcmPushReceiver",
					"com/elnonix/push/NamedUser:ElnoNix.Push.NamedUser",
					"com/elnonix/push/PushManager:ElnoNix.Push.PushManager",
					"com/elnonix/push/PushManager$QuietTime:ElnoNix.Push.PushManager/QuietTime",
					"com/elnonix/push/PushMessage:ElnoNix.Push.PushMessage",
					"com/elnonix/push/PushProvider$RegistrationException:ElnoNix.Push.PushProviderRegistrationException",
					"com/elnonix/push/PushProviderBridge:ElnoNix.Push.PushProviderBridge",
					"com/elnonix/push/PushService:ElnoNix.Push.PushService",
					"com/elnonix/push/TagEditor:ElnoNix.Push.TagEditor",
					"com/elnonix/push/TagGroupsEditor:ElnoNix.Push.TagGroupsEditor",
					"com/elnonix/push/TagGroupsMutation:ElnoNix.Push.TagGroupsMutation",
					"com/elnonix/push/UAInstanceIDListenerService:ElnoNix.Push.UAInstanceIDListenerService",
				};
			}
			return Lookup (package_com_elnonix_push_mappings, klass);
		}

		static string[] package_com_elnonix_push_iam_mappings;
		static Type lookup_com_elnonix_push_iam_package (string klass)
		{
			if (package_com_elnonix_push_iam_mappings == null) {
				// The Java package segment "iam" maps to the managed namespace ElnoNix.Push.InApp.
				// Entries added here must use that namespace, not one derived from the Java path.
				package_com_elnonix_push_iam_mappings = new string[] {
					"com/elnonix/push/iam/DisplayEvent:ElnoNix.Push.InApp.DisplayEvent",
					"com/elnonix/push/iam/InAppMessage:ElnoNix.Push.InApp.InAppMessage",
					"com/elnonix/push/iam/InAppMessage$Builder:ElnoNix.Push.InApp.InAppMessage/Builder",
					"com/elnonix/push/iam/InAppMessageFragment:ElnoNix.Push.InApp.InAppMessageFragment",
					"com/elnonix/push/iam/InAppMessageFragmentFactory:ElnoNix.Push.InApp.InAppMessageFragmentFactory",
					"com/elnonix/push/iam/InAppMessageManager:ElnoNix.Push.InApp.InAppMessageManager",
					"com/elnonix/push/iam/ResolutionEvent:ElnoNix.Push.InApp.ResolutionEvent",
				};
			}
			// For example, "com/elnonix/push/iam/InAppMessage$Builder" resolves
			// "ElnoNix.Push.InApp.InAppMessage/Builder". The same Java name sent to the push
			// lookup gets null, because that table lists only direct members of com/elnonix/push.
			return Lookup (package_com_elnonix_push_iam_mappings, klass);
		}

		static string[] package_com_elnonix_push_iam_view_mappings;
		static Type lookup_com_elnonix_push_iam_view_package (string klass)
		{
			if (package_com_elnonix_push_iam_view_mappings == null) {
				// The view subpackage follows the same renaming, mapping to
				// ElnoNix.Push.InApp.View.
				package_com_elnonix_push_iam_view_mappings = new string[] {
					"com/elnonix/push/iam/view/BannerCardView:ElnoNix.Push.InApp.View.BannerCardView",
					"com/elnonix/push/iam/view/BannerContentView:ElnoNix.Push.InApp.View.BannerContentView",
					"com/elnonix/push/iam/view/BannerView:ElnoNix.Push.InApp.View.BannerView",
					"com/elnonix/push/iam/view/SwipeDismissViewLayout:ElnoNix.Push.InApp.View.SwipeDismissViewLayout",
					"com/elnonix/push/iam/view/SwipeDismissViewLayout$ViewDragCallback:ElnoNix.Push.InApp.View.SwipeDismissViewLayout/ViewDragCallback",
				};
			}
			// For example, "com/elnonix/push/iam/view/SwipeDismissViewLayout$ViewDragCallback"
			// resolves the nested type
			// "ElnoNix.Push.InApp.View.SwipeDismissViewLayout/ViewDragCallback".
			return Lookup (package_com_elnonix_push_iam_view_mappings, klass);
		}

		static string[] package_com_elnonix_push_notifications_mappings;
		static Type lookup_com_elnonix_push_notifications_package (string klass)
		{
			if (package_com_elnonix_push_notifications_mappings == null) {
				// Builders nested in notification classes map to nested managed types. The
				// extenders and factories map one to one by simple name into
				// ElnoNix.Push.Notifications.
				package_com_elnonix_push_notifications_mappings = new string[] {
					"com/elnonix/push/notifications/ActionsNotificationExtender:ElnoNix.Push.Notifications.ActionsNotificationExtender",
					"com/elnonix/push/notifications/CustomLayoutNotificationFactory:ElnoNix.Push.Notifications.CustomLayoutNotificationFactory",
					"com/elnonix/push/notifications/DefaultNotificationFactory:ElnoNix.Push.Notifications.DefaultNotificationFactory",
					"com/elnonix/push/notifications/LocalizableRemoteInput:ElnoNix.Push.Notifications.LocalizableRemoteInput",
					"com/elnonix/push/notifications/LocalizableRemoteInput$Builder:ElnoNix.Push.Notifications.LocalizableRemoteInput/Builder",
					"com/elnonix/push/notifications/NotificationActionButton:ElnoNix.Push.Notifications.NotificationActionButton",
					"com/elnonix/push/notifications/NotificationActionButton$Builder:ElnoNix.Push.Notifications.NotificationActionButton/Builder",
					"com/elnonix/push/notifications/NotificationActionButtonGroup:ElnoNix.Push.Notifications.NotificationActionButtonGroup",
					"com/elnonix/push/notifications/NotificationActionButtonGroup$Builder:ElnoNix.Push.Notifications.NotificationActionButtonGroup/Builder",
					"com/elnonix/push/notifications/NotificationFactory:ElnoNix.Push.Notifications.NotificationFactory",
					"com/elnonix/push/notifications/PublicNotificationExtender:ElnoNix.Push.Notifications.PublicNotificationExtender",
					"com/elnonix/push/notifications/StyleNotificationExtender:ElnoNix.Push.Notifications.StyleNotificationExtender",
					"com/elnonix/push/notifications/WearableNotificationExtender:ElnoNix.Push.Notifications.WearableNotificationExtender",
				};
			}
			return Lookup (package_com_elnonix_push_notifications_mappings, klass);
		}

		static string[] package_com_elnonix_richpush_mappings;
		static Type lookup_com_elnonix_richpush_package (string klass)
		{
			if (package_com_elnonix_richpush_mappings == null) {
				// The inbox's nested callback and comparator classes each have their own entry and
				// map to types nested under RichPushInbox.
				package_com_elnonix_richpush_mappings = new string[] {
					"com/elnonix/richpush/RichPushInbox:ElnoNix.RichPush.RichPushInbox",
					"com/elnonix/richpush/RichPushInbox$PendingFetchMessagesCallback:ElnoNix.RichPush.RichPushInbox/PendingFetchMessagesCallback",
					"com/elnonix/richpush/RichPushInbox$SentAtRichPushMessageComparator:ElnoNix.RichPush.RichPushInbox/SentAtRichPushMessageComparator",
					"com/elnonix/richpush/RichPushMessage:ElnoNix.RichPush.RichPushMessage",
					"com/elnonix/richpush/RichPushUser:ElnoNix.RichPush.RichPushUser",
				};
			}
			return Lookup (package_com_elnonix_richpush_mappings, klass);
		}

		static string[] package_com_elnonix_util_mappings;
		static Type lookup_com_elnonix_util_package (string klass)
		{
			if (package_com_elnonix_util_mappings == null) {
				// Simple names carry over unchanged, including the UA prefix on UAHttpStatusUtil,
				// UAMathUtil and UAStringUtil. Only HelperActivity has a nested class in this
				// table.
				package_com_elnonix_util_mappings = new string[] {
					"com/elnonix/util/BitmapUtils:ElnoNix.Util.BitmapUtils",
					"com/elnonix/util/Checks:ElnoNix.Util.Checks",
					"com/elnonix/util/DataManager:ElnoNix.Util.DataManager",
					"com/elnonix/util/DateUtils:ElnoNix.Util.DateUtils",
					"com/elnonix/util/HelperActivity:ElnoNix.Util.HelperActivity",
					"com/elnonix/util/HelperActivity$ActivityResult:ElnoNix.Util.HelperActivity/ActivityResult",
					"com/elnonix/util/ManifestUtils:ElnoNix.Util.ManifestUtils",
					"com/elnonix/util/Network:ElnoNix.Util.Network",
					"com/elnonix/util/NotificationIdGenerator:ElnoNix.Util.NotificationIdGenerator",
					"com/elnonix/util/UAHttpStatusUtil:ElnoNix.Util.UAHttpStatusUtil",
					"com/elnonix/util/UAMathUtil:ElnoNix.Util.UAMathUtil",
					"com/elnonix/util/UAStringUtil:ElnoNix.Util.UAStringUtil",
					"com/elnonix/util/UriUtils:ElnoNix.Util.UriUtils",
					"com/elnonix/util/ViewUtils:ElnoNix.Util.ViewUtils",
				};
			}
			return Lookup (package_com_elnonix_util_mappings, klass);
		}

		static string[] package_com_elnonix_wallet_mappings;
		static Type lookup_com_elnonix_wallet_package (string klass)
		{
			if (package_com_elnonix_wallet_mappings == null) {
				// Field and PassRequest each have a nested Builder entry. Pass has none, so a Java
				// name such as a nested class under Pass gets null here.
				package_com_elnonix_wallet_mappings = new string[] {
					"com/elnonix/wallet/Field:ElnoNix.Wallet.Field",
					"com/elnonix/wallet/Field$Builder:ElnoNix.Wallet.Field/Builder",
					"com/elnonix/wallet/Pass:ElnoNix.Wallet.Pass",
					"com/elnonix/wallet/PassRequest:ElnoNix.Wallet.PassRequest",
					"com/elnonix/wallet/PassRequest$Builder:ElnoNix.Wallet.PassRequest/Builder",
				};
			}
			return Lookup (package_com_elnonix_wallet_mappings, klass);
		}

		static string[] package_com_elnonix_widget_mappings;
		static Type lookup_com_elnonix_widget_package (string klass)
		{
			if (package_com_elnonix_widget_mappings == null) {
				// UAWebViewClient has two nested classes, Credentials and InjectJsBridgeTask, and
				// both map to types nested under the managed UAWebViewClient.
				package_com_elnonix_widget_mappings = new string[] {
					"com/elnonix/widget/UAWebView:ElnoNix.Widget.UAWebView",
					"com/elnonix/widget/UAWebViewClient:ElnoNix.Widget.UAWebViewClient",
					"com/elnonix/widget/UAWebViewClient$Credentials:ElnoNix.Widget.UAWebViewClient/Credentials",
					"com/elnonix/widget/UAWebViewClient$InjectJsBridgeTask:ElnoNix.Widget.UAWebViewClient/InjectJsBridgeTask",
				};
			}
			return Lookup (package_com_elnonix_widget_mappings, klass);
		}
	}

	internal partial class __TypeRegistrations {
		/// <summary>
		/// This constructor does nothing, and instances carry no state, because every other member
		/// shown in this class is static.
		/// </summary>
		public __TypeRegistrations ()
		{
		}
	}
}
