/*
 * Records which privacy policy version the user accepted and when, read from server JSON through
 * the base class's key map. It is read only: toPost and toPut throw NotSupportedException.
 */
using System;
using System.Collections.Generic;

using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
  public class PrivacyStatus : BaseIdentity
	{
    private const string PRIVACY_VERSION_API       = "PRIVACY_VERSION";

    private const string PRIVACY_CREATE_TIME_API = "MODIFIED";

    private const string ACCEPTED_PRIVACY_POLICY_API = "ACCEPTED_PRIVACY_POLICY";

    public string PrivacyVersion { get; set; }

    /// <summary>
    /// Filled from the MODIFIED key.
    /// </summary>
    public long UpdatedTime { get; set; }

    /// <summary>
    /// Defaults to true, so an answer without ACCEPTED_PRIVACY_POLICY counts as accepted.
    /// </summary>
    public bool AcceptedPrivacyPolicy { get; set; } = true;

    public PrivacyStatus() { }
    
    public PrivacyStatus(JSONObject json)
    {
      Parse(json);
    }

    protected override IDictionary<string, string> fieldMap()
    {
      var final = base.fieldMap();
      final[PRIVACY_VERSION_API] = "PrivacyVersion";
      final[PRIVACY_CREATE_TIME_API]             = "UpdatedTime";
      final[ACCEPTED_PRIVACY_POLICY_API]             = "AcceptedPrivacyPolicy";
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
