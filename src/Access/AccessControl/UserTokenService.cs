namespace AccessControl {
    /// <summary>
    /// Holds no members.
    /// </summary>
    public partial class UserTokenService {
    }
}
