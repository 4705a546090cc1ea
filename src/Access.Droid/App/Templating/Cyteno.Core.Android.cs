/*
 * Provides the base for Razor-style templates. A subclass implements Execute, which emits text
 * through WriteLiteral, Write and WriteAttribute into the writer that Render holds in a field for
 * the length of the call. RenderToString runs Render into a StringWriter and returns the collected
 * text. Non-literal values are HTML-encoded unless they are Action<TextWriter> delegates.
 */
#pragma warning disable 1591
namespace App.Templating
{
	using System;
	using System.IO;
	using System.Net;

	public abstract class TemplateBase
	{
    
		/// <summary>
		/// This is set only while Render runs. The instance write helpers dereference it, so
		/// calling them outside Render fails with a NullReferenceException.
		/// </summary>
		TextWriter output;
        
        
        public abstract void Execute();
        
        public string RenderToString()
        {
			using (var writer = new StringWriter())
			{
				Render(writer);
				return writer.ToString();
			}
		}
        
        public void Render(TextWriter writer)
        {
            output = writer;
            Execute();
            output = null;
        }

        protected void WriteLiteral(string text)
        {
            output.Write(text);
        }


        protected static void WriteLiteralTo(TextWriter writer, string text)
        {
            writer.Write(text);
        }

        protected void Write(object value)
        {
            WriteTo(output, value);
        }

		protected static void WriteTo(TextWriter writer, object value)
		{
			if(value == null)
			{
				return;
            }

            // A delegate value writes its own output without encoding, so nested fragments pass
            // through unescaped.
            var action = value as Action<TextWriter>;

            if (action != null)
            {
                action(writer);
            }
            else
            {
                writer.Write(WebUtility.HtmlEncode(value.ToString()));
            }
        }
        
        protected void WriteAttribute(string name, string prefix, string suffix, params System.Tuple<string, object, bool>[] values)
        {
            WriteAttributeTo(output, name, prefix, suffix, values);
        }
        
        protected static void WriteAttributeTo(TextWriter writer, string name, string prefix, string suffix, params System.Tuple<string, object, bool>[] values)
        {
            // With no values, the prefix and suffix are written back to back, so an empty
            // attribute still appears.
            if(values.Length == 0)
            {
                writer.Write(prefix);
                writer.Write(suffix);
            }
            else
            {
                var first = true;
                var wroteValue = false;
                
                for (var i = 0; i < values.Length; i++)
                {
                    var valuePrefix = values[i].Item1;
                    var value = values[i].Item2;
                    var isLiteral = values[i].Item3;
                    
                    if(value != null)
                    {
                        string stringValue;

                        // Booleans act as switches: true writes the attribute name as its value,
                        // so a name of checked yields checked, and false skips the entry.
                        var boolValue = value as bool?;

                        if (boolValue == true)
                        {
                            stringValue = name;
                        }
                        else if (boolValue == false)
                        {
                            continue;
                        }
                        else
                        {
                            stringValue = value as string;
                        }

                        // The first written value follows the attribute prefix instead of its own
                        // value prefix, so value prefixes appear only between values.
                        if (first)
                        {
                            writer.Write(prefix);
                            first = false;
                        }
                        else
                        {
                            writer.Write(valuePrefix);
                        }
                        
                        // Literal values are written as they are, and the others go through
                        // WriteTo and are HTML-encoded.
                        if (isLiteral)
                        {
                            writer.Write(stringValue ?? value);
                        }
                        else
                        {
                            WriteTo(writer, stringValue ?? value);
                        }

                        wroteValue = true;
                    }
                }
                
                // If every value was null or false, neither the prefix nor the suffix is written,
                // so the attribute is left out entirely.
                if(wroteValue)
                {
                    writer.Write(suffix);
                }
            }
        }
    }
}
#pragma warning restore 1591
