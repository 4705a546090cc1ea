using System;
using System.Collections.Generic;

using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
  /// <summary>
  /// Used only to read. toPost and toPut both throw NotSupportedException.
  /// </summary>
  public class PrivacyPolicy : BaseIdentity
  {
    private const string PRIVACY_VERSION_API = "PRIVACY_VERSION";

    private const string PRIVACY_DETAIL_API= "PRIVACY_DETAIL";


    public string PrivacyVersion { get; set; }

    public string PrivacyDetail { get; set; }

    /// <summary>
    /// Whether the policy is the one in force (CyroDor AboutPageViewModel keeps only those);
    /// set for the current policy the server hands out and for an accepted version.
    /// </summary>
    public bool IsActive { get; set; }

    public PrivacyPolicy() { }
    
    /// <summary>
    /// Parses at once, so the mapped values are set when construction ends.
    /// </summary>
    public PrivacyPolicy(JSONObject json)
    {
      Parse(json);
    }

    protected override IDictionary<string, string> fieldMap()
    {
      var final = base.fieldMap();
      final[PRIVACY_VERSION_API] = "PrivacyVersion";
      final[PRIVACY_DETAIL_API] = "PrivacyDetail";
      return final;
    }

    protected override JSONObject toPost()
    {
      throw new NotSupportedException("PrivacyPolicy is a special entity. Don't support ToPost in model.");
    }

    protected override JSONObject toPut()
    {
      throw new NotSupportedException("PrivacyPolicy is a special entity. Don't support ToPut in model.");
    }
  }
}
