using System;

namespace com.cyrodor.Access.Server.Models
{
    /// <summary>
    /// The state of an organisation (used by CredentialPage.getSamlAccount): read from the
    /// stored company's status by name.
    /// </summary>
    public enum OrgStatus
    {
        None,
        Available,
        Revoked,
        Expired
    }

    /// <summary>
    /// An organisation the sign-in may go to: its id, name and state.
    /// </summary>
    public class Organization
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public OrgStatus Status { get; set; }

        public static Organization From(com.cyrodor.Access.Models.Company company)
        {
            OrgStatus status;
            if (!Enum.TryParse(company.Status ?? string.Empty, true, out status))
            {
                status = OrgStatus.None;
            }
            return new Organization { ID = company.ID, Name = company.Name, Status = status };
        }
    }
}
