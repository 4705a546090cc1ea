/*
 * Lists three picker text alignments with fixed values 0 to 2.
 */
namespace com.cyrodor.Access.Const
{
    public enum PickerTextAlignment
    {
        Left = 0,
        Right = 1,
        Center = 2,
    }
}
