/*
 * Declares four enums and an exception-matching interface, with no behavior or shared state.
 */
#nullable enable

namespace App.Access;

/// <summary>
/// Values count from zero in order, so reordering members changes their numbers.
/// </summary>
public enum Phase
{
    Begin,
    Middle,
    End
}
public enum Direction
{
    Up,
    UpAlt,
    Down,
    DownAlt
}
public interface IExceptionMatcher
{
    bool Matches(global::System.Exception exception);
}
public enum OperationMode
{
    Primary,
    Secondary,
    Tertiary,
    Building,
    Offline
}
public enum Tier
{
    Alpha,
    AlphaAlt,
    Beta,
    BetaAlt,
    Gamma,
    GammaAlt,
    Delta
}
