/*
 * Declares three enumerations with default zero-based values: LevelKind has eight members,
 * StatusKind five and ViewMode three.
 */
namespace Enumerations
{
    enum LevelKind
    {
        Alpha,
        AlphaLower,
        Bravo,
        BravoLower,
        Charlie,
        CharlieLower,
        Delta,
        DeltaLower
    }
    enum StatusKind
    {
        Alpha,
        AlphaLower,
        Bravo,
        BravoLower,
        Charlie
    }
    public enum ViewMode
    {
        Alpha,
        AlphaLower,
        Bravo
    }
}
