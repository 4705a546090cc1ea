/*
 * Parameterless delegate type that IScanner's two scan events use.
 */
namespace AccessControl
{
    public delegate void ScanCallback();
}
