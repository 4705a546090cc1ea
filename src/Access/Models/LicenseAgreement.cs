/*
 * License agreement record for a building system, mapped from server JSON by the base class using
 * the key table in fieldMap.
 */
using System;

using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
  public class LicenseAgreement : CompanyIdentity
	{
    public const string AGREEMENT_API = "AGREEMENT";

    public const string BUILDING_SYSTEM_KEY_API = "BUILDING_SYSTEM_KEY";

    public const string LICENSE_AGREEMENT_KEY_API = "LICENSE_AGREEMENT_KEY";

    public const string RE_APPROVAL_TO_ALL_BUILDING_ACCESS_API = "RE_APPROVAL_TO_ALL_BUILDING_ACCESS";

    public const string TIMESTAMP_API = "TIMESTAMP";

    public const string TYPE_API = "TYPE";

    public const string STATUS_API = "STATUS";
    public long BuildingSystemKey { get; set; }

    public string Agreement { get; set; }

    public bool ReApproveBuildingAccess { get; set; }

    public string Type { get; set; }

    public DateTime Timestamp { get; set; }

    /// <summary>
    /// The server's LICENSE_AGREEMENT_KEY fills the inherited ID. Type stays the raw server string,
    /// with no enum conversion, unlike the coded fields of other models.
    /// </summary>
    protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
    {
      var final = base.fieldMap();
      final[LICENSE_AGREEMENT_KEY_API] = "ID";
      final[BUILDING_SYSTEM_KEY_API] = "BuildingSystemKey";
      final[AGREEMENT_API] = "Agreement";
      final[RE_APPROVAL_TO_ALL_BUILDING_ACCESS_API] = "ReApproveBuildingAccess";
      final[TYPE_API] = "Type";
      final[TIMESTAMP_API] = "Timestamp";
      return final;
    }
  }
}
