/*
 * Pairs a numeric value with a label, and ToString returns only the label, so text rendering shows
 * the description.
 */
namespace com.cyrodor.Access.Models {
	public class LengthItem {
		public string Description { get; set;}
		public long Value { get; set;}

		public LengthItem () {}

		public LengthItem (long value, string description) {
			this.Description = description;
			this.Value = value;
		}

		public override string ToString () {
			return this.Description;
		}
	}
}
