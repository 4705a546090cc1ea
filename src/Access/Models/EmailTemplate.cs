/*
 * Email template record that maps the CONTENT, SUBJECT, TYPE and SUBJECT_TYPE server keys onto its
 * four text properties, on top of the base class's key map.
 */
using System.Collections.Generic;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
  public class EmailTemplate : BaseIdentity
  {
    public const string CONTENT_API = "CONTENT";
    public const string SUBJECT_API = "SUBJECT";
    public const string TYPE_API = "TYPE";
    public const string SUBJECT_TYPE_API = "SUBJECT_TYPE";
    
    public string Content { get; set; }
    
    public string Subject { get; set; }
    
    public string Type { get; set; }
    
    public string SubjectType { get; set; }

    protected override IDictionary<string, string> fieldMap()
    {
      // Starts from the base map so that inherited keys stay mapped alongside these four.
      IDictionary<string, string> keyMap = base.fieldMap();
      keyMap[CONTENT_API] = nameof(Content);
      keyMap[SUBJECT_API] = nameof(Subject);
      keyMap[TYPE_API] = nameof(Type);
      keyMap[SUBJECT_TYPE_API] = nameof(SubjectType);
      return keyMap;
    }
  }
}
