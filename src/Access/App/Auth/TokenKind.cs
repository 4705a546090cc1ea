namespace App.Auth {
	/// <summary>
	/// Lists token kinds; None is value 0, so an unset TokenKind reads None.
	/// </summary>
	public enum TokenKind {
		None,
		Primary,
		Secondary
	};
}
