/*
 * MappingTo target entry: destination property name plus optional value converter.
 */
using System;

namespace com.cyrodor.Access.Models
{
    public class DestinationObjectMapping
    {
        public String PropertyName { get; set; }

        public Func<object, object> PropertyValueConverter { get; set; }
    }
}
