/*
 * Scan filter choice with explicit values 1 and 2, so default(ScanFilter), which is zero, names no
 * member.
 */
namespace AccessControl
{
    public enum ScanFilter
    {
        Primary = 1,
        Secondary = 2
    }
}
