namespace AccessControl {
    /// <summary>
    /// Holds no members.
    /// </summary>
    public class UserTokenService {
    }
}
