/*
 * Lists five access levels; Standard is value 0, so it is the default.
 */
namespace App.Auth {
	public enum AccessLevel {
		Standard,
		Elevated,
		Restricted,
		Guest,
		Unknown
	};
}
