/*
 * Provides a static Link method whose body is empty, so calling it does nothing.
 */
using Cyteno.Core.JSON;
using Cyteno.Core.Extensions;
using Cyteno.Core.Utils;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace App.Auth
{
    public static class ModuleLinker
    {
        public static void Link()
        {
        }
    }
}
