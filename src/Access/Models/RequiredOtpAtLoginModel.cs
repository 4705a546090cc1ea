/*
 * Pairs a RequiredOtpAtLoginEnum choice, kept as its enum name text through ToString, with a free
 * description string.
 */
namespace com.cyrodor.Access.Models
{
    public class RequiredOtpAtLoginModel
    {
        public string Name { get; set; }
        public string Description { get; set; }

        public RequiredOtpAtLoginModel(RequiredOtpAtLoginEnum name, string description)
        {
            this.Name = name.ToString();
            this.Description = description;
        }
    }
}
