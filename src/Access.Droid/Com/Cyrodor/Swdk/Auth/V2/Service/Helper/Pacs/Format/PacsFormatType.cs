/*
 * Exposes the Java enum PacsFormatType to C# as a sealed Java.Lang.Enum wrapper, with one static
 * property per Java constant from NAmagS10401 through Unknown, plus valueOf and values. Each
 * property reads its Java static field over JNI on every access and wraps the returned reference,
 * so the constants come from the Java side rather than from any C# list. All JNI lookups go
 * through the one static _members table, keyed by the Java class name. Callers can pick a constant
 * directly, look one up with ValueOf by its exact Java name, or enumerate all of them with Values.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']"
    [global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType", DoNotGenerateAcw=true)]
    public sealed unsafe class PacsFormatType : global::Java.Lang.Enum
    {

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_AMAG_S10401']"
        [Register ("N_AMAG_S10401")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NAmagS10401 {
            // The properties are independent and can be read in any order; no property depends on
            // another having been read first.
            get {
                // The field id is the Java constant name, a dot, and the JNI descriptor of the
                // enum type; a typo in either part only shows up as a lookup failure at run time.
                const string __id = "N_AMAG_S10401.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                // GetObjectValue gives a fresh local reference, and TransferLocalRef moves it into
                // the returned wrapper, so the getter leaks nothing and needs no DeleteLocalRef of
                // its own.
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_AMAG_S10401_WITH_FACILITY']"
        [Register ("N_AMAG_S10401_WITH_FACILITY")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NAmagS10401WithFacility {
            get {
                // C# drops the underscores but Java keeps them, so the matching ValueOf argument
                // is "N_AMAG_S10401_WITH_FACILITY", not the property name. It is a separate field
                // from NAmagS10401 above.
                const string __id = "N_AMAG_S10401_WITH_FACILITY.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_AWID26']"
        [Register ("N_AWID26")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NAwid26 {
            get {
                // ValueOf("N_AWID26") resolves the same Java constant this getter reads, and
                // Name() on the result returns that same string.
                const string __id = "N_AWID26.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_AWID37_P10004']"
        [Register ("N_AWID37_P10004")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NAwid37P10004 {
            get {
                // Nothing is cached here: each read of NAwid37P10004 makes a new JNI field access
                // and a new wrap step, so a hot loop may want to hold the result in a local
                // variable.
                const string __id = "N_AWID37_P10004.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_CASI40_NO_FACILITY']"
        [Register ("N_CASI40_NO_FACILITY")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NCasi40NoFacility {
            get {
                // The Java name is "N_CASI40_NO_FACILITY"; its suffix words become NoFacility in
                // the C# property, so ValueOf needs the underscored upper-case form.
                const string __id = "N_CASI40_NO_FACILITY.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_CASI_C10106']"
        [Register ("N_CASI_C10106")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NCasiC10106 {
            get {
                // Pass "N_CASI_C10106" to ValueOf to reach this constant by name; passing
                // "NCasiC10106" instead makes Java throw.
                const string __id = "N_CASI_C10106.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_CASI_GE_PROX']"
        [Register ("N_CASI_GE_PROX")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NCasiGeProx {
            get {
                // The same read-and-wrap step as the other constants; the Java name for ValueOf is
                // "N_CASI_GE_PROX".
                const string __id = "N_CASI_GE_PROX.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_CUSTOM_FORMAT']"
        [Register ("N_CUSTOM_FORMAT")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NCustomFormat {
            get {
                // The Java name is "N_CUSTOM_FORMAT". Like every constant here, its identity comes
                // only from the Java class; C# holds no value of its own for it.
                const string __id = "N_CUSTOM_FORMAT.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_FARPOINTE2']"
        [Register ("N_FARPOINTE2")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NFarpointe2 {
            get {
                // NFarpointe2 and NFarpointe26 are separate Java fields, "N_FARPOINTE2" and
                // "N_FARPOINTE26", so choosing the wrong property silently selects the other
                // constant.
                const string __id = "N_FARPOINTE2.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_FARPOINTE26']"
        [Register ("N_FARPOINTE26")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NFarpointe26 {
            get {
                // The Java name is "N_FARPOINTE26"; compare it with NFarpointe2 above, which
                // differs only by the trailing digit.
                const string __id = "N_FARPOINTE26.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID26']"
        [Register ("N_HID26")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid26 {
            get {
                // The Java name is "N_HID26". It is a distinct constant from NHid26H10301, even
                // though the two names share a prefix.
                const string __id = "N_HID26.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID26_H10301']"
        [Register ("N_HID26_H10301")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid26H10301 {
            get {
                // Use the Java name "N_HID26_H10301" for ValueOf lookups; Ordinal() on the result
                // gives its position in Java declaration order.
                const string __id = "N_HID26_H10301.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID32']"
        [Register ("N_HID32")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid32 {
            get {
                // The Java name is "N_HID32"; it is one of three constants starting with N_HID32,
                // alongside NHid32H10348 and NHid32K11101.
                const string __id = "N_HID32.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID32_H10348']"
        [Register ("N_HID32_H10348")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid32H10348 {
            get {
                // The Java name is "N_HID32_H10348". Reading the property twice goes to Java
                // twice, so compare constants with Equals rather than relying on C# reference
                // equality of the wrappers.
                const string __id = "N_HID32_H10348.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID32_K11101']"
        [Register ("N_HID32_K11101")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid32K11101 {
            get {
                // The Java name is "N_HID32_K11101"; the K in the suffix is upper case in both the
                // Java and the C# spelling.
                const string __id = "N_HID32_K11101.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID33']"
        [Register ("N_HID33")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid33 {
            get {
                // The Java name is "N_HID33". NHid33D10202 below is a separate constant, not a
                // variant the runtime maps to this one.
                const string __id = "N_HID33.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID33_D10202']"
        [Register ("N_HID33_D10202")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid33D10202 {
            get {
                // The Java name is "N_HID33_D10202"; it shares its numeric tail with NHid36C10202,
                // but the two are different fields.
                const string __id = "N_HID33_D10202.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID34']"
        [Register ("N_HID34")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid34 {
            get {
                // The Java name is "N_HID34". Four constants share this prefix: this one plus the
                // C10001, H10306 and N10002 variants.
                const string __id = "N_HID34.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID34_C10001']"
        [Register ("N_HID34_C10001")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid34C10001 {
            get {
                // The Java name is "N_HID34_C10001"; ValueOf needs the underscore before C10001.
                const string __id = "N_HID34_C10001.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID34_H10306']"
        [Register ("N_HID34_H10306")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid34H10306 {
            get {
                // The Java name is "N_HID34_H10306"; it is read and wrapped exactly like its
                // neighbours.
                const string __id = "N_HID34_H10306.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID34_N10002']"
        [Register ("N_HID34_N10002")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid34N10002 {
            get {
                // The Java name is "N_HID34_N10002". Note the inner N after the underscore, which
                // ValueOf needs in upper case.
                const string __id = "N_HID34_N10002.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID35']"
        [Register ("N_HID35")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid35 {
            get {
                // The Java name is "N_HID35"; the two HID35 variants below are separate fields.
                const string __id = "N_HID35.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID35_C1000']"
        [Register ("N_HID35_C1000")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid35C1000 {
            get {
                // The Java name is "N_HID35_C1000", with a four-digit suffix unlike most of its
                // neighbours; NHID35C1000Expanded is a different constant.
                const string __id = "N_HID35_C1000.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID35_C1000_Expanded']"
        [Register ("N_HID35_C1000_Expanded")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHID35C1000Expanded {
            get {
                // The Java name mixes case: "N_HID35_C1000_Expanded". ValueOf is case-sensitive,
                // so "N_HID35_C1000_EXPANDED" does not find this constant; the C# property also
                // keeps HID in capitals.
                const string __id = "N_HID35_C1000_Expanded.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID36_A17601']"
        [Register ("N_HID36_A17601")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid36A17601 {
            get {
                // The Java name is "N_HID36_A17601"; it is one of four HID36 constants here.
                const string __id = "N_HID36_A17601.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID36_C10202']"
        [Register ("N_HID36_C10202")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid36C10202 {
            get {
                // The Java name is "N_HID36_C10202"; it shares its suffix with NHid33D10202 but is
                // a separate constant.
                const string __id = "N_HID36_C10202.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID36_H11601']"
        [Register ("N_HID36_H11601")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid36H11601 {
            get {
                // The Java name is "N_HID36_H11601"; the Expanded variant below is its own field,
                // not an alias.
                const string __id = "N_HID36_H11601.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID36_H11601_Expanded']"
        [Register ("N_HID36_H11601_Expanded")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHID36H11601Expanded {
            get {
                // The Java name is "N_HID36_H11601_Expanded", lower-case tail included, like the
                // HID35 Expanded constant; the C# property keeps HID upper case.
                const string __id = "N_HID36_H11601_Expanded.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID37']"
        [Register ("N_HID37")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid37 {
            get {
                // The Java name is "N_HID37"; five further constants start with N_HID37_, and each
                // is a separate Java field.
                const string __id = "N_HID37.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID37_H10302']"
        [Register ("N_HID37_H10302")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid37H10302 {
            get {
                // The Java name is "N_HID37_H10302", which differs from NHid37H10304 only in its
                // last digit.
                const string __id = "N_HID37_H10302.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID37_H10304']"
        [Register ("N_HID37_H10304")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid37H10304 {
            get {
                // The Java name is "N_HID37_H10304"; it is read the same way as H10302 above.
                const string __id = "N_HID37_H10304.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID37_H1030X']"
        [Register ("N_HID37_H1030X")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid37H1030x {
            get {
                // The Java name ends in a capital X, "N_HID37_H1030X", while the C# property ends
                // in a lower-case x; use the Java spelling with ValueOf.
                const string __id = "N_HID37_H1030X.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID37_P10004']"
        [Register ("N_HID37_P10004")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid37P10004 {
            get {
                // The Java name is "N_HID37_P10004". NAwid37P10004 carries the same suffix but is
                // a different constant.
                const string __id = "N_HID37_P10004.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID37_S10701']"
        [Register ("N_HID37_S10701")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid37S10701 {
            get {
                // The Java name is "N_HID37_S10701"; Name() on the wrapper returns exactly this
                // string.
                const string __id = "N_HID37_S10701.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID40']"
        [Register ("N_HID40")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid40 {
            get {
                // The Java name is "N_HID40"; like every getter here, it makes one JNI field read
                // per call.
                const string __id = "N_HID40.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID46']"
        [Register ("N_HID46")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid46 {
            get {
                // The Java name is "N_HID46"; it has no suffixed variant among these properties.
                const string __id = "N_HID46.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID48_1000']"
        [Register ("N_HID48_1000")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHid481000 {
            get {
                // The Java name is "N_HID48_1000". The C# property runs the digits together as
                // NHid481000, so the underscore only survives on the Java side.
                const string __id = "N_HID48_1000.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID_CUSTOM']"
        [Register ("N_HID_CUSTOM")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHidCustom {
            get {
                // The Java name is "N_HID_CUSTOM"; NHidWiegandCustom, NCustomFormat and NLFCustom
                // are separate constants.
                const string __id = "N_HID_CUSTOM.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID_U_1000']"
        [Register ("N_HID_U_1000")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHidU1000 {
            get {
                // The Java name is "N_HID_U_1000"; the lone U stays a separate underscored part in
                // Java.
                const string __id = "N_HID_U_1000.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HID_WIEGAND_CUSTOM']"
        [Register ("N_HID_WIEGAND_CUSTOM")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHidWiegandCustom {
            get {
                // The Java name is "N_HID_WIEGAND_CUSTOM", distinct from "N_HID_CUSTOM" above.
                const string __id = "N_HID_WIEGAND_CUSTOM.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HONEYWELL']"
        [Register ("N_HONEYWELL")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHoneywell {
            get {
                // The Java name is "N_HONEYWELL"; NHONEYWELLQuadrakey is a separate field.
                const string __id = "N_HONEYWELL.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_HONEYWELL_Quadrakey']"
        [Register ("N_HONEYWELL_Quadrakey")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NHONEYWELLQuadrakey {
            get {
                // The Java name is "N_HONEYWELL_Quadrakey", with its mixed case kept. The C#
                // property keeps HONEYWELL in capitals rather than the NHoneywell style of the
                // constant above.
                const string __id = "N_HONEYWELL_Quadrakey.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_INDALA26']"
        [Register ("N_INDALA26")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NIndala26 {
            get {
                // The Java name is "N_INDALA26"; NIndala2640134 below is a separate constant.
                const string __id = "N_INDALA26.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_INDALA26_40134']"
        [Register ("N_INDALA26_40134")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NIndala2640134 {
            get {
                // The Java name is "N_INDALA26_40134". The suffix is all digits, so the C# name
                // NIndala2640134 joins the two numbers and hides the boundary.
                const string __id = "N_INDALA26_40134.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_LF_Custom']"
        [Register ("N_LF_Custom")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NLFCustom {
            get {
                // The Java name is "N_LF_Custom", with a mixed-case tail; "N_LF_CUSTOM" would not
                // match in ValueOf.
                const string __id = "N_LF_Custom.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_LF_GENERIC_WIEGAND_BITSTREAM']"
        [Register ("N_LF_GENERIC_WIEGAND_BITSTREAM")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NLfGenericWiegandBitstream {
            get {
                // The Java name is "N_LF_GENERIC_WIEGAND_BITSTREAM", the longest constant name
                // here; ValueOf needs every underscore.
                const string __id = "N_LF_GENERIC_WIEGAND_BITSTREAM.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_TOUCHCOM37_T12201']"
        [Register ("N_TOUCHCOM37_T12201")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NTouchcom37T12201 {
            get {
                // The Java name is "N_TOUCHCOM37_T12201"; it is read and wrapped like every other
                // constant.
                const string __id = "N_TOUCHCOM37_T12201.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='N_XCEEDID40_RS2']"
        [Register ("N_XCEEDID40_RS2")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType NXceedid40Rs2 {
            get {
                // The Java name is "N_XCEEDID40_RS2"; its trailing digit belongs to the RS2 part.
                const string __id = "N_XCEEDID40_RS2.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/field[@name='UNKNOWN']"
        [Register ("UNKNOWN")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType Unknown {
            get {
                // The Java name is "UNKNOWN", the only constant here without the N_ prefix. Which
                // code returns it is decided in Java; this getter only reads the field.
                const string __id = "UNKNOWN.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// JNI class handle for the Java PacsFormatType class, shared with other binding code in
        /// this assembly. The handle belongs to _members, so callers must not delete it.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to de facto standard that Xamarin.Android users expect.")]
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Supplies the base class with this type's member table, the same one every getter
            // above uses.
            get { return _members; }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to de facto standard that Xamarin.Android users expect.")]
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // Returns the same handle as class_ref; the base Java.Lang.Object reads it to identify
            // the Java class bound at this level.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to de facto standard that Xamarin.Android users expect.")]
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // Managed counterpart of ThresholdClass, naming PacsFormatType itself.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The only constructor, and it is internal. Wrappers are made around references Java
        /// returns, for example through the getters' GetObject calls, never by C# code creating new
        /// constants.
        /// </summary>
        internal PacsFormatType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;", "")]
        public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType ValueOf (string value)
        {
            // Looks up a constant by its exact, case-sensitive Java name. "N_HID26" yields NHid26,
            // but the C# name "NHid26" is not a Java constant, so valueOf throws
            // IllegalArgumentException, raised in C# as a Java exception.
            const string __id = "valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
            // Marshals the string into a new Java string held by a local reference. The finally
            // block deletes it whether or not valueOf throws, so repeated failed lookups do not
            // pile up references.
            var native_value = JNIEnv.NewString (value);
            try {
                // Space for exactly one JNI argument, matching valueOf's single String parameter;
                // it lives on the stack only for this call.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_value);
                // A static call, so there is no instance argument; the id string pairs the method
                // name with its full JNI descriptor.
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                // The result's local reference is handed to the wrapper, which leaves native_value
                // as the only reference this method must free.
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='PacsFormatType']/method[@name='values' and count(parameter)=0]"
        [Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;", "")]
        public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType[] Values ()
        {
            // Java's values() builds a fresh array on each call in Java declaration order, and the
            // property order here does not necessarily reflect that order.
            const string __id = "values.()[Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType;";
            // The argument pointer is null because values() takes no parameters.
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
            // GetArray copies the Java array into a new managed PacsFormatType[] of wrappers and
            // takes over the array's local reference; changing the managed array does not change
            // the Java one.
            return (global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.PacsFormatType));
        }

        /// <summary>
        /// One table per type, keyed by the JNI class name. It is built once during type
        /// initialization and used for every field and method lookup above.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to de facto standard that Xamarin.Android users expect.")]
        private static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/service/helper/pacs/format/PacsFormatType", typeof (PacsFormatType));
    }
}
