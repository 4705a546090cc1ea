/*
 * Builds a predicate that matches building-access rows whose UserId equals the user id given at
 * construction.
 */
namespace AccessControl
{
    using System;
    using System.Linq.Expressions;
    using com.cyrodor.Access.DB.Entity;
    using Messages;

    public class BuildingAccessByUserQuery : IPredicateBuilder<BuildingAccessEntity>
    {
        public BuildingAccessByUserQuery(long userId)
        {
            A = userId;
        }

        public Expression<Func<BuildingAccessEntity, bool>> Build(bool ignoreLogger = false)
        {
            ParameterExpression parameterExpression = Expression.Parameter(typeof(BuildingAccessEntity), LogMessages.H());
            // Assembles param.UserId == A by hand: the getter of UserId is compared with the
            // private field A, read from this instance held as a constant, so the id is fetched
            // whenever the predicate is evaluated; ignoreLogger is not used.
            return Expression.Lambda<Func<BuildingAccessEntity, bool>>(Expression.Equal(Expression.Property(parameterExpression, typeof(BuildingAccessEntity).GetMethod("get_UserId")), Expression.Field(Expression.Constant(this, typeof(BuildingAccessByUserQuery)), typeof(BuildingAccessByUserQuery).GetField("A", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance))), new ParameterExpression[] { parameterExpression });
        }

        private readonly long A;
    }
}
