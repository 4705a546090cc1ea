/*
 * Models an invitation notification read from JSON and parsed as soon as the constructor runs.
 * fieldMap links server keys to properties, sometimes under different names: USERNAME fills
 * AccountName and COMPANY_KEY fills CompanyId. parseCustom turns the ACTION and USER_STATUS
 * strings into enum values instead of copying them.
 */
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models {

	public class InvitationNotification : Base {

		#region Parameters
		public const string AUTHENTICATE_EMAIL = "em";
		public const string AUTHENTICATE_GOOGLE_PLUS = "g+";
		public const string AUTHENTICATE_SSO = "sso";
		#endregion

		#region fields
		private const string ACTION_INVITE = "invite";
		private const string ACTION_REINVITE = "reinvite";
		private const string STATUS_PENDING = "PENDING_ACCEPTANCE";
		private const string STATUS_ACCEPTED = "ACCEPTED";
		private const string STATUS_REJECTED = "REJECTED";
		#endregion

		#region API Fields
		public const string USERNAME_API = "USERNAME";
		public const string COMPANY_KEY_API = "COMPANY_KEY";
		public const string ACCOUNT_KEY_API = "ACCOUNT_KEY";
		public const string COMPANY_NAME_API = "COMPANY_NAME";
		public const string ACTION_API = "ACTION";
		public const string AUTHENTICATION_METHODS_API = "AUTHENTICATION_METHODS";
		public const string STATUS_API = "USER_STATUS";
		#endregion

		#region Properties
		public string AccountName { get; set;}
		public long AccountId { get; set;}
		public long CompanyId { get; set;}
		public string CompanyName { get; set;}
		public InvitationAction InviteAction { get; set;}
		public string AuthenticationMethods { get; set;}
		public InvitationStatus Status { get; set; }
		#endregion

		public InvitationNotification(JSONObject json) {
			this.Parse (json);
		}

		protected override IDictionary<string, string> fieldMap() {
			var map = base.fieldMap ();
			map [USERNAME_API] = nameof (AccountName);
			map [COMPANY_KEY_API] = nameof (CompanyId);
			map [ACCOUNT_KEY_API] = nameof (AccountId);
			map [COMPANY_NAME_API] = nameof (CompanyName);
			map [ACTION_API] = nameof (InviteAction);
			map [AUTHENTICATION_METHODS_API] = nameof (AuthenticationMethods);
			map [STATUS_API] = nameof (Status);
			return map;
		}

		/// <summary>
		/// Neither custom branch fails on unexpected input. Any ACTION other than exactly "invite"
		/// becomes Reinvite, so "reinvite", an unknown word or null all give Reinvite.
		/// </summary>
		protected override bool parseCustom (string serverKey, JSONObject jObj) {
			if (string.Equals(serverKey, ACTION_API)){
				string action = jObj.GetString(ACTION_API);
				this.InviteAction = ACTION_INVITE.Equals(action)?InvitationAction.Invite:InvitationAction.Reinvite;
				return true;
			} else if (string.Equals(serverKey, STATUS_API)) {
				var sS = jObj.GetString (STATUS_API);
				if(STATUS_PENDING.Equals(sS)){
					Status = InvitationStatus.Pending;
				} else if (STATUS_ACCEPTED.Equals(sS)) {
					Status = InvitationStatus.Accepted;
				} else {
					Status = InvitationStatus.Rejected;
				}

				return true;
			}
			// Keys other than ACTION and USER_STATUS keep the base handling.
			return base.parseCustom (serverKey, jObj);
		}
			
	}
}
