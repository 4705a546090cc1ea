/*
 * A saved filter record that extends Identity with an owner user id, created and modified times, a
 * default flag and a name.
 */
using System;
namespace com.cyrodor.Access.Models
{
    public interface IFilterInfo : Identity
    {
        long UserID { get; set; }
        DateTime CreatedDate { get; set; }
        DateTime ModifiedDate { get; set; }
        bool IsDefault { get; set; }
        string Name { get; set; }
    }
}
