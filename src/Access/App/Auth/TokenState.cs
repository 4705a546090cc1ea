namespace App.Auth {
	/// <summary>
	/// Two token states; Inactive is value 0, the default for any unset field.
	/// </summary>
	public enum TokenState {
		Inactive,
		Active
	};
}
