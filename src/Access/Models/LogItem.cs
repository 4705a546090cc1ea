/*
 * Holds one log entry's title, detail, status and type. The two-argument constructor sets only
 * title and detail, so Status stays None and Type stays normal, the first member of each enum.
 */
namespace com.cyrodor.Access.Models {
	public class LogItem {

		public enum StatusType {
			None,
			Success,
			Failure
		}

		public enum ItemType {
			normal,
			local,
			noDetail
		}

		#region Properties
		public StatusType Status { get; set;}
		public ItemType Type { get; set;}
		public string Detail { get; set;}
		public string Title { get; set;}
		#endregion

		#region Constructor
		public LogItem(){}
		
		public LogItem(string title, string detail){
			initialize (title, detail);
		}
		#endregion

		private void initialize(string title, string detail){
			this.Detail = detail;
			this.Title = title;
		}
	}
}
