/*
 * Validation progress and outcome, numbered implicitly from zero, with NotValidated first.
 */
namespace AccessUtilities
{
    public enum ValidationState
    {
        NotValidated,
        Validating,
        Valid,
        Invalid,
        Expired,
        loadedLocal
    }
}
