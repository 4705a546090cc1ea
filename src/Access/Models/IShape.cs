/*
 * A shape contract whose FindPoint returns a bool for a point x, y and an accuracy value.
 */
namespace com.cyrodor.Access.Models
{
    public interface IShape
    {
        bool FindPoint(double x, double y, double accuracy);
    }
}
