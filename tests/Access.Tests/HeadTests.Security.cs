using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using com.cyrodor.Access.Droid;
using Platform;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The security service the start registers (SecurityServiceAndroid): the key material of
    /// the app's setting encryption (StringEncryption) is saved once and loaded after a restart.
    /// </summary>
    [Collection("Forms")]
    public class HeadSecurityTests
    {
        /// <summary>A new process state: the app and the Android stand-in loaded again, sharing only the disk.</summary>
        sealed class Restart : AssemblyLoadContext
        {
            protected override Assembly Load(AssemblyName name)
            {
                var file = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
                return File.Exists(file) ? LoadFromAssemblyPath(file) : null;
            }
        }

        [Fact]
        public void A_setting_encrypted_before_a_restart_decrypts_after_it()
        {
            new MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer).OnCreate();
            var stored = "http://127.0.0.1:8001".Encrypt();

            var restart = new Restart();
            var application = restart.LoadFromAssemblyName(typeof(MainApplication).Assembly.GetName()).GetType(typeof(MainApplication).FullName);
            var transfer = application.GetConstructors()[0].GetParameters()[1].ParameterType;
            application.GetMethod("OnCreate").Invoke(Activator.CreateInstance(application, IntPtr.Zero, Enum.Parse(transfer, "DoNotTransfer")), null);
            var encryption = restart.LoadFromAssemblyName(typeof(StringEncryption).Assembly.GetName()).GetType(typeof(StringEncryption).FullName);

            Assert.NotSame(typeof(StringEncryption), encryption);
            Assert.Equal("http://127.0.0.1:8001", encryption.GetMethod("Decrypt").Invoke(null, new object[] { stored }));
        }
    }
}
