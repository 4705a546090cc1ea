/*
 * Binds a Java interface whose sole member is an int, exposed here as the get-only Bit property.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Base {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.base']/interface[@name='Flags']"
	[Register ("com/cyrodor/swdk/auth/v2/entities/base/Flags", "", "Com.Cyrodor.Swdk.Auth.V2.Entities.Base.IFlagsInvoker")]
	public partial interface IFlags : IJavaObject, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.base']/interface[@name='Flags']/method[@name='getBit' and count(parameter)=0]"
		int Bit {
			[Register ("getBit", "()I", "GetGetBitHandler:Com.Cyrodor.Swdk.Auth.V2.Entities.Base.IFlagsInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
			get;
		}

	}
}
