using System.ComponentModel;
using Newtonsoft.Json;
using com.cyrodor.Access.CoreUtils;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The Description text matches the member name.
    /// </summary>
    public enum Order
    {
        [Description("ASC")]
        ASC,
        [Description("DESC")]
        DESC
    }
}
