/*
 * Sort fields; each Description holds the field's text form.
 */
using System.ComponentModel;

namespace com.cyrodor.Access.Models
{
    public enum OrderBy
    {
        [Description("SUBMIT_DATETIME")]
        SUBMIT_DATETIME,
        [Description("ID")]
        ID
    }
}
