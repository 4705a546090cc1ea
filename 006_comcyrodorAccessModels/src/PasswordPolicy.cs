using System.Collections.Generic;

using Cyteno.Core.JSON;

#pragma warning disable 1591

namespace com.cyrodor.Access.Models
{
  /// <summary>
  /// Both the EnumMember texts and the numbers reach the wire. Keep both stable.
  /// </summary>
  public enum PasswordValidationResult
  {
    [System.Runtime.Serialization.EnumMember(Value = "VALID")]
    Valid = 0,
    [System.Runtime.Serialization.EnumMember(Value = "PASSWORD_MIN_LENGTH_ERROR")]
    PasswordMinLengthError = 1,
    [System.Runtime.Serialization.EnumMember(Value = "PASSWORD_ALPHA_NUMERIC_REQUIRED_ERROR")]
    PasswordAlphaNumericRequiredError = 2,
    [System.Runtime.Serialization.EnumMember(Value = "PASSWORD_MIXED_CASE_REQUIRED_ERROR")]
    PasswordMixedCaseRequiredError = 3,
    [System.Runtime.Serialization.EnumMember(Value = "PASSWORD_SPECIAL_CHAR_REQUIRED_ERROR")]
    PasswordSpecialCharRequiredError = 4,
    [System.Runtime.Serialization.EnumMember(Value = "PASSWORD_SEQUENTIAL_CHARACTERS_ERROR")]
    PasswordSequentialCharactersError = 5,
    [System.Runtime.Serialization.EnumMember(Value = "PASSWORD_EMPTY")]
    PasswordEmpty = 6,
    [System.Runtime.Serialization.EnumMember(Value = "PASSWORD_PREVENT_USERNAME")]
    PasswordPreventUsername = 7,
    [System.Runtime.Serialization.EnumMember(Value = "PASSWORD_PREVENT_KEYWORDS")]
    PasswordPreventKeywords = 8
  }

  public class PasswordValidationStatus
  {
    public PasswordValidationResult passwordValidationResult { get; set; }

    /// <summary>
    /// Defaults to 8 unless set. It is separate from PasswordPolicy.MinLength.
    /// </summary>
    public int passwordMinLength { get; set; } = 8;
  }

  public class PasswordPolicy : BaseIdentity
	{
    public const string PASSWORD_ALLOW_SEQUENTIAL_CHARACTERS_API = "PASSWORD_ALLOW_SEQUENTIAL_CHARACTERS";

    public const string PASSWORD_MAX_RETRIES_API                 = "PASSWORD_MAX_RETRIES";

    public const string PASSWORD_MIN_LENGTH_API                  = "PASSWORD_MIN_LENGTH";

    /// <summary>
    /// The key text is spelled "NUMBERIC", and the property copies that spelling. fieldMap finds
    /// properties by these exact strings, so correcting a spelling on one side breaks the mapping.
    /// </summary>
    public const string PASSWORD_REQUIRE_ALPHA_NUMBERIC_CHARACTERS_API = "PASSWORD_REQUIRE_ALPHA_NUMBERIC_CHARACTERS";

    public const string PASSWORD_REQUIRE_MIXED_CASE_API = "PASSWORD_REQUIRE_MIXED_CASE";

    /// <summary>
    /// The constant name says special characters, but the key text is PASSWORD_REQUIRE_PUNCTUATION.
    /// </summary>
    public const string PASSWORD_REQUIRE_SPECIAL_CHARACTERS_API = "PASSWORD_REQUIRE_PUNCTUATION";
    
    public bool AllowSequentialCharaters { get; set; }

    public int MaxRetries { get; set; }

    public int MinLength { get; set; }

    public bool RequireAlphaNumbericCharacters { get; set; }

    public bool RequireMixedCase { get; set; }

    public bool RequireSpecialCharacters { get; set; }

    /// <summary>
    /// Each string value must match a property name exactly, including "AllowSequentialCharaters".
    /// </summary>
    protected override IDictionary<string, string> fieldMap()
    {
      var final = base.fieldMap();
      final[PASSWORD_ALLOW_SEQUENTIAL_CHARACTERS_API] = "AllowSequentialCharaters";
      final[PASSWORD_MAX_RETRIES_API]                 = "MaxRetries";
      final[PASSWORD_MIN_LENGTH_API]                  = "MinLength";
      final[PASSWORD_REQUIRE_ALPHA_NUMBERIC_CHARACTERS_API] = "RequireAlphaNumbericCharacters";
      final[PASSWORD_REQUIRE_MIXED_CASE_API]          = "RequireMixedCase";
      final[PASSWORD_REQUIRE_SPECIAL_CHARACTERS_API]  = "RequireSpecialCharacters";
      return final;
    }
  }
}
