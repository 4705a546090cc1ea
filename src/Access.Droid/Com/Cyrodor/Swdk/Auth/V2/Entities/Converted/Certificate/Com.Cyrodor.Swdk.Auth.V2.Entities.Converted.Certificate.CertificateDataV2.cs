/*
 * Exposes the Java certificate-data object's constructors, getters, setters, numbered componentN
 * accessors and copy to .NET. Each one calls the matching Java member through _members, using a
 * key made of the method name plus its signature. Strings cross as JNI local references that are
 * created per call and deleted in finally blocks. Boxed Integer and Long values pass their
 * existing handles, and GC.KeepAlive holds them until the call returns. Nothing is cached on the
 * managed side, so every property read asks Java again. The 22 values keep one fixed order, shared
 * by the constructor, copy and the component numbers.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Kotlin.Jvm.Functions;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']"
	public sealed partial class CertificateDataV2
	{

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/constructor[@name='CertificateDataV2' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CertificateDataV2 ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes no handle, so Handle is non-zero here only if a Java object is
			// already attached to this wrapper. In that case a second Java instance would be left
			// unowned, so the constructor returns without creating one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Obtains a local reference to a new Java object for the no-argument signature
				// ()V, using the runtime type to pick the Java class; the class is sealed, so that
				// type is always CertificateDataV2.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// SetHandle has to run before FinishCreateInstance, because the Java constructor
				// is then invoked through this wrapper's handle; TransferLocalRef hands the local
				// reference over to the wrapper to manage.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction by running the Java ()V constructor on the object that
				// this wrapper now references.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/constructor[@name='CertificateDataV2' and count(parameter)=22 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Long'] and parameter[4][@type='java.lang.Long'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.lang.String'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='java.lang.String'] and parameter[12][@type='java.lang.String'] and parameter[13][@type='java.lang.String'] and parameter[14][@type='java.lang.String'] and parameter[15][@type='java.lang.String'] and parameter[16][@type='java.lang.Long'] and parameter[17][@type='java.lang.String'] and parameter[18][@type='java.lang.String'] and parameter[19][@type='java.lang.String'] and parameter[20][@type='java.lang.Integer'] and parameter[21][@type='java.lang.String'] and parameter[22][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/Long;Ljava/lang/Long;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe CertificateDataV2 (global::Java.Lang.Integer? basicConst, string? cert, global::Java.Lang.Long? createDate, global::Java.Lang.Long? endDate, string? error, string? issuerName, string? keyUsage, string? message, string? p12, string? privateKey, string? serialNumber, string? sig, string? sigAlg, string? sigAlgName, string? sigAlgOld, global::Java.Lang.Long? startDate, string? status, string? subjectName, string? tbsCert, global::Java.Lang.Integer? version, string? url, string? passPhrase)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the no-argument constructor: an already attached Java object is kept,
			// and no arguments are converted, so nothing below is allocated or needs freeing.
			if (Handle != IntPtr.Zero)
				return;

			// Each of the 17 string arguments becomes a JNI local reference here, and the finally
			// block deletes every one of them once the Java constructor has run or thrown.
			IntPtr native_cert = global::Android.Runtime.JNIEnv.NewString (cert);
			IntPtr native_error = global::Android.Runtime.JNIEnv.NewString (error);
			IntPtr native_issuerName = global::Android.Runtime.JNIEnv.NewString (issuerName);
			IntPtr native_keyUsage = global::Android.Runtime.JNIEnv.NewString (keyUsage);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			IntPtr native_p12 = global::Android.Runtime.JNIEnv.NewString (p12);
			IntPtr native_privateKey = global::Android.Runtime.JNIEnv.NewString (privateKey);
			IntPtr native_serialNumber = global::Android.Runtime.JNIEnv.NewString (serialNumber);
			IntPtr native_sig = global::Android.Runtime.JNIEnv.NewString (sig);
			IntPtr native_sigAlg = global::Android.Runtime.JNIEnv.NewString (sigAlg);
			IntPtr native_sigAlgName = global::Android.Runtime.JNIEnv.NewString (sigAlgName);
			IntPtr native_sigAlgOld = global::Android.Runtime.JNIEnv.NewString (sigAlgOld);
			IntPtr native_status = global::Android.Runtime.JNIEnv.NewString (status);
			IntPtr native_subjectName = global::Android.Runtime.JNIEnv.NewString (subjectName);
			IntPtr native_tbsCert = global::Android.Runtime.JNIEnv.NewString (tbsCert);
			IntPtr native_url = global::Android.Runtime.JNIEnv.NewString (url);
			IntPtr native_passPhrase = global::Android.Runtime.JNIEnv.NewString (passPhrase);
			try {
				// There is one slot per Java parameter, 22 in all, on the stack. Slot i carries
				// parameter i+1 of the signature below, so reordering any of these assignments
				// sends values to the wrong parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [22];
				// Boxed Integer and Long arguments pass their wrapper's existing handle without
				// making a new reference. A null argument becomes IntPtr.Zero, which Java receives
				// as null. Example: basicConst null gives __args[0] = IntPtr.Zero.
				__args [0] = new JniArgumentValue (basicConst == null ? IntPtr.Zero : ((global::Java.Lang.Object) basicConst).Handle);
				__args [1] = new JniArgumentValue (native_cert);
				// createDate and endDate are parameters 3 and 4, both java.lang.Long, so they go
				// into slots 2 and 3.
				__args [2] = new JniArgumentValue (createDate == null ? IntPtr.Zero : ((global::Java.Lang.Object) createDate).Handle);
				__args [3] = new JniArgumentValue (endDate == null ? IntPtr.Zero : ((global::Java.Lang.Object) endDate).Handle);
				// Slots 4 through 14 hold the run of eleven strings, parameters 5 to 15, from
				// error to sigAlgOld.
				__args [4] = new JniArgumentValue (native_error);
				__args [5] = new JniArgumentValue (native_issuerName);
				__args [6] = new JniArgumentValue (native_keyUsage);
				__args [7] = new JniArgumentValue (native_message);
				__args [8] = new JniArgumentValue (native_p12);
				__args [9] = new JniArgumentValue (native_privateKey);
				__args [10] = new JniArgumentValue (native_serialNumber);
				__args [11] = new JniArgumentValue (native_sig);
				__args [12] = new JniArgumentValue (native_sigAlg);
				__args [13] = new JniArgumentValue (native_sigAlgName);
				__args [14] = new JniArgumentValue (native_sigAlgOld);
				// startDate is parameter 16, the only Long after the run of strings, so it sits in
				// slot 15.
				__args [15] = new JniArgumentValue (startDate == null ? IntPtr.Zero : ((global::Java.Lang.Object) startDate).Handle);
				__args [16] = new JniArgumentValue (native_status);
				__args [17] = new JniArgumentValue (native_subjectName);
				__args [18] = new JniArgumentValue (native_tbsCert);
				// version is parameter 20, the second boxed Integer, placed in slot 19 between
				// tbsCert and url.
				__args [19] = new JniArgumentValue (version == null ? IntPtr.Zero : ((global::Java.Lang.Object) version).Handle);
				__args [20] = new JniArgumentValue (native_url);
				__args [21] = new JniArgumentValue (native_passPhrase);
				// This signature must list the same 22 types, in the same order, as both the
				// Register attribute and the slots above; otherwise the lookup targets a different
				// constructor or none at all.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/Long;Ljava/lang/Long;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				// Ownership of the new object's local reference moves to this wrapper before the
				// Java constructor runs on it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the 22-argument Java constructor on the freshly attached object, reading
				// the same __args buffer.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/Long;Ljava/lang/Long;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// JNI local references are a limited per-thread resource, so each string reference
				// made above is released here, after Java has been called.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_cert);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_error);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_issuerName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_keyUsage);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p12);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_privateKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serialNumber);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sig);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sigAlg);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sigAlgName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sigAlgOld);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_status);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_subjectName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tbsCert);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_url);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_passPhrase);
				// The boxed arguments were passed as raw handles, so their managed wrappers are
				// kept reachable until this point. Otherwise the collector could finalize one and
				// release its Java reference while the call was still using it.
				GC.KeepAlive (basicConst);
				GC.KeepAlive (createDate);
				GC.KeepAlive (endDate);
				GC.KeepAlive (startDate);
				GC.KeepAlive (version);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getBasicConst' and count(parameter)=0]"
		public unsafe global::Java.Lang.Integer? BasicConst {
			// The getter receives a local reference to a boxed Integer. GetObject wraps it and
			// takes that reference over, so nothing is freed here, and a Java null comes back as
			// null. basicConst is constructor parameter 1, slot 0.
			[Register ("getBasicConst", "()Ljava/lang/Integer;", "")]
			get {
				const string __id = "getBasicConst.()Ljava/lang/Integer;";
				// The key is the Java method name, a dot, then its JNI signature; _members
				// resolves it against this class and calls it without virtual dispatch.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// This setter takes a boxed value: the existing handle is passed directly, or
			// IntPtr.Zero for null. Unlike the string setters, no JNI reference is made or
			// deleted.
			[Register ("setBasicConst", "(Ljava/lang/Integer;)V", "")]
			set {
				const string __id = "setBasicConst.(Ljava/lang/Integer;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Only the raw handle went to Java, so value is kept reachable until the call
					// returns; without this, the collector could release its Java reference
					// mid-call.
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getCert' and count(parameter)=0]"
		public unsafe string? Cert {
			// GetString turns the returned Java string into a .NET string and, through
			// TransferLocalRef, releases the local reference, leaving the caller nothing to free.
			// cert is constructor parameter 2, slot 1.
			[Register ("getCert", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getCert.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setCert", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setCert.(Ljava/lang/String;)V";
				// The setter makes a temporary Java string from value for its single argument slot
				// and deletes that local reference in finally, even if the Java setter throws.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getCreateDate' and count(parameter)=0]"
		public unsafe global::Java.Lang.Long? CreateDate {
			// CreateDate is a boxed java.lang.Long, not a .NET long, so a missing value stays null
			// rather than becoming 0. It is constructor parameter 3, slot 2.
			[Register ("getCreateDate", "()Ljava/lang/Long;", "")]
			get {
				const string __id = "getCreateDate.()Ljava/lang/Long;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setCreateDate", "(Ljava/lang/Long;)V", "")]
			set {
				const string __id = "setCreateDate.(Ljava/lang/Long;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same handle-passing rule as BasicConst: null gives IntPtr.Zero, otherwise
					// the wrapper's own handle is passed.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getEndDate' and count(parameter)=0]"
		public unsafe global::Java.Lang.Long? EndDate {
			// EndDate is parameter 4, slot 3, the second Long. Each read calls getEndDate again,
			// since nothing is stored on the .NET side.
			[Register ("getEndDate", "()Ljava/lang/Long;", "")]
			get {
				const string __id = "getEndDate.()Ljava/lang/Long;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setEndDate", "(Ljava/lang/Long;)V", "")]
			set {
				const string __id = "setEndDate.(Ljava/lang/Long;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getError' and count(parameter)=0]"
		public unsafe string? Error {
			// Error is constructor parameter 5, slot 4, the first of the eleven strings that fill
			// slots 4 through 14.
			[Register ("getError", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getError.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setError", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setError.(Ljava/lang/String;)V";
				// The setter created this local reference itself, so it is also the one that must
				// delete it; the Java object never owns it.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getIssuerName' and count(parameter)=0]"
		public unsafe string? IssuerName {
			// IssuerName is parameter 6, slot 5. The string returned has no link to the Java
			// object, so changing the Java value requires calling the setter.
			[Register ("getIssuerName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getIssuerName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIssuerName", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setIssuerName.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getKeyUsage' and count(parameter)=0]"
		public unsafe string? KeyUsage {
			// KeyUsage is parameter 7, slot 6. Both accessors exchange a java.lang.String, so no
			// conversion beyond string marshalling happens here.
			[Register ("getKeyUsage", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getKeyUsage.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setKeyUsage", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setKeyUsage.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getMessage' and count(parameter)=0]"
		public unsafe string? Message {
			// Message is parameter 8, slot 7. As with each string setter, the temporary Java
			// string exists only for the duration of the setMessage call.
			[Register ("getMessage", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getMessage.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setMessage", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setMessage.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getP12' and count(parameter)=0]"
		public unsafe string? P12 {
			// P12 is parameter 9, slot 8. Its value crosses JNI as a java.lang.String in both
			// directions, never as a byte array.
			[Register ("getP12", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getP12.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setP12", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setP12.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getPassPhrase' and count(parameter)=0]"
		public unsafe string? PassPhrase {
			// PassPhrase is the last constructor parameter, number 22, in slot 21. It sits between
			// P12 and PrivateKey here only because the properties are ordered by name.
			[Register ("getPassPhrase", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPassPhrase.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setPassPhrase", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setPassPhrase.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getPrivateKey' and count(parameter)=0]"
		public unsafe string? PrivateKey {
			// PrivateKey is parameter 10, slot 9. Each read builds a new .NET string from the Java
			// call, and no value is kept in this wrapper.
			[Register ("getPrivateKey", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPrivateKey.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setPrivateKey", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setPrivateKey.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getSerialNumber' and count(parameter)=0]"
		public unsafe string? SerialNumber {
			// SerialNumber is parameter 11, slot 10, and is exchanged as a string, not as a
			// number.
			[Register ("getSerialNumber", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSerialNumber.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSerialNumber", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setSerialNumber.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getSig' and count(parameter)=0]"
		public unsafe string? Sig {
			// Sig is parameter 12, slot 11, fetched through getSig with the same GetString
			// handling as the other string getters.
			[Register ("getSig", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSig.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSig", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setSig.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getSigAlg' and count(parameter)=0]"
		public unsafe string? SigAlg {
			// SigAlg is parameter 13, slot 12. SigAlgName and SigAlgOld follow it at 14 and 15,
			// and each is a separate property with its own Java getter and setter.
			[Register ("getSigAlg", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSigAlg.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSigAlg", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setSigAlg.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getSigAlgName' and count(parameter)=0]"
		public unsafe string? SigAlgName {
			// SigAlgName is parameter 14, slot 13.
			[Register ("getSigAlgName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSigAlgName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSigAlgName", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setSigAlgName.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getSigAlgOld' and count(parameter)=0]"
		public unsafe string? SigAlgOld {
			// SigAlgOld is parameter 15, slot 14, the last of the eleven-string run; startDate
			// comes next and breaks that run.
			[Register ("getSigAlgOld", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSigAlgOld.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSigAlgOld", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setSigAlgOld.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getStartDate' and count(parameter)=0]"
		public unsafe global::Java.Lang.Long? StartDate {
			// StartDate is parameter 16, slot 15, a boxed Long handled like CreateDate and
			// EndDate. Its setter creates no JNI reference and only keeps value alive.
			[Register ("getStartDate", "()Ljava/lang/Long;", "")]
			get {
				const string __id = "getStartDate.()Ljava/lang/Long;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setStartDate", "(Ljava/lang/Long;)V", "")]
			set {
				const string __id = "setStartDate.(Ljava/lang/Long;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getStatus' and count(parameter)=0]"
		public unsafe string? Status {
			// Status is parameter 17, slot 16, read and written as a plain string.
			[Register ("getStatus", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getStatus.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setStatus", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setStatus.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getSubjectName' and count(parameter)=0]"
		public unsafe string? SubjectName {
			// SubjectName is parameter 18, slot 17.
			[Register ("getSubjectName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSubjectName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSubjectName", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setSubjectName.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getTbsCert' and count(parameter)=0]"
		public unsafe string? TbsCert {
			// TbsCert is parameter 19, slot 18, the last string before the Integer version.
			[Register ("getTbsCert", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getTbsCert.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setTbsCert", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setTbsCert.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getUrl' and count(parameter)=0]"
		public unsafe string? Url {
			// Url is parameter 21, slot 20. It follows version in the constructor order, even
			// though it comes before Version here.
			[Register ("getUrl", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getUrl.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setUrl", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setUrl.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='getVersion' and count(parameter)=0]"
		public unsafe global::Java.Lang.Integer? Version {
			// Version is parameter 20, slot 19, the second boxed Integer. A null read means Java
			// returned null, not zero.
			[Register ("getVersion", "()Ljava/lang/Integer;", "")]
			get {
				const string __id = "getVersion.()Ljava/lang/Integer;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setVersion", "(Ljava/lang/Integer;)V", "")]
			set {
				const string __id = "setVersion.(Ljava/lang/Integer;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value becomes IntPtr.Zero, so assigning null passes a Java null to
					// setVersion.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Ljava/lang/Integer;", "")]
		public unsafe global::Java.Lang.Integer? Component1 ()
		{
			// The component methods are sorted by name as text, so component10 follows component1
			// here. The number in the name, not the position in this file, lines up with the
			// constructor parameter; component1 returns an Integer, as parameter 1, basicConst,
			// does.
			const string __id = "component1.()Ljava/lang/Integer;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component10' and count(parameter)=0]"
		[Register ("component10", "()Ljava/lang/String;", "")]
		public unsafe string? Component10 ()
		{
			// component10 has the same String type as parameter 10, privateKey. Like every
			// component method, it calls Java each time and releases the returned local reference
			// through GetString.
			const string __id = "component10.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component11' and count(parameter)=0]"
		[Register ("component11", "()Ljava/lang/String;", "")]
		public unsafe string? Component11 ()
		{
			// component11 has the same String type as parameter 11, serialNumber.
			const string __id = "component11.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component12' and count(parameter)=0]"
		[Register ("component12", "()Ljava/lang/String;", "")]
		public unsafe string? Component12 ()
		{
			// component12 has the same String type as parameter 12, sig.
			const string __id = "component12.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component13' and count(parameter)=0]"
		[Register ("component13", "()Ljava/lang/String;", "")]
		public unsafe string? Component13 ()
		{
			// component13 has the same String type as parameter 13, sigAlg.
			const string __id = "component13.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component14' and count(parameter)=0]"
		[Register ("component14", "()Ljava/lang/String;", "")]
		public unsafe string? Component14 ()
		{
			// component14 has the same String type as parameter 14, sigAlgName.
			const string __id = "component14.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component15' and count(parameter)=0]"
		[Register ("component15", "()Ljava/lang/String;", "")]
		public unsafe string? Component15 ()
		{
			// component15 has the same String type as parameter 15, sigAlgOld, the end of the
			// string run.
			const string __id = "component15.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component16' and count(parameter)=0]"
		[Register ("component16", "()Ljava/lang/Long;", "")]
		public unsafe global::Java.Lang.Long? Component16 ()
		{
			// component16 is the one Long among components 5 to 19, matching startDate's type.
			// GetObject wraps the returned reference and takes it over.
			const string __id = "component16.()Ljava/lang/Long;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component17' and count(parameter)=0]"
		[Register ("component17", "()Ljava/lang/String;", "")]
		public unsafe string? Component17 ()
		{
			// component17 has the same String type as parameter 17, status.
			const string __id = "component17.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component18' and count(parameter)=0]"
		[Register ("component18", "()Ljava/lang/String;", "")]
		public unsafe string? Component18 ()
		{
			// component18 has the same String type as parameter 18, subjectName.
			const string __id = "component18.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component19' and count(parameter)=0]"
		[Register ("component19", "()Ljava/lang/String;", "")]
		public unsafe string? Component19 ()
		{
			// component19 has the same String type as parameter 19, tbsCert.
			const string __id = "component19.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Ljava/lang/String;", "")]
		public unsafe string? Component2 ()
		{
			// component2 has the same String type as parameter 2, cert; it sorts after component19
			// only because of text ordering.
			const string __id = "component2.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component20' and count(parameter)=0]"
		[Register ("component20", "()Ljava/lang/Integer;", "")]
		public unsafe global::Java.Lang.Integer? Component20 ()
		{
			// component20 returns an Integer, the same type as parameter 20, version, and is
			// wrapped by GetObject rather than converted to a .NET int.
			const string __id = "component20.()Ljava/lang/Integer;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component21' and count(parameter)=0]"
		[Register ("component21", "()Ljava/lang/String;", "")]
		public unsafe string? Component21 ()
		{
			// component21 has the same String type as parameter 21, url.
			const string __id = "component21.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component22' and count(parameter)=0]"
		[Register ("component22", "()Ljava/lang/String;", "")]
		public unsafe string? Component22 ()
		{
			// component22 is the last position, with the same String type as parameter 22,
			// passPhrase.
			const string __id = "component22.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Ljava/lang/Long;", "")]
		public unsafe global::Java.Lang.Long? Component3 ()
		{
			// component3 returns a boxed Long, the same type as parameter 3, createDate; a Java
			// null stays null.
			const string __id = "component3.()Ljava/lang/Long;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component4' and count(parameter)=0]"
		[Register ("component4", "()Ljava/lang/Long;", "")]
		public unsafe global::Java.Lang.Long? Component4 ()
		{
			// component4 returns a boxed Long, the same type as parameter 4, endDate.
			const string __id = "component4.()Ljava/lang/Long;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component5' and count(parameter)=0]"
		[Register ("component5", "()Ljava/lang/String;", "")]
		public unsafe string? Component5 ()
		{
			// component5 has the same String type as parameter 5, error.
			const string __id = "component5.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component6' and count(parameter)=0]"
		[Register ("component6", "()Ljava/lang/String;", "")]
		public unsafe string? Component6 ()
		{
			// component6 has the same String type as parameter 6, issuerName.
			const string __id = "component6.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component7' and count(parameter)=0]"
		[Register ("component7", "()Ljava/lang/String;", "")]
		public unsafe string? Component7 ()
		{
			// component7 has the same String type as parameter 7, keyUsage.
			const string __id = "component7.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component8' and count(parameter)=0]"
		[Register ("component8", "()Ljava/lang/String;", "")]
		public unsafe string? Component8 ()
		{
			// component8 has the same String type as parameter 8, message.
			const string __id = "component8.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='component9' and count(parameter)=0]"
		[Register ("component9", "()Ljava/lang/String;", "")]
		public unsafe string? Component9 ()
		{
			// component9 has the same String type as parameter 9, p12, and closes the list because
			// it sorts last as text.
			const string __id = "component9.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']/method[@name='copy' and count(parameter)=22 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Long'] and parameter[4][@type='java.lang.Long'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.lang.String'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='java.lang.String'] and parameter[12][@type='java.lang.String'] and parameter[13][@type='java.lang.String'] and parameter[14][@type='java.lang.String'] and parameter[15][@type='java.lang.String'] and parameter[16][@type='java.lang.Long'] and parameter[17][@type='java.lang.String'] and parameter[18][@type='java.lang.String'] and parameter[19][@type='java.lang.String'] and parameter[20][@type='java.lang.Integer'] and parameter[21][@type='java.lang.String'] and parameter[22][@type='java.lang.String']]"
		[Register ("copy", "(Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/Long;Ljava/lang/Long;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2? Copy (global::Java.Lang.Integer? basicConst, string? cert, global::Java.Lang.Long? createDate, global::Java.Lang.Long? endDate, string? error, string? issuerName, string? keyUsage, string? message, string? p12, string? privateKey, string? serialNumber, string? sig, string? sigAlg, string? sigAlgName, string? sigAlgOld, global::Java.Lang.Long? startDate, string? status, string? subjectName, string? tbsCert, global::Java.Lang.Integer? version, string? url, string? passPhrase)
		{
			// Calls the Java copy method on this object with all 22 values and wraps the result.
			// Nothing is filled in from this instance on the .NET side, so a null argument reaches
			// Java as null rather than meaning "keep the current value". To change only Status,
			// pass every other current property value along with the new status.
			IntPtr native_cert = global::Android.Runtime.JNIEnv.NewString (cert);
			IntPtr native_error = global::Android.Runtime.JNIEnv.NewString (error);
			IntPtr native_issuerName = global::Android.Runtime.JNIEnv.NewString (issuerName);
			IntPtr native_keyUsage = global::Android.Runtime.JNIEnv.NewString (keyUsage);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			IntPtr native_p12 = global::Android.Runtime.JNIEnv.NewString (p12);
			IntPtr native_privateKey = global::Android.Runtime.JNIEnv.NewString (privateKey);
			IntPtr native_serialNumber = global::Android.Runtime.JNIEnv.NewString (serialNumber);
			IntPtr native_sig = global::Android.Runtime.JNIEnv.NewString (sig);
			IntPtr native_sigAlg = global::Android.Runtime.JNIEnv.NewString (sigAlg);
			IntPtr native_sigAlgName = global::Android.Runtime.JNIEnv.NewString (sigAlgName);
			IntPtr native_sigAlgOld = global::Android.Runtime.JNIEnv.NewString (sigAlgOld);
			IntPtr native_status = global::Android.Runtime.JNIEnv.NewString (status);
			IntPtr native_subjectName = global::Android.Runtime.JNIEnv.NewString (subjectName);
			IntPtr native_tbsCert = global::Android.Runtime.JNIEnv.NewString (tbsCert);
			IntPtr native_url = global::Android.Runtime.JNIEnv.NewString (url);
			IntPtr native_passPhrase = global::Android.Runtime.JNIEnv.NewString (passPhrase);
			try {
				// Besides the 22 parameter types, the key ends with the return type, this class
				// itself, so the lookup finds the copy that yields a CertificateDataV2.
				const string __id = "copy.(Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/Long;Ljava/lang/Long;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;";
				// Slots are filled exactly as in the 22-argument constructor: slot i carries
				// parameter i+1, boxed values go by handle, and strings go by the local references
				// just made.
				JniArgumentValue* __args = stackalloc JniArgumentValue [22];
				__args [0] = new JniArgumentValue (basicConst == null ? IntPtr.Zero : ((global::Java.Lang.Object) basicConst).Handle);
				__args [1] = new JniArgumentValue (native_cert);
				__args [2] = new JniArgumentValue (createDate == null ? IntPtr.Zero : ((global::Java.Lang.Object) createDate).Handle);
				__args [3] = new JniArgumentValue (endDate == null ? IntPtr.Zero : ((global::Java.Lang.Object) endDate).Handle);
				__args [4] = new JniArgumentValue (native_error);
				__args [5] = new JniArgumentValue (native_issuerName);
				__args [6] = new JniArgumentValue (native_keyUsage);
				__args [7] = new JniArgumentValue (native_message);
				__args [8] = new JniArgumentValue (native_p12);
				__args [9] = new JniArgumentValue (native_privateKey);
				__args [10] = new JniArgumentValue (native_serialNumber);
				__args [11] = new JniArgumentValue (native_sig);
				__args [12] = new JniArgumentValue (native_sigAlg);
				__args [13] = new JniArgumentValue (native_sigAlgName);
				__args [14] = new JniArgumentValue (native_sigAlgOld);
				__args [15] = new JniArgumentValue (startDate == null ? IntPtr.Zero : ((global::Java.Lang.Object) startDate).Handle);
				__args [16] = new JniArgumentValue (native_status);
				__args [17] = new JniArgumentValue (native_subjectName);
				__args [18] = new JniArgumentValue (native_tbsCert);
				__args [19] = new JniArgumentValue (version == null ? IntPtr.Zero : ((global::Java.Lang.Object) version).Handle);
				__args [20] = new JniArgumentValue (native_url);
				__args [21] = new JniArgumentValue (native_passPhrase);
				// Unlike the constructor, this calls a method on an object that already exists.
				// This object keeps its own handle, and the result arrives as a separate local
				// reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetObject returns the managed wrapper for that reference and takes the local
				// reference over, or returns null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// finally runs after the return expression has been evaluated, so these strings
				// are deleted only once the result is already wrapped.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_cert);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_error);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_issuerName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_keyUsage);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p12);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_privateKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serialNumber);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sig);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sigAlg);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sigAlgName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sigAlgOld);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_status);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_subjectName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tbsCert);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_url);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_passPhrase);
				// Keeps the five boxed arguments reachable until the Java copy call has finished,
				// as the constructor does.
				GC.KeepAlive (basicConst);
				GC.KeepAlive (createDate);
				GC.KeepAlive (endDate);
				GC.KeepAlive (startDate);
				GC.KeepAlive (version);
			}
		}

	}
}
