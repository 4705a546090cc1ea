/*
 * Colon-wrapped string constants named for Google+, SAML and OAuth logins.
 */
namespace com.cyrodor.Access.Models
{
	public static class MODEL_CONST
	{
		public const string GPLUS = ":g+:";
		public const string SAML = ":ssosaml:";
		public const string OAUTH = ":oa:";
	}
}
