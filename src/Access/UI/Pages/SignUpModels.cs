using System;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// What the server answers a sign-up with: the one-time code it sent, where to, and the
    /// pending registration it stands for.
    /// </summary>
    public class RequestVerificationOTPModel
    {
        public string SubId { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string TargetName { get; set; }
        public string TokenId { get; set; }
        public string UniqueId { get; set; }
        public string TokenType { get; set; }
        public string CountryName { get; set; }
        public string DestinationationInfo { get; set; }
    }

    /// <summary>
    /// The code the user typed on the OTP page and the request it answers.
    /// </summary>
    public class OTPResult
    {
        public string VerificationProcessType { get; set; }
        public string Code { get; set; }
        public string TokenId { get; set; }
        public string UniqueId { get; set; }
    }

    /// <summary>
    /// The result a step of the sign-up gives back (null: the user left it).
    /// </summary>
    public class ProcessResult<T>
    {
        public T Data { get; set; }

        public ProcessResult(T data)
        {
            Data = data;
        }
    }

    /// <summary>
    /// The account a sign-up is to be merged with, and the server's state for the merge.
    /// </summary>
    public class ResponseMergeAccountData
    {
        public string UserName { get; set; }
        public string State { get; set; }
    }

    /// <summary>
    /// A step of the sign-up the app does not go on with.
    /// </summary>
    public class BlockLogicException : Exception
    {
        public BlockLogicException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The sign-up form's state: the country the user registers in.
    /// </summary>
    public class WalletSignUpVerificationPageViewModel
    {
        public SignUpCountry SelectedCountry { get; set; } = new SignUpCountry();
    }

    /// <summary>
    /// A country of the sign-up form: its calling code and the contract address the server
    /// keeps for it (empty when none).
    /// </summary>
    public class SignUpCountry
    {
        public string countryCode { get; set; } = "1";
        public string ContractAddress { get; set; }
    }
}
