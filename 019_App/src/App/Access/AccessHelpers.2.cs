namespace App.Access
{
    /// <summary>
    /// Holds no members; extension helpers can be added here.
    /// </summary>
    public static class AccessHelpers
    {
    }
}
