/*
 * Declares one method that returns an ItemInfo for an account, user, endpoint and method.
 */
namespace App.Auth {
	public interface IHeaderTokenProvider {
		/// <summary>
		/// Callers may omit token; it then defaults to null.
		/// </summary>
		ItemInfo getHeaderToken(long accountID, long userID, string endpoint, string method, string token = null);
	}
}
