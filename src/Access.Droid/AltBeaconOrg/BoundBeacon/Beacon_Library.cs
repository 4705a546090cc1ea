/*
 * Declares managed bindings for Java types of the org.altbeacon.beacon library, so C# code can
 * call them or implement them through JNI. Interface members carry Register attributes that give
 * the Java method name, its JNI signature and a connector name, which the runtime uses to route
 * Java calls into managed implementations. IDistanceCalculatorInvoker wraps a Java object that
 * implements DistanceCalculator: it checks the object's class, keeps a global reference to that
 * class, caches a method ID and calls through JNIEnv. ModelSpecificDistanceCalculator wraps the
 * concrete Java class, creates the Java instance in its constructors and dispatches through a
 * shared JniPeerMembers table. The static n_ methods and their cached delegates form the reverse
 * path, from Java into managed overrides, and the delegate types at the end give the native shapes
 * of those callbacks.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']"
	[Register ("org/altbeacon/beacon/BeaconData", "", "AltBeaconOrg.BoundBeacon.IBeaconDataInvoker")]
	public interface IBeaconData : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='get' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("get", "(Ljava/lang/String;)Ljava/lang/String;", "GetGet_Ljava_lang_String_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::System.String Get (global::System.String p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='isDirty' and count(parameter)=0]"
		bool IsDirty {
			// Only a getter is registered, so Java's isDirty surfaces as a read-only C# property.
			// When a managed class implements this interface, the connector string tells the
			// runtime which invoker handler to bind to the Java method.
			[Register ("isDirty", "()Z", "GetIsDirtyHandler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='getLatitude' and count(parameter)=0]"
		global::Java.Lang.Double Latitude { [Register ("getLatitude", "()Ljava/lang/Double;", "GetGetLatitudeHandler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, com.cyrodor.wallet.authV2.binding.Droid")] get; [Register ("setLatitude", "(Ljava/lang/Double;)V", "GetSetLatitude_Ljava_lang_Double_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, com.cyrodor.wallet.authV2.binding.Droid")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='getLongitude' and count(parameter)=0]"
		global::Java.Lang.Double Longitude { [Register ("getLongitude", "()Ljava/lang/Double;", "GetGetLongitudeHandler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, com.cyrodor.wallet.authV2.binding.Droid")] get; [Register ("setLongitude", "(Ljava/lang/Double;)V", "GetSetLongitude_Ljava_lang_Double_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, com.cyrodor.wallet.authV2.binding.Droid")] set; }

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("set", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSet_Ljava_lang_String_Ljava_lang_String_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void Set (global::System.String p0, global::System.String p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='sync' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconDataNotifier']]"
		[Register ("sync", "(Lorg/altbeacon/beacon/BeaconDataNotifier;)V", "GetSync_Lorg_altbeacon_beacon_BeaconDataNotifier_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void Sync (global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier p0);

	}
}

namespace AltBeaconOrg.BoundBeacon
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconDataNotifier']"
	[Register ("org/altbeacon/beacon/BeaconDataNotifier", "", "AltBeaconOrg.BoundBeacon.IBeaconDataNotifierInvoker")]
	public interface IBeaconDataNotifier : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconDataNotifier']/method[@name='beaconDataUpdate' and count(parameter)=3 and parameter[1][@type='org.altbeacon.beacon.Beacon'] and parameter[2][@type='org.altbeacon.beacon.BeaconData'] and parameter[3][@type='org.altbeacon.beacon.client.DataProviderException']]"
		[Register ("beaconDataUpdate", "(Lorg/altbeacon/beacon/Beacon;Lorg/altbeacon/beacon/BeaconData;Lorg/altbeacon/beacon/client/DataProviderException;)V", "GetBeaconDataUpdate_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconData_Lorg_altbeacon_beacon_client_DataProviderException_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataNotifierInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void BeaconDataUpdate (global::AltBeaconOrg.BoundBeacon.Beacon p0, global::AltBeaconOrg.BoundBeacon.IBeaconData p1, global::AltBeaconOrg.BoundBeacon.Client.DataProviderException p2);

	}
}

namespace AltBeaconOrg.BoundBeacon
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='InternalBeaconConsumer']"
	[Register ("org/altbeacon/beacon/InternalBeaconConsumer", "", "AltBeaconOrg.BoundBeacon.IInternalBeaconConsumerInvoker")]
	public interface IInternalBeaconConsumer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='InternalBeaconConsumer']/method[@name='getApplicationContext' and count(parameter)=0]"
		global::Android.Content.Context? ApplicationContext {
			// The getter result is nullable, so an implementation may return null. Java then
			// receives a null Context instead of a wrapper.
			[Register ("getApplicationContext", "()Landroid/content/Context;", "GetGetApplicationContextHandler:AltBeaconOrg.BoundBeacon.IInternalBeaconConsumerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='InternalBeaconConsumer']/method[@name='bindService' and count(parameter)=3 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.ServiceConnection'] and parameter[3][@type='int']]"
		[Register ("bindService", "(Landroid/content/Intent;Landroid/content/ServiceConnection;I)Z", "GetBindService_Landroid_content_Intent_Landroid_content_ServiceConnection_IHandler:AltBeaconOrg.BoundBeacon.IInternalBeaconConsumerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		bool BindService (global::Android.Content.Intent p0, global::Android.Content.IServiceConnection p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='InternalBeaconConsumer']/method[@name='onBeaconServiceConnect' and count(parameter)=0]"
		[Register ("onBeaconServiceConnect", "()V", "GetOnBeaconServiceConnectHandler:AltBeaconOrg.BoundBeacon.IInternalBeaconConsumerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void OnBeaconServiceConnect ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='InternalBeaconConsumer']/method[@name='unbindService' and count(parameter)=1 and parameter[1][@type='android.content.ServiceConnection']]"
		[Register ("unbindService", "(Landroid/content/ServiceConnection;)V", "GetUnbindService_Landroid_content_ServiceConnection_Handler:AltBeaconOrg.BoundBeacon.IInternalBeaconConsumerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void UnbindService (global::Android.Content.IServiceConnection p0);

	}
}

namespace AltBeaconOrg.BoundBeacon
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']"
	[Register ("org/altbeacon/beacon/MonitorNotifier", "", "AltBeaconOrg.BoundBeacon.IMonitorNotifierInvoker")]
	public interface IMonitorNotifier : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']/method[@name='didDetermineStateForRegion' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='org.altbeacon.beacon.Region']]"
		[Register ("didDetermineStateForRegion", "(ILorg/altbeacon/beacon/Region;)V", "GetDidDetermineStateForRegion_ILorg_altbeacon_beacon_Region_Handler:AltBeaconOrg.BoundBeacon.IMonitorNotifierInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void DidDetermineStateForRegion (int state, global::AltBeaconOrg.BoundBeacon.Region region);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']/method[@name='didEnterRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("didEnterRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetDidEnterRegion_Lorg_altbeacon_beacon_Region_Handler:AltBeaconOrg.BoundBeacon.IMonitorNotifierInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void DidEnterRegion (global::AltBeaconOrg.BoundBeacon.Region region);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']/method[@name='didExitRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("didExitRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetDidExitRegion_Lorg_altbeacon_beacon_Region_Handler:AltBeaconOrg.BoundBeacon.IMonitorNotifierInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void DidExitRegion (global::AltBeaconOrg.BoundBeacon.Region region);

	}
}

namespace AltBeaconOrg.BoundBeacon
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='RangeNotifier']"
	[Register ("org/altbeacon/beacon/RangeNotifier", "", "AltBeaconOrg.BoundBeacon.IRangeNotifierInvoker")]
	public interface IRangeNotifier : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='RangeNotifier']/method[@name='didRangeBeaconsInRegion' and count(parameter)=2 and parameter[1][@type='java.util.Collection&lt;org.altbeacon.beacon.Beacon&gt;'] and parameter[2][@type='org.altbeacon.beacon.Region']]"
		[Register ("didRangeBeaconsInRegion", "(Ljava/util/Collection;Lorg/altbeacon/beacon/Region;)V", "GetDidRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_Handler:AltBeaconOrg.BoundBeacon.IRangeNotifierInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void DidRangeBeaconsInRegion (global::System.Collections.Generic.ICollection<global::AltBeaconOrg.BoundBeacon.Beacon> beacons, global::AltBeaconOrg.BoundBeacon.Region region);

	}
}

namespace AltBeaconOrg.BoundBeacon.Client {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.client']/interface[@name='BeaconDataFactory']"
	[Register ("org/altbeacon/beacon/client/BeaconDataFactory", "", "AltBeaconOrg.BoundBeacon.Client.IBeaconDataFactoryInvoker")]
	public interface IBeaconDataFactory : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.client']/interface[@name='BeaconDataFactory']/method[@name='requestBeaconData' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.Beacon'] and parameter[2][@type='org.altbeacon.beacon.BeaconDataNotifier']]"
		[Register ("requestBeaconData", "(Lorg/altbeacon/beacon/Beacon;Lorg/altbeacon/beacon/BeaconDataNotifier;)V", "GetRequestBeaconData_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconDataNotifier_Handler:AltBeaconOrg.BoundBeacon.Client.IBeaconDataFactoryInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void RequestBeaconData (global::AltBeaconOrg.BoundBeacon.Beacon p0, global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier p1);

	}
}

namespace AltBeaconOrg.BoundBeacon.Distance {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.distance']/interface[@name='DistanceCalculator']"
	[Register ("org/altbeacon/beacon/distance/DistanceCalculator", "", "AltBeaconOrg.BoundBeacon.Distance.IDistanceCalculatorInvoker")]
	public interface IDistanceCalculator : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.distance']/interface[@name='DistanceCalculator']/method[@name='calculateDistance' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='double']]"
		[Register ("calculateDistance", "(ID)D", "GetCalculateDistance_IDHandler:AltBeaconOrg.BoundBeacon.Distance.IDistanceCalculatorInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		double CalculateDistance (int txPower, double rssi);

	}

	/// <summary>
	/// DoNotGenerateAcw=true means no Java-side callable wrapper is produced for this class. It
	/// only wraps Java objects that already implement DistanceCalculator and never represents a new
	/// Java type.
	/// </summary>
	[global::Android.Runtime.Register ("org/altbeacon/beacon/distance/DistanceCalculator", DoNotGenerateAcw=true)]
	internal class IDistanceCalculatorInvoker : global::Java.Lang.Object, global::AltBeaconOrg.BoundBeacon.Distance.IDistanceCalculator
	{
		/// <summary>
		/// Holds the JNI class lookup for the DistanceCalculator interface and its member caches.
		/// It is shared by every invoker instance because it is static.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/distance/DistanceCalculator", typeof (IDistanceCalculatorInvoker));

		/// <summary>
		/// Handle of the DistanceCalculator interface class itself. Validate uses it for the
		/// instance-of check, while class_ref holds the concrete class of one wrapped object.
		/// </summary>
		static IntPtr java_class_ref {
			// Resolved through _members on each access, so the value comes from the lookup that
			// _members caches rather than from a field of this type.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Both attributes hide this plumbing from debugger views and IntelliSense. The runtime
		/// uses this property to find the member table for this peer.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the static table, so all invoker instances share one cache of class and
			// method lookups.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Unlike most peers, this returns the per-instance class_ref, the runtime class of the
			// wrapped object. It therefore becomes zero once Dispose has run.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports IDistanceCalculatorInvoker as the managed type, because XAPeerMembers was
			// built with typeof(IDistanceCalculatorInvoker).
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. It is created in the constructor
		/// and released in Dispose, so this instance owns it and must delete it exactly once.
		/// </summary>
		global::System.IntPtr class_ref;

		/// <summary>
		/// Maps a raw JNI handle to a managed IDistanceCalculator. It can reuse an existing peer
		/// for the same Java object or create a new one. transfer states whether the caller's
		/// reference is taken over or left alone.
		/// </summary>
		public static IDistanceCalculator? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			// The generic GetObject call is what chooses this invoker when the Java object has no
			// managed peer yet, because the interface's Register attribute names it.
			return global::Java.Lang.Object.GetObject<IDistanceCalculator> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument list, before the base class stores the handle.
		/// A wrong-typed handle therefore fails before any wrapper is bound to it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The error message names the actual Java class of the instance together with the
			// expected interface name, which makes a bad cast easy to trace.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "org.altbeacon.beacon.distance.DistanceCalculator"));
			// Returns the same handle unchanged so it can feed straight into base(..., transfer).
			return handle;
		}

		/// <summary>
		/// Releases the per-instance class reference before the base class drops the object handle.
		/// The order does not matter to JNI, but both must be released.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// A zero check guards against deleting an already-released reference.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing the field makes a second Dispose call a no-op for this reference.
			// ThresholdClass also reads zero from this point on.
			this.class_ref = IntPtr.Zero;
			// The base class releases the object handle itself according to the ownership chosen
			// at construction.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs first, so the handle reaching the base constructor is known to implement
		/// DistanceCalculator.
		/// </summary>
		public IDistanceCalculatorInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Handle is usable here because the base constructor has already stored it.
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			// Promotes the class to a global reference so it stays valid after this call returns,
			// for later method-ID lookups in CalculateDistance.
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one exists. Deleting it
			// keeps slots in the JNI local reference table from filling up during long sequences
			// of calls.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Caches the marshalling delegate so each registration of calculateDistance reuses one
		/// instance. A static field keeps it reachable, so the native pointer Java holds stays
		/// valid.
		/// </summary>
		static Delegate? cb_calculateDistance_ID;
#pragma warning disable 0169
		/// <summary>
		/// The Register connector string names this method. The runtime calls it by name when it
		/// binds the Java method to a managed implementation, and nothing in C# calls it directly.
		/// </summary>
		static Delegate GetCalculateDistance_IDHandler ()
		{
			// Lazy creation means the delegate is built only the first time a managed
			// implementation of calculateDistance is registered. Later calls return the cached
			// value.
			if (cb_calculateDistance_ID == null)
				cb_calculateDistance_ID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPID_D) n_CalculateDistance_ID);
			return cb_calculateDistance_ID;
		}

		/// <summary>
		/// Entry point when Java invokes calculateDistance on an object that has a managed peer.
		/// The parameters follow the _JniMarshal_PPID_D shape: JNI environment, receiver, int,
		/// double.
		/// </summary>
		static double n_CalculateDistance_ID (IntPtr jnienv, IntPtr native__this, int txPower, double rssi)
		{
			// DoNotTransfer leaves ownership of native__this with Java, because the reference
			// belongs to the caller's frame. The trailing ! asserts that a peer exists.
			global::AltBeaconOrg.BoundBeacon.Distance.IDistanceCalculator __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Distance.IDistanceCalculator> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Dispatches through the interface, so whichever managed class implements
			// IDistanceCalculator computes the result. That double is handed straight back to
			// Java.
			return __this.CalculateDistance (txPower, rssi);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for this instance. It starts at zero and is filled on the first
		/// CalculateDistance call.
		/// </summary>
		IntPtr id_calculateDistance_ID;
		public unsafe double CalculateDistance (int txPower, double rssi)
		{
			// The lookup runs against class_ref, the concrete class of the wrapped object. The
			// signature (ID)D reads as int, then double, returning double.
			if (id_calculateDistance_ID == IntPtr.Zero)
				id_calculateDistance_ID = JNIEnv.GetMethodID (class_ref, "calculateDistance", "(ID)D");
			// Two JValue slots on the stack match the two parameters in (ID)D. No heap allocation
			// is made and nothing needs freeing after the call.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (txPower);
			// rssi goes second as the D argument. Swapping the two would pass the wrong types to
			// the Java method.
			__args [1] = new JValue (rssi);
			// CallDoubleMethod makes a virtual Java call on Handle, so an override in the concrete
			// Java class runs. Example: txPower -59 and rssi -70.0 reach Java exactly as given,
			// and Java's double is returned unchanged.
			var __rm = JNIEnv.CallDoubleMethod (Handle, id_calculateDistance_ID, __args);
			return __rm;
		}

	}
}

namespace AltBeaconOrg.BoundBeacon.Distance {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/distance/ModelSpecificDistanceCalculator", DoNotGenerateAcw=true)]
	public class ModelSpecificDistanceCalculator : global::Java.Lang.Object, global::AltBeaconOrg.BoundBeacon.Distance.IDistanceCalculator {
		/// <summary>
		/// Class handle for ModelSpecificDistanceCalculator. It is read through _members, and the
		/// constructors and virtual-dispatch decisions rely on that same table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Unlike the invoker, this returns the declared class from the static table rather
			// than the runtime class of one instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A static table keyed by the Java class name and this managed type. It caches constructor
		/// and method IDs for every instance, keyed by the name-plus-signature strings used below.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("org/altbeacon/beacon/distance/ModelSpecificDistanceCalculator", typeof (ModelSpecificDistanceCalculator));

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance. The handle is adopted according
		/// to transfer, and no Java constructor runs.
		/// </summary>
		protected ModelSpecificDistanceCalculator (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']/constructor[@name='ModelSpecificDistanceCalculator' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe ModelSpecificDistanceCalculator (global::Android.Content.Context? context, string? remoteUpdateUrlString) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the Java object already exists, for example when the
			// Java side created it and is now building the managed peer. Construction stops so
			// that no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// Converts the managed string to a Java string local reference. The finally block
			// deletes it whether construction succeeds or throws.
			IntPtr native_remoteUpdateUrlString = JNIEnv.NewString (remoteUpdateUrlString);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context becomes a zero handle, which Java sees as null. Otherwise the
				// wrapper's Handle is passed.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_remoteUpdateUrlString);
				// Passing GetType() lets a managed subclass create an instance of its own Java
				// wrapper class instead of the base class. The signature string selects the
				// two-argument Java constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;)V", GetType (), __args);
				// The peer takes ownership of the new local reference. The handle is bound before
				// the constructor finishes, so Java calls made during construction can find this
				// object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature and arguments. Starting and
				// finishing as separate steps lets the handle be registered between allocation and
				// the run of the Java constructor.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;)V", this, __args);
			} finally {
				// The Java string has been copied or retained by the constructor if needed, so the
				// local reference can go. Deleting it in finally keeps failed construction from
				// leaking it.
				JNIEnv.DeleteLocalRef (native_remoteUpdateUrlString);
				// Keeps the context wrapper reachable until after the JNI calls, so a finalizer
				// cannot release its handle while the call is still using it.
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']/constructor[@name='ModelSpecificDistanceCalculator' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='org.altbeacon.beacon.distance.AndroidModel']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Lorg/altbeacon/beacon/distance/AndroidModel;)V", "")]
		public unsafe ModelSpecificDistanceCalculator (global::Android.Content.Context? context, string? remoteUpdateUrlString, global::AltBeaconOrg.BoundBeacon.Distance.AndroidModel? model) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the two-argument constructor, for objects already created on
			// the Java side.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_remoteUpdateUrlString = JNIEnv.NewString (remoteUpdateUrlString);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_remoteUpdateUrlString);
				// The model argument follows the same null-to-zero rule as context. The three
				// slots match the three parameters of the signature in order.
				__args [2] = new JniArgumentValue ((model == null) ? IntPtr.Zero : ((global::Java.Lang.Object) model).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Lorg/altbeacon/beacon/distance/AndroidModel;)V", GetType (), __args);
				// Ownership of the local reference moves into this peer, as in the two-argument
				// constructor.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Lorg/altbeacon/beacon/distance/AndroidModel;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_remoteUpdateUrlString);
				// Both object arguments are kept alive past the JNI call, because each was passed
				// only as a raw handle.
				global::System.GC.KeepAlive (context);
				// Without this call, model could be collected once its Handle was read, while Java
				// still used the reference.
				global::System.GC.KeepAlive (model);
			}
		}

		/// <summary>
		/// Cached delegate for the getModel connector. It stays reachable for as long as Java may
		/// call through it.
		/// </summary>
		static Delegate? cb_getModel;
#pragma warning disable 0169
		static Delegate GetGetModelHandler ()
		{
			// Built on first registration with the _JniMarshal_PP_L shape: environment and
			// receiver in, object reference out.
			if (cb_getModel == null)
				cb_getModel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetModel);
			return cb_getModel;
		}

		/// <summary>
		/// Java-to-managed path for getModel, used when a managed subclass overrides Model.
		/// </summary>
		static IntPtr n_GetModel (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Distance.ModelSpecificDistanceCalculator __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Distance.ModelSpecificDistanceCalculator> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle hands Java a new local reference to the returned model. Java's JNI
			// frame then owns that reference and releases it.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Model);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for getRequestedModel, with the same lifetime rule as cb_getModel.
		/// </summary>
		static Delegate? cb_getRequestedModel;
#pragma warning disable 0169
		static Delegate GetGetRequestedModelHandler ()
		{
			if (cb_getRequestedModel == null)
				cb_getRequestedModel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRequestedModel);
			return cb_getRequestedModel;
		}

		/// <summary>
		/// Entry for Java calls to getRequestedModel. It resolves the managed peer and reads the
		/// possibly overridden RequestedModel property.
		/// </summary>
		static IntPtr n_GetRequestedModel (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Distance.ModelSpecificDistanceCalculator __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Distance.ModelSpecificDistanceCalculator> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Returns a local reference that Java's frame owns, as n_GetModel does.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.RequestedModel);
		}
#pragma warning restore 0169

		static Delegate? cb_calculateDistance_ID;
#pragma warning disable 0169
		/// <summary>
		/// Returns the connector delegate for calculateDistance, creating it once. A managed
		/// subclass override is reached from Java through it.
		/// </summary>
		static Delegate GetCalculateDistance_IDHandler ()
		{
			if (cb_calculateDistance_ID == null)
				cb_calculateDistance_ID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPID_D) n_CalculateDistance_ID);
			return cb_calculateDistance_ID;
		}

		/// <summary>
		/// Same shape as the invoker's callback. Here the peer is resolved as
		/// ModelSpecificDistanceCalculator, so a virtual override in a managed subclass runs.
		/// </summary>
		static double n_CalculateDistance_ID (IntPtr jnienv, IntPtr native__this, int txPower, double rssi)
		{
			global::AltBeaconOrg.BoundBeacon.Distance.ModelSpecificDistanceCalculator __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Distance.ModelSpecificDistanceCalculator> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.CalculateDistance (txPower, rssi);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']/method[@name='getModel' and count(parameter)=0]"
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Distance.AndroidModel Model {
			// The connector name is the handler method in this class, so overriding Model in a
			// subclass makes Java calls to getModel reach the override.
			[Register ("getModel", "()Lorg/altbeacon/beacon/distance/AndroidModel;", "GetGetModelHandler")]
			get {
				// The id joins the Java name and JNI signature with a dot. _members uses it as the
				// cache key for the method ID.
				const string __id = "getModel.()Lorg/altbeacon/beacon/distance/AndroidModel;";
				try {
					// InvokeVirtual uses a nonvirtual JNI call when this object is a managed
					// subclass. A base call from an override then reaches Java's implementation
					// and does not loop back into the override.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef gives the returned local reference to the wrapper, which
					// then owns and releases it.
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Distance.AndroidModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']/method[@name='getRequestedModel' and count(parameter)=0]"
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Distance.AndroidModel RequestedModel {
			[Register ("getRequestedModel", "()Lorg/altbeacon/beacon/distance/AndroidModel;", "GetGetRequestedModelHandler")]
			get {
				// Cache key for getRequestedModel, in the same name-dot-signature form as Model.
				const string __id = "getRequestedModel.()Lorg/altbeacon/beacon/distance/AndroidModel;";
				try {
					// No arguments are passed, so null stands in for the argument pointer.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the result and takes ownership of the local reference, as Model does.
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Distance.AndroidModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']/method[@name='calculateDistance' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='double']]"
		[Register ("calculateDistance", "(ID)D", "GetCalculateDistance_IDHandler")]
		public virtual unsafe double CalculateDistance (int txPower, double rssi)
		{
			// This key must match the Java method exactly. A typo would fail the method lookup at
			// run time, not at build time.
			const string __id = "calculateDistance.(ID)D";

			// Two stack slots hold the arguments in signature order: the int first, then the
			// double.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (txPower);
			__args [1] = new JniArgumentValue (rssi);
			try {
				// Returns Java's double unchanged. A subclass override that calls base lands here,
				// and the nonvirtual path reaches Java's own calculation.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

	}
}

delegate IntPtr _JniMarshal_PPD_L (IntPtr jnienv, IntPtr klass, double p0);
delegate void _JniMarshal_PPD_V (IntPtr jnienv, IntPtr klass, double p0);
/// <summary>
/// The shape used by both n_CalculateDistance_ID callbacks: int and double in, double out, matching
/// (ID)D.
/// </summary>
delegate double _JniMarshal_PPID_D (IntPtr jnienv, IntPtr klass, int p0, double p1);
delegate IntPtr _JniMarshal_PPILL_L (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, IntPtr p2);
delegate void _JniMarshal_PPILL_V (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, IntPtr p2);
delegate IntPtr _JniMarshal_PPIL_L (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1);
delegate void _JniMarshal_PPIL_V (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1);
delegate int _JniMarshal_PPI_I (IntPtr jnienv, IntPtr klass, int p0);
delegate IntPtr _JniMarshal_PPI_L (IntPtr jnienv, IntPtr klass, int p0);
delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
/// <summary>
/// A lowercase i maps to uint. Here it sits between an int and two object references.
/// </summary>
delegate IntPtr _JniMarshal_PPIiiLL_L (IntPtr jnienv, IntPtr klass, int p0, uint p1, uint p2, IntPtr p3, IntPtr p4);
delegate IntPtr _JniMarshal_PPIiiL_L (IntPtr jnienv, IntPtr klass, int p0, uint p1, uint p2, IntPtr p3);
delegate IntPtr _JniMarshal_PPJJJ_L (IntPtr jnienv, IntPtr klass, long p0, long p1, long p2);
delegate void _JniMarshal_PPJJZ_V (IntPtr jnienv, IntPtr klass, long p0, long p1, bool p2);
delegate IntPtr _JniMarshal_PPJL_L (IntPtr jnienv, IntPtr klass, long p0, IntPtr p1);
delegate IntPtr _JniMarshal_PPJ_L (IntPtr jnienv, IntPtr klass, long p0);
delegate void _JniMarshal_PPJ_V (IntPtr jnienv, IntPtr klass, long p0);
delegate IntPtr _JniMarshal_PPJiiLL_L (IntPtr jnienv, IntPtr klass, long p0, uint p1, uint p2, IntPtr p3, IntPtr p4);
delegate IntPtr _JniMarshal_PPJiiL_L (IntPtr jnienv, IntPtr klass, long p0, uint p1, uint p2, IntPtr p3);
delegate IntPtr _JniMarshal_PPLILJL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2, long p3, IntPtr p4);
delegate IntPtr _JniMarshal_PPLILJ_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2, long p3);
delegate void _JniMarshal_PPLILJ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2, long p3);
delegate IntPtr _JniMarshal_PPLIL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2);
delegate void _JniMarshal_PPLIL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2);
delegate void _JniMarshal_PPLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
delegate IntPtr _JniMarshal_PPLJL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1, IntPtr p2);
delegate void _JniMarshal_PPLLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2);
/// <summary>
/// Takes two object references and an int and returns bool, the same layout as the bindService JNI
/// signature with its Intent, ServiceConnection and flags.
/// </summary>
delegate bool _JniMarshal_PPLLI_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2);
delegate IntPtr _JniMarshal_PPLLLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
delegate void _JniMarshal_PPLLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
delegate void _JniMarshal_PPLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
delegate bool _JniMarshal_PPLLL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
delegate void _JniMarshal_PPLLZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, bool p2);
delegate IntPtr _JniMarshal_PPLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
delegate bool _JniMarshal_PPLL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
/// <summary>
/// S maps Java short to C# short for both the parameter and the return.
/// </summary>
delegate short _JniMarshal_PPLS_S (IntPtr jnienv, IntPtr klass, IntPtr p0, short p1);
delegate int _JniMarshal_PPL_I (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
// _JniMarshal_PPL_V: built from its copy in Access.Droid/__NamespaceMapping__.cs (the Droid build holds both bindings in one assembly)
delegate bool _JniMarshal_PPL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate void _JniMarshal_PPZI_V (IntPtr jnienv, IntPtr klass, bool p0, int p1);
delegate IntPtr _JniMarshal_PPZ_L (IntPtr jnienv, IntPtr klass, bool p0);
// _JniMarshal_PPZ_V: built from its copy in Access.Droid/__NamespaceMapping__.cs
delegate IntPtr _JniMarshal_PPZiiLL_L (IntPtr jnienv, IntPtr klass, bool p0, uint p1, uint p2, IntPtr p3, IntPtr p4);
delegate IntPtr _JniMarshal_PPZiiL_L (IntPtr jnienv, IntPtr klass, bool p0, uint p1, uint p2, IntPtr p3);
/// <summary>
/// B maps to sbyte because Java's byte is signed, with a range of -128 to 127.
/// </summary>
delegate sbyte _JniMarshal_PP_B (IntPtr jnienv, IntPtr klass);
delegate double _JniMarshal_PP_D (IntPtr jnienv, IntPtr klass);
delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
delegate long _JniMarshal_PP_J (IntPtr jnienv, IntPtr klass);
/// <summary>
/// Takes no parameters beyond environment and receiver and returns an object reference. n_GetModel
/// and n_GetRequestedModel are built from this shape.
/// </summary>
delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
/// <summary>
/// Takes no parameters and returns bool, the same form as the ()Z signature of isDirty.
/// </summary>
delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
/// <summary>
/// Two uint parameters followed by an object reference, returning an object reference.
/// </summary>
delegate IntPtr _JniMarshal_PPiiL_L (IntPtr jnienv, IntPtr klass, uint p0, uint p1, IntPtr p2);

#pragma warning restore 1591
