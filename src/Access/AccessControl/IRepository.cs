/*
 * Data access for models that carry an identity and are keyed by long ids. It offers single and
 * batch saves, listing scoped to a parent, and a cache that can be cleared.
 */
using System.Collections.Generic;
using System.Reflection;
namespace AccessControl
{
    /// <summary>
    /// The class constraint makes T a reference type, so any method returning T can return null.
    /// </summary>
    public interface IRepository<T> where T : class, com.cyrodor.Access.Models.Identity
    {
        [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        IList<T> GetAll();

        [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        T Get(long id);

        [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        T Save2222(T model);

        T delete(long id);

        IList<T> Save2222(IList<T> model);

        /// <summary>
        /// parentId is the long id of the parent whose children are listed.
        /// </summary>
        IList<T> listByParent(long parentId);

        [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        void ClearCache();
    }
}
