/*
 * Sort direction, with each value's Description text equal to its name.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
    public enum Order
    {
        [Description("ASC")]
        ASC,
        [Description("DESC")]
        DESC
    }
}
