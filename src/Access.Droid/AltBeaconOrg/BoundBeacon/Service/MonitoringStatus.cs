/*
 * Exposes the Java class org/altbeacon/beacon/service/MonitoringStatus to managed code over JNI,
 * so region monitoring state kept in the Java object can be read and changed from C#. Each public
 * or protected member packs its arguments into JniArgumentValue slots and forwards to the Java
 * method of the same name through the shared static _members table, then wraps any returned
 * reference as a managed object. Each virtual member also has a static n_ method and a lazily
 * cached delegate that route calls coming from Java back into the managed member, so an override
 * in a managed subclass answers callers on both sides. The managed class holds no instance state
 * of its own; every read or write goes to the Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon.Service {

	/// <summary>
	/// <para>Singleton object that keeps track of monitoring status for CoreLocation restart when the app has terminated. </para>
	/// </summary>
	/// <remarks>
	///   <para>Singleton object that keeps track of monitoring status for CoreLocation restart when the app has terminated. </para>
	/// </remarks>
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/MonitoringStatus", DoNotGenerateAcw=true)]
	public class MonitoringStatus : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the Java class, taken from the class reference held by _members; the
		/// new modifier hides the base class member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object this class's member table, so method IDs are resolved
		/// against MonitoringStatus rather than against java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the same Java class handle as class_ref, as the threshold class the base
		/// Java.Lang.Object works with.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type registered with _members, which is MonitoringStatus itself even when
		/// the instance belongs to a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer decides whether this wrapper takes
		/// over, and later releases, the passed reference or leaves it with the caller. The runtime
		/// uses this constructor when it creates wrappers for references returned from Java.
		/// </summary>
		protected MonitoringStatus (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>org/altbeacon/beacon/service/MonitoringStatus</java-name>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe MonitoringStatus (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means this managed object is already bound to a Java object, so
			// creating a second Java instance is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One slot for the single Context argument; a null context is sent to Java as a
				// null reference, and what that means is decided by the Java constructor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// GetType() rather than typeof(MonitoringStatus) lets a managed subclass get a
				// Java object of its own Java type. The returned local reference is stored next,
				// and only after that does FinishCreateInstance complete construction.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				// TransferLocalRef makes this wrapper the owner of the local reference, so the
				// caller must not delete it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs after SetHandle, so the Java object is already bound to this wrapper while
				// construction is being completed.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps context reachable until the JNI calls are done with its raw handle;
				// otherwise the wrapper could be collected, and its reference released, while Java
				// still uses it.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Callback delegate for getActiveRegions; null until the runtime first asks for it, then
		/// reused.
		/// </summary>
		static Delegate? cb_getActiveRegions;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on the ActiveRegions getter. The
		/// runtime calls it when registering native methods for a managed subclass, and binds
		/// getActiveRegions to the returned delegate, which JNINativeWrapper wraps with the
		/// runtime's handling for calls that arrive from Java.
		/// </summary>
		static Delegate GetGetActiveRegionsHandler ()
		{
			if (cb_getActiveRegions == null)
				cb_getActiveRegions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetActiveRegions);
			return cb_getActiveRegions;
		}

		/// <summary>
		/// Java-to-managed entry for getActiveRegions. It finds the managed peer of native__this
		/// without taking ownership of the borrowed reference and reads the virtual ActiveRegions,
		/// so an override runs. It then returns the collection as a new local reference to a Java
		/// Set, which Java takes over.
		/// </summary>
		static IntPtr n_GetActiveRegions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaSet<AltBeaconOrg.BoundBeacon.Region>.ToLocalJniHandle (__this.ActiveRegions);
		}
#pragma warning restore 0169

		/// <java-name>getActiveRegions</java-name>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::AltBeaconOrg.BoundBeacon.Region> ActiveRegions {
			// Binds this getter to Java getActiveRegions with JNI signature ()Ljava/util/Set; and
			// names the connector that supplies its callback delegate.
			[Register ("getActiveRegions", "()Ljava/util/Set;", "GetGetActiveRegionsHandler")]
			get {
				// Name plus JNI signature is the key _members uses to look up and cache the Java
				// method ID; it has to match the Java method exactly, or the lookup fails at run
				// time.
				const string __id = "getActiveRegions.()Ljava/util/Set;";

				// InvokeVirtual calls dispatch virtually in Java only when the runtime type is
				// MonitoringStatus itself. For a managed subclass they call this class's Java
				// method non-virtually, so a subclass that calls base does not loop back through
				// n_GetActiveRegions into its own override. Null is passed because the method
				// takes no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Java Set as a managed collection and takes ownership of the
				// local reference; every read of the property makes a fresh call into Java.
				return global::Android.Runtime.JavaSet<global::AltBeaconOrg.BoundBeacon.Region>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for isStatePreservationOn, created on first request.
		/// </summary>
		static Delegate? cb_isStatePreservationOn;
#pragma warning disable 0169
		/// <summary>
		/// Connector for IsStatePreservationOn, named in its Register attribute; it builds the
		/// wrapped delegate once and returns the cached one after that.
		/// </summary>
		static Delegate GetIsStatePreservationOnHandler ()
		{
			if (cb_isStatePreservationOn == null)
				cb_isStatePreservationOn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsStatePreservationOn);
			return cb_isStatePreservationOn;
		}

		/// <summary>
		/// Java entry for isStatePreservationOn; the Z in _JniMarshal_PP_Z marks the boolean
		/// result, taken from the virtual property of the managed peer.
		/// </summary>
		static bool n_IsStatePreservationOn (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsStatePreservationOn;
		}
#pragma warning restore 0169

		/// <java-name>isStatePreservationOn</java-name>
		public virtual unsafe bool IsStatePreservationOn {
			// JNI signature ()Z: no arguments, boolean result.
			[Register ("isStatePreservationOn", "()Z", "GetIsStatePreservationOnHandler")]
			get {
				const string __id = "isStatePreservationOn.()Z";

				// Reads the flag from the Java object on every access; nothing is cached on the
				// managed side.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Callback delegate for getLastMonitoringStatusUpdateTime, created on first request.
		/// </summary>
		static Delegate? cb_getLastMonitoringStatusUpdateTime;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LastMonitoringStatusUpdateTime; the J in _JniMarshal_PP_J marks a Java
		/// long result.
		/// </summary>
		static Delegate GetGetLastMonitoringStatusUpdateTimeHandler ()
		{
			if (cb_getLastMonitoringStatusUpdateTime == null)
				cb_getLastMonitoringStatusUpdateTime = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetLastMonitoringStatusUpdateTime);
			return cb_getLastMonitoringStatusUpdateTime;
		}

		/// <summary>
		/// Routes Java calls of getLastMonitoringStatusUpdateTime to the protected managed
		/// property, so a subclass override answers them.
		/// </summary>
		static long n_GetLastMonitoringStatusUpdateTime (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LastMonitoringStatusUpdateTime;
		}
#pragma warning restore 0169

		/// <java-name>getLastMonitoringStatusUpdateTime</java-name>
		protected virtual unsafe long LastMonitoringStatusUpdateTime {
			// Signature ()J: the Java long maps straight to a C# long.
			[Register ("getLastMonitoringStatusUpdateTime", "()J", "GetGetLastMonitoringStatusUpdateTimeHandler")]
			get {
				const string __id = "getLastMonitoringStatusUpdateTime.()J";

				// Returns the raw 64-bit value from Java; the managed side neither scales nor
				// checks it.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Callback delegate for addLocalRegion; its name carries the Java signature so overloads
		/// would not collide.
		/// </summary>
		static Delegate? cb_addLocalRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for AddLocalRegion; _JniMarshal_PPL_L is the shape env, this, one object
		/// argument, object result.
		/// </summary>
		static Delegate GetAddLocalRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_addLocalRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_addLocalRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddLocalRegion_Lorg_altbeacon_beacon_Region_);
			return cb_addLocalRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Java entry for addLocalRegion: wraps the incoming Region without owning its reference,
		/// calls the virtual AddLocalRegion, and returns the result as a new local reference, a
		/// null result going back as a null reference.
		/// </summary>
		static IntPtr n_AddLocalRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var region = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.AddLocalRegion (region));
		}
#pragma warning restore 0169

		/// <java-name>addLocalRegion</java-name>
		[Register ("addLocalRegion", "(Lorg/altbeacon/beacon/Region;)Lorg/altbeacon/beacon/service/RegionMonitoringState;", "GetAddLocalRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState? AddLocalRegion (global::AltBeaconOrg.BoundBeacon.Region? region)
		{
			// The return type RegionMonitoringState is part of the signature and of the method ID
			// key.
			const string __id = "addLocalRegion.(Lorg/altbeacon/beacon/Region;)Lorg/altbeacon/beacon/service/RegionMonitoringState;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region is sent to Java as a null reference; no managed check is made.
				__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((global::Java.Lang.Object) region).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned RegionMonitoringState and takes ownership of its local
				// reference; a null Java result comes back as null, matching the nullable return
				// type.
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps region reachable until Java has returned.
				GC.KeepAlive (region);
			}
		}

		/// <summary>
		/// Callback delegate for addRegion, created on first request.
		/// </summary>
		static Delegate? cb_addRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for AddRegion; _JniMarshal_PPLL_V is two object arguments and no result.
		/// </summary>
		static Delegate GetAddRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_Handler ()
		{
			if (cb_addRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_ == null)
				cb_addRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_);
			return cb_addRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_;
		}

		/// <summary>
		/// Java entry for addRegion: wraps both borrowed references, region and callback, and
		/// forwards them to the virtual AddRegion.
		/// </summary>
		static void n_AddRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region, IntPtr native__callback)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var region = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer)!;
			var _callback = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Callback> (native__callback, JniHandleOwnership.DoNotTransfer)!;
			__this.AddRegion (region, _callback);
		}
#pragma warning restore 0169

		/// <java-name>addRegion</java-name>
		[Register ("addRegion", "(Lorg/altbeacon/beacon/Region;Lorg/altbeacon/beacon/service/Callback;)V", "GetAddRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_Handler")]
		public virtual unsafe void AddRegion (global::AltBeaconOrg.BoundBeacon.Region? region, global::AltBeaconOrg.BoundBeacon.Service.Callback? callback)
		{
			const string __id = "addRegion.(Lorg/altbeacon/beacon/Region;Lorg/altbeacon/beacon/service/Callback;)V";
			try {
				// Two slots, in the order of the Java signature: region first, then callback;
				// swapping them would hand Java arguments of the wrong types.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((global::Java.Lang.Object) region).Handle);
				__args [1] = new JniArgumentValue (callback == null ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// Void call; nothing comes back to convert.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers stay alive until the call returns, since the handles in __args are
				// only raw pointers.
				GC.KeepAlive (region);
				GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Callback delegate for clear, created on first request.
		/// </summary>
		static Delegate? cb_clear;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Clear; _JniMarshal_PP_V is the no-argument, no-result shape.
		/// </summary>
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Java entry for clear; forwards to the virtual Clear so an override runs.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Clear ();
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Removes all State information  </para>
		/// </summary>
		/// <java-name>clear</java-name>
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			const string __id = "clear.()V";

			// No arguments, so null is passed instead of an argument array.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// <para>Obtains the monitoring status object </para>
		/// </summary>
		/// <returns>
		///   <para>singleton</para>
		/// </returns>
		/// <java-name>getInstanceForApplication</java-name>
		[Register ("getInstanceForApplication", "(Landroid/content/Context;)Lorg/altbeacon/beacon/service/MonitoringStatus;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Service.MonitoringStatus? GetInstanceForApplication (global::Android.Content.Context? context)
		{
			// No connector is given in the Register attribute, so this static method has no n_
			// callback and cannot be redirected to managed code from Java.
			const string __id = "getInstanceForApplication.(Landroid/content/Context;)Lorg/altbeacon/beacon/service/MonitoringStatus;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Calls on the Java class rather than on an instance, so no MonitoringStatus
				// wrapper has to exist first.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned Java object, taking ownership of the local reference; a null
				// result yields null.
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps context reachable until the static call has finished with its handle.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Callback delegate for insideAnyRegion, created on first request.
		/// </summary>
		static Delegate? cb_insideAnyRegion;
#pragma warning disable 0169
		/// <summary>
		/// Connector for InsideAnyRegion, reusing the boolean-result shape of
		/// IsStatePreservationOn.
		/// </summary>
		static Delegate GetInsideAnyRegionHandler ()
		{
			if (cb_insideAnyRegion == null)
				cb_insideAnyRegion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_InsideAnyRegion);
			return cb_insideAnyRegion;
		}

		/// <summary>
		/// Java entry for insideAnyRegion; returns the answer of the virtual managed method.
		/// </summary>
		static bool n_InsideAnyRegion (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.InsideAnyRegion ();
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Report on whether the device is currently known to be inside any regions </para>
		/// </summary>
		/// <returns>
		///   <para>inside or not</para>
		/// </returns>
		/// <java-name>insideAnyRegion</java-name>
		[Register ("insideAnyRegion", "()Z", "GetInsideAnyRegionHandler")]
		public virtual unsafe bool InsideAnyRegion ()
		{
			const string __id = "insideAnyRegion.()Z";

			// The answer is computed by the Java object on each call.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Callback delegate for purgeInactiveRegions, created on first request.
		/// </summary>
		static Delegate? cb_purgeInactiveRegions;
#pragma warning disable 0169
		/// <summary>
		/// Connector for PurgeInactiveRegions.
		/// </summary>
		static Delegate GetPurgeInactiveRegionsHandler ()
		{
			if (cb_purgeInactiveRegions == null)
				cb_purgeInactiveRegions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PurgeInactiveRegions);
			return cb_purgeInactiveRegions;
		}

		/// <summary>
		/// Java entry for purgeInactiveRegions; forwards to the virtual managed method.
		/// </summary>
		static void n_PurgeInactiveRegions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PurgeInactiveRegions ();
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Purge locally monitored regions where all states are marked UNKNOWN </para>
		/// </summary>
		/// <java-name>purgeInactiveRegions</java-name>
		[Register ("purgeInactiveRegions", "()V", "GetPurgeInactiveRegionsHandler")]
		public virtual unsafe void PurgeInactiveRegions ()
		{
			const string __id = "purgeInactiveRegions.()V";

			// Void call with no arguments; the purge itself runs in Java.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Callback delegate for regions, created on first request.
		/// </summary>
		static Delegate? cb_regions;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Regions; it shares the _JniMarshal_PP_L shape with
		/// GetGetActiveRegionsHandler.
		/// </summary>
		static Delegate GetRegionsHandler ()
		{
			if (cb_regions == null)
				cb_regions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Regions);
			return cb_regions;
		}

		/// <summary>
		/// Java entry for regions; turns the collection returned by the virtual Regions into a
		/// local reference to a Java Set.
		/// </summary>
		static IntPtr n_Regions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaSet<AltBeaconOrg.BoundBeacon.Region>.ToLocalJniHandle (__this.Regions ());
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Produces the set of regions currently known to be in this monitoring status object.</para>
		/// </summary>
		/// <returns>
		///   <para>set of regions</para>
		/// </returns>
		/// <java-name>regions</java-name>
		[Register ("regions", "()Ljava/util/Set;", "GetRegionsHandler")]
		public virtual unsafe global::System.Collections.Generic.ICollection<global::AltBeaconOrg.BoundBeacon.Region> Regions ()
		{
			// Same JNI signature ()Ljava/util/Set; as getActiveRegions, but a different Java
			// method, told apart by its name in the key.
			const string __id = "regions.()Ljava/util/Set;";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Each call wraps a new local reference returned from Java and owns it.
			return global::Android.Runtime.JavaSet<global::AltBeaconOrg.BoundBeacon.Region>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Callback delegate for regionsCount, created on first request.
		/// </summary>
		static Delegate? cb_regionsCount;
#pragma warning disable 0169
		static Delegate GetRegionsCountHandler ()
		{
			if (cb_regionsCount == null)
				cb_regionsCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_RegionsCount);
			return cb_regionsCount;
		}

		/// <summary>
		/// Java entry for regionsCount; returns the int from the virtual RegionsCount.
		/// </summary>
		static int n_RegionsCount (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.RegionsCount ();
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Produces the count of regions currently known to be in this monitoring status object.</para>
		/// </summary>
		/// <returns>
		///   <para>number of regions</para>
		/// </returns>
		/// <java-name>regionsCount</java-name>
		[Register ("regionsCount", "()I", "GetRegionsCountHandler")]
		public virtual unsafe int RegionsCount ()
		{
			// Signature ()I: a Java int, mapped to a C# int.
			const string __id = "regionsCount.()I";

			// The count comes from Java on every call and is not cached.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Callback delegate for removeLocalRegion, created on first request.
		/// </summary>
		static Delegate? cb_removeLocalRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for RemoveLocalRegion; _JniMarshal_PPL_V is one object argument, no result.
		/// </summary>
		static Delegate GetRemoveLocalRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_removeLocalRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_removeLocalRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveLocalRegion_Lorg_altbeacon_beacon_Region_);
			return cb_removeLocalRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Java entry for removeLocalRegion; wraps the borrowed Region and forwards it to the
		/// virtual method.
		/// </summary>
		static void n_RemoveLocalRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var region = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer)!;
			__this.RemoveLocalRegion (region);
		}
#pragma warning restore 0169

		/// <java-name>removeLocalRegion</java-name>
		[Register ("removeLocalRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetRemoveLocalRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void RemoveLocalRegion (global::AltBeaconOrg.BoundBeacon.Region? region)
		{
			const string __id = "removeLocalRegion.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region goes to Java as a null reference.
				__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((global::Java.Lang.Object) region).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps region reachable until the call returns.
				GC.KeepAlive (region);
			}
		}

		/// <summary>
		/// Callback delegate for removeRegion, created on first request.
		/// </summary>
		static Delegate? cb_removeRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for RemoveRegion; same shape as removeLocalRegion, told apart by the Java
		/// method name.
		/// </summary>
		static Delegate GetRemoveRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_removeRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_removeRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveRegion_Lorg_altbeacon_beacon_Region_);
			return cb_removeRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Java entry for removeRegion; wraps the borrowed Region and forwards it to the virtual
		/// method.
		/// </summary>
		static void n_RemoveRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var region = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer)!;
			__this.RemoveRegion (region);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para> Removes Region from this Monitoring State </para>
		/// </summary>
		/// <java-name>removeRegion</java-name>
		[Register ("removeRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetRemoveRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void RemoveRegion (global::AltBeaconOrg.BoundBeacon.Region? region)
		{
			// Same JNI signature as removeLocalRegion; only the name makes the method ID
			// different.
			const string __id = "removeRegion.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region goes to Java as a null reference.
				__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((global::Java.Lang.Object) region).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps region reachable until the call returns.
				GC.KeepAlive (region);
			}
		}

		/// <summary>
		/// Callback delegate for restoreMonitoringStatus, created on first request.
		/// </summary>
		static Delegate? cb_restoreMonitoringStatus;
#pragma warning disable 0169
		/// <summary>
		/// Connector for RestoreMonitoringStatus.
		/// </summary>
		static Delegate GetRestoreMonitoringStatusHandler ()
		{
			if (cb_restoreMonitoringStatus == null)
				cb_restoreMonitoringStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RestoreMonitoringStatus);
			return cb_restoreMonitoringStatus;
		}

		/// <summary>
		/// Java entry for restoreMonitoringStatus; reaches the protected member, so Java callers
		/// are not limited by its C# access level.
		/// </summary>
		static void n_RestoreMonitoringStatus (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RestoreMonitoringStatus ();
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>If present, loads the monitoring status from a file stored on the Android device </para>
		/// </summary>
		/// <java-name>restoreMonitoringStatus</java-name>
		[Register ("restoreMonitoringStatus", "()V", "GetRestoreMonitoringStatusHandler")]
		protected virtual unsafe void RestoreMonitoringStatus ()
		{
			const string __id = "restoreMonitoringStatus.()V";

			// Void call with no arguments; the Java object does the loading.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Callback delegate for saveMonitoringStatusIfOn, created on first request.
		/// </summary>
		static Delegate? cb_saveMonitoringStatusIfOn;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SaveMonitoringStatusIfOn.
		/// </summary>
		static Delegate GetSaveMonitoringStatusIfOnHandler ()
		{
			if (cb_saveMonitoringStatusIfOn == null)
				cb_saveMonitoringStatusIfOn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SaveMonitoringStatusIfOn);
			return cb_saveMonitoringStatusIfOn;
		}

		/// <summary>
		/// Java entry for saveMonitoringStatusIfOn; forwards to the protected virtual method.
		/// </summary>
		static void n_SaveMonitoringStatusIfOn (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SaveMonitoringStatusIfOn ();
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Writes the monitoring status to the device if persistence is turned on </para>
		/// </summary>
		/// <java-name>saveMonitoringStatusIfOn</java-name>
		[Register ("saveMonitoringStatusIfOn", "()V", "GetSaveMonitoringStatusIfOnHandler")]
		protected virtual unsafe void SaveMonitoringStatusIfOn ()
		{
			const string __id = "saveMonitoringStatusIfOn.()V";

			// Whether anything is written is decided in Java; the managed side only makes the
			// call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Callback delegate for startStatusPreservation, created on first request.
		/// </summary>
		static Delegate? cb_startStatusPreservation;
#pragma warning disable 0169
		/// <summary>
		/// Connector for StartStatusPreservation.
		/// </summary>
		static Delegate GetStartStatusPreservationHandler ()
		{
			if (cb_startStatusPreservation == null)
				cb_startStatusPreservation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartStatusPreservation);
			return cb_startStatusPreservation;
		}

		/// <summary>
		/// Java entry for startStatusPreservation; forwards to the virtual managed method.
		/// </summary>
		static void n_StartStatusPreservation (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StartStatusPreservation ();
		}
#pragma warning restore 0169

		/// <java-name>startStatusPreservation</java-name>
		[Register ("startStatusPreservation", "()V", "GetStartStatusPreservationHandler")]
		public virtual unsafe void StartStatusPreservation ()
		{
			const string __id = "startStatusPreservation.()V";

			// Void call with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Callback delegate for stateOf, created on first request.
		/// </summary>
		static Delegate? cb_stateOf_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for StateOf; same shape as AddLocalRegion, one object in and one out.
		/// </summary>
		static Delegate GetStateOf_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_stateOf_Lorg_altbeacon_beacon_Region_ == null)
				cb_stateOf_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_StateOf_Lorg_altbeacon_beacon_Region_);
			return cb_stateOf_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Java entry for stateOf: wraps the borrowed Region, asks the virtual StateOf, and returns
		/// its result as a new local reference.
		/// </summary>
		static IntPtr n_StateOf_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var region = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.StateOf (region));
		}
#pragma warning restore 0169

		/// <returns>
		///   <para>state</para>
		/// </returns>
		/// <java-name>stateOf</java-name>
		[Register ("stateOf", "(Lorg/altbeacon/beacon/Region;)Lorg/altbeacon/beacon/service/RegionMonitoringState;", "GetStateOf_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState? StateOf (global::AltBeaconOrg.BoundBeacon.Region? region)
		{
			// The key carries both the Region argument and the RegionMonitoringState result type.
			const string __id = "stateOf.(Lorg/altbeacon/beacon/Region;)Lorg/altbeacon/beacon/service/RegionMonitoringState;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region goes to Java as a null reference.
				__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((global::Java.Lang.Object) region).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned state and takes ownership of its reference; a null result
				// becomes null.
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps region reachable until the call returns.
				GC.KeepAlive (region);
			}
		}

		/// <summary>
		/// Callback delegate for stopStatusPreservation, created on first request.
		/// </summary>
		static Delegate? cb_stopStatusPreservation;
#pragma warning disable 0169
		/// <summary>
		/// Connector for StopStatusPreservation.
		/// </summary>
		static Delegate GetStopStatusPreservationHandler ()
		{
			if (cb_stopStatusPreservation == null)
				cb_stopStatusPreservation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopStatusPreservation);
			return cb_stopStatusPreservation;
		}

		/// <summary>
		/// Java entry for stopStatusPreservation; forwards to the virtual managed method.
		/// </summary>
		static void n_StopStatusPreservation (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopStatusPreservation ();
		}
#pragma warning restore 0169

		/// <java-name>stopStatusPreservation</java-name>
		[Register ("stopStatusPreservation", "()V", "GetStopStatusPreservationHandler")]
		public virtual unsafe void StopStatusPreservation ()
		{
			const string __id = "stopStatusPreservation.()V";

			// Void call with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Callback delegate for updateLocalState, created on first request.
		/// </summary>
		static Delegate? cb_updateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for UpdateLocalState; two object arguments, no result.
		/// </summary>
		static Delegate GetUpdateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_Handler ()
		{
			if (cb_updateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_ == null)
				cb_updateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_UpdateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_);
			return cb_updateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_;
		}

		/// <summary>
		/// Java entry for updateLocalState; state arrives as a boxed java.lang.Integer reference,
		/// so it is wrapped as an object and not unboxed.
		/// </summary>
		static void n_UpdateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region, IntPtr native_state)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var region = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Region> (native_region, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Integer without owning its reference, like the Region before it.
			var state = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_state, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateLocalState (region, state);
		}
#pragma warning restore 0169

		/// <java-name>updateLocalState</java-name>
		[Register ("updateLocalState", "(Lorg/altbeacon/beacon/Region;Ljava/lang/Integer;)V", "GetUpdateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_Handler")]
		public virtual unsafe void UpdateLocalState (global::AltBeaconOrg.BoundBeacon.Region? region, global::Java.Lang.Integer? state)
		{
			const string __id = "updateLocalState.(Lorg/altbeacon/beacon/Region;Ljava/lang/Integer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((global::Java.Lang.Object) region).Handle);
				// State is sent as an object reference, not an int; a null state becomes a null
				// reference.
				__args [1] = new JniArgumentValue (state == null ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (region);
				// Both wrappers stay alive until Java has returned.
				GC.KeepAlive (state);
			}
		}

		/// <summary>
		/// Callback delegate for updateMonitoringStatusTime, created on first request.
		/// </summary>
		static Delegate? cb_updateMonitoringStatusTime_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for UpdateMonitoringStatusTime; _JniMarshal_PPJ_V is one long argument, no
		/// result.
		/// </summary>
		static Delegate GetUpdateMonitoringStatusTime_JHandler ()
		{
			if (cb_updateMonitoringStatusTime_J == null)
				cb_updateMonitoringStatusTime_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_UpdateMonitoringStatusTime_J);
			return cb_updateMonitoringStatusTime_J;
		}

		/// <summary>
		/// Java entry for updateMonitoringStatusTime; the long arrives by value, so there is
		/// nothing to wrap.
		/// </summary>
		static void n_UpdateMonitoringStatusTime_J (IntPtr jnienv, IntPtr native__this, long time)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateMonitoringStatusTime (time);
		}
#pragma warning restore 0169

		/// <java-name>updateMonitoringStatusTime</java-name>
		[Register ("updateMonitoringStatusTime", "(J)V", "GetUpdateMonitoringStatusTime_JHandler")]
		protected virtual unsafe void UpdateMonitoringStatusTime (long time)
		{
			// Signature (J)V: one Java long, no result.
			const string __id = "updateMonitoringStatusTime.(J)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The long goes straight into the slot; no GC.KeepAlive or finally block is needed,
			// since no managed object backs it.
			__args [0] = new JniArgumentValue (time);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback delegate for updateNewlyInsideInRegionsContaining, created on first request.
		/// </summary>
		static Delegate? cb_updateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for UpdateNewlyInsideInRegionsContaining.
		/// </summary>
		static Delegate GetUpdateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_Handler ()
		{
			if (cb_updateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_ == null)
				cb_updateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_);
			return cb_updateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_;
		}

		/// <summary>
		/// Java entry for updateNewlyInsideInRegionsContaining; wraps the borrowed Beacon and
		/// forwards it to the virtual method.
		/// </summary>
		static void n_UpdateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beacon)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var beacon = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Beacon> (native_beacon, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateNewlyInsideInRegionsContaining (beacon);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Put region associated with a beacon into inside state immediately. Use this when starting monitoring and the state is known. </para>
		/// </summary>
		/// <java-name>updateNewlyInsideInRegionsContaining</java-name>
		[Register ("updateNewlyInsideInRegionsContaining", "(Lorg/altbeacon/beacon/Beacon;)V", "GetUpdateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_Handler")]
		public virtual unsafe void UpdateNewlyInsideInRegionsContaining (global::AltBeaconOrg.BoundBeacon.Beacon? beacon)
		{
			const string __id = "updateNewlyInsideInRegionsContaining.(Lorg/altbeacon/beacon/Beacon;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null beacon is sent as a null reference.
				__args [0] = new JniArgumentValue (beacon == null ? IntPtr.Zero : ((global::Java.Lang.Object) beacon).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps beacon reachable until the call returns.
				GC.KeepAlive (beacon);
			}
		}

		/// <summary>
		/// Callback delegate for updateNewlyOutside, created on first request.
		/// </summary>
		static Delegate? cb_updateNewlyOutside;
#pragma warning disable 0169
		/// <summary>
		/// Connector for UpdateNewlyOutside.
		/// </summary>
		static Delegate GetUpdateNewlyOutsideHandler ()
		{
			if (cb_updateNewlyOutside == null)
				cb_updateNewlyOutside = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UpdateNewlyOutside);
			return cb_updateNewlyOutside;
		}

		/// <summary>
		/// Java entry for updateNewlyOutside; forwards to the virtual managed method.
		/// </summary>
		static void n_UpdateNewlyOutside (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateNewlyOutside ();
		}
#pragma warning restore 0169

		/// <java-name>updateNewlyOutside</java-name>
		[Register ("updateNewlyOutside", "()V", "GetUpdateNewlyOutsideHandler")]
		public virtual unsafe void UpdateNewlyOutside ()
		{
			const string __id = "updateNewlyOutside.()V";

			// Void call with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// <para>File where status is persisted on the device</para>
		/// </summary>
		/// <java-name>STATUS_PRESERVATION_FILE_NAME</java-name>
		[Register ("STATUS_PRESERVATION_FILE_NAME")]
		public const string StatusPreservationFileName = (string) "org.altbeacon.beacon.service.monitoring_status_state";

		/// <summary>
		/// Per-class table holding the Java class reference and the cached method IDs keyed by the
		/// __id strings; every member above goes through it. As a static readonly field it is set
		/// once and is initialized before its first use.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/MonitoringStatus", typeof (MonitoringStatus));
	}
}
