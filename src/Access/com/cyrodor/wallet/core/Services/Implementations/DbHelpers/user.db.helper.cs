/*
 * Fetches the active user by calling, through reflection, a method that getDb looks up by the name
 * "GetActiveUser".
 */
using System.Reflection;
using com.cyrodor.Access.Models;

namespace com.cyrodor.wallet.core.Services.Implementations.DbHelpers;

public class UserDbHelper : DatabaseImpl
{
    [ObfuscationAttribute(Feature = "stringencryption", Exclude = true, ApplyToMembers = true)]
    public User getActiveUser(bool throwIfNull = false)
    {
        var method = getDb<User>("GetActiveUser");
        // Item1 is invoked on Item2 with throwIfNull as its only argument, and a null result
        // passes the cast unchanged.
        return (User)method.Item1.Invoke(method.Item2, new object[]
        {
            throwIfNull
        });
    }
}
