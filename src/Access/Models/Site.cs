using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// A company's site: the building systems the signed-in user reaches there, and the site's
    /// contact.
    /// </summary>
    public class Site
    {
        public IList<BuildingSystem> BuildingSystems { get; set; } = new List<BuildingSystem>();

        public string ContactEmail { get; set; }

        public string PrimaryContact { get; set; }
    }
}
