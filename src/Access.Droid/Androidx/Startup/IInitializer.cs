/*
 * Binds a Java generic interface with one type parameter T. Create builds an object from a
 * Context, and Dependencies lists the classes it relies on. Because Java erases T, the C# side
 * sees only Java.Lang.Object.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Androidx.Startup {
	// Metadata.xml XPath interface reference: path="/api/package[@name='androidx.startup']/interface[@name='Initializer']"
	[Register ("androidx/startup/Initializer", "", "Androidx.Startup.IInitializerInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public partial interface IInitializer : IJavaObject, IJavaPeerable {

		// Create's JNI signature returns java.lang.Object, so callers must cast the result to the
		// expected type themselves. The Context argument is declared non-nullable.
		[Register ("create", "(Landroid/content/Context;)Ljava/lang/Object;", "GetCreate_Landroid_content_Context_Handler:Androidx.Startup.IInitializerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::Java.Lang.Object Create (global::Android.Content.Context p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.startup']/interface[@name='Initializer']/method[@name='dependencies' and count(parameter)=0]"
		[Register ("dependencies", "()Ljava/util/List;", "GetDependenciesHandler:Androidx.Startup.IInitializerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		global::System.Collections.Generic.IList<global::Java.Lang.Class> Dependencies ();

	}
}
