// Stand-in for ObjectDumper.NET's ObjectDumper.Dump (the package is not served here): writes an
// object's public properties, and those of the objects and lists they hold, as indented text.
using System;
using System.Collections;
using System.Reflection;
using System.Text;

public static class ObjectDumper
{
    private const int MaxDepth = 8;

    public static string Dump(object element)
    {
        var builder = new StringBuilder();
        write(builder, element, 0);
        return builder.ToString();
    }

    private static void write(StringBuilder builder, object value, int depth)
    {
        if (value == null)
        {
            builder.Append("null");
            return;
        }

        var type = value.GetType();
        if (value is string text)
        {
            builder.Append('"').Append(text).Append('"');
            return;
        }
        if (type.IsPrimitive || type.IsEnum || value is decimal || value is DateTime || value is TimeSpan || value is Guid)
        {
            builder.Append(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            return;
        }
        if (value is byte[] bytes)
        {
            builder.Append(BitConverter.ToString(bytes).Replace("-", string.Empty));
            return;
        }
        if (depth >= MaxDepth)
        {
            builder.Append("{ ").Append(type.Name).Append(" }");
            return;
        }

        var indent = new string(' ', (depth + 1) * 2);
        if (value is IEnumerable items)
        {
            builder.Append('[');
            var any = false;
            foreach (var item in items)
            {
                builder.Append(any ? "," : string.Empty).AppendLine().Append(indent);
                write(builder, item, depth + 1);
                any = true;
            }
            if (any)
            {
                builder.AppendLine().Append(' ', depth * 2);
            }
            builder.Append(']');
            return;
        }

        builder.Append("{ ").Append(type.Name);
        foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (!property.CanRead || property.GetIndexParameters().Length > 0)
            {
                continue;
            }

            object propertyValue;
            try
            {
                propertyValue = property.GetValue(value, null);
            }
            catch (Exception e)
            {
                propertyValue = e.GetBaseException().GetType().Name;
            }

            builder.AppendLine().Append(indent).Append(property.Name).Append(" = ");
            write(builder, propertyValue, depth + 1);
        }
        builder.AppendLine().Append(' ', depth * 2).Append('}');
    }
}
