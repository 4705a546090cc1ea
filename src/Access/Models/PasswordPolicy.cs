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

    public bool IsValid { get; set; }
    public bool IsMinimumLengthValid { get; set; }
    public bool IsMixLengthValid { get; set; }
    public bool IsAlphaNumberValid { get; set; }
    public bool IsSpecialSymbolValid { get; set; }
    public bool IsPwdAlreadyUsed { get; set; }
    public bool IsPasswordExpired { get; set; }

    /// <summary>
    /// One translated message for each rule the password breaks.
    /// </summary>
    public IList<string> ValidationMessages { get; set; } = new List<string>();

    /// <summary>
    /// True when the password breaks any rule: a length, mixed case, alphanumeric or symbol rule
    /// not met, or the password already used or expired.
    /// </summary>
    public bool PISNotValid
    {
      get
      {
        return !IsMinimumLengthValid || !IsMixLengthValid || !IsAlphaNumberValid || !IsSpecialSymbolValid
          || IsPwdAlreadyUsed || IsPasswordExpired;
      }
    }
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

    public const string PASSWORD_MAX_LENGTH_API = "PASSWORD_MAX_LENGTH";
    public const string PASSWORD_MIN_SIZE_VALUE_OK_API = "PASSWORD_MIN_SIZE_VALUE_OK";
    public const string PASSWORD_MAX_SIZE_VALUE_OK_API = "PASSWORD_MAX_SIZE_VALUE_OK";
    public const string PASSWORD_MIX_CHAR_VALUE_OK_API = "PASSWORD_MIX_CHAR_VALUE_OK";
    public const string PASSWORD_ALPHA_NUM_VALUE_OK_API = "PASSWORD_ALPHA_NUM_VALUE_OK";
    public const string PASSWORD_SPECIAL_SYMBOL_OK_API = "PASSWORD_SPECIAL_SYMBOL_OK";
    public const string PASSWORD_ALREADY_USED_API = "PASSWORD_ALREADY_USED";
    public const string PASSWORD_EXPIRATION_OK_API = "PASSWORD_EXPIRATION_OK";

    /// <summary>
    /// The minimum length; the same value as MinLength.
    /// </summary>
    public int MinValue
    {
      get { return MinLength; }
      set { MinLength = value; }
    }

    public int MaxValue { get; set; }

    /// <summary>
    /// The state of the account's current password as the organisation group answer gives it. A
    /// rule the answer leaves out counts as met.
    /// </summary>
    public bool MinSizeValueOK { get; set; } = true;
    public bool MaxSizeValueOK { get; set; } = true;
    public bool MixCharValueOK { get; set; } = true;
    public bool AlphaNumValueOK { get; set; } = true;
    public bool SpecialSymbolOK { get; set; } = true;
    public bool PwdAlreadyUsed { get; set; }
    public bool PwdExpirationOK { get; set; } = true;

    /// <summary>
    /// Reads the policy and the password state from the organisation group's answer.
    /// </summary>
    public void UpdateFromOrgGroup(JSONObject orgGroup)
    {
      Parse(orgGroup);
    }

    /// <summary>
    /// True when the password meets the username rule: it does not contain the username (case
    /// ignored). An empty username or password meets it.
    /// </summary>
    public bool IsPasswordContainedUserName(string userName, string password)
    {
      if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password)) return true;
      return password.IndexOf(userName, System.StringComparison.OrdinalIgnoreCase) < 0;
    }

    /// <summary>
    /// True when the password meets the keyword rule: it contains none of the keywords (case
    /// ignored).
    /// </summary>
    public bool IsPasswordContainedKeywords(string password, string[] keywords)
    {
      if (string.IsNullOrEmpty(password) || keywords == null) return true;
      foreach (var keyword in keywords)
      {
        if (!string.IsNullOrEmpty(keyword) && password.IndexOf(keyword, System.StringComparison.OrdinalIgnoreCase) >= 0) return false;
      }
      return true;
    }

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
      final[PASSWORD_MAX_LENGTH_API]                  = "MaxValue";
      final[PASSWORD_MIN_SIZE_VALUE_OK_API]           = "MinSizeValueOK";
      final[PASSWORD_MAX_SIZE_VALUE_OK_API]           = "MaxSizeValueOK";
      final[PASSWORD_MIX_CHAR_VALUE_OK_API]           = "MixCharValueOK";
      final[PASSWORD_ALPHA_NUM_VALUE_OK_API]          = "AlphaNumValueOK";
      final[PASSWORD_SPECIAL_SYMBOL_OK_API]           = "SpecialSymbolOK";
      final[PASSWORD_ALREADY_USED_API]                = "PwdAlreadyUsed";
      final[PASSWORD_EXPIRATION_OK_API]               = "PwdExpirationOK";
      return final;
    }
  }
}
