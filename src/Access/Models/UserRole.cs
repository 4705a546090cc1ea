using System;
namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Every role except Card_Creator includes the General bit 0x0001, for example Installer 0x0003
    /// = 0x0002 | General; test a role with HasFlag or a mask, not equality.
    /// </summary>
    [Flags]
    public enum UserRole
    {
        None = 0x0000,
        General = 0x0001,
        Installer = 0x0003,
        Monitoring = 0x0005,
        Reporting = 0x0009,
        People_Management = 0x0041,
        Update_Graphics = 0x0081,
        Developer = 0x2001,
        Add_Organization = 0x0101,
        Update_Firmware = 0x0401,
        Sync_Sensor_Config = 0x0801,
        Authorized_Agreement_Signer = 0x4001,
        Advanced_Installer = 0x8001,
        Card_Creator = 0x1000,
        /// <summary>
        /// Admin 0x10DF includes Card_Creator 0x1000, and SubAdmin 0x002F includes Installer and
        /// Monitoring.
        /// </summary>
        Admin = 0x10DF,
        SubAdmin = 0x002F,
        /// <summary>
        /// The editor roles that CardSystemManager checks. The server's role names for them are not
        /// in the code, so User's ROLES parse sets none of them and those checks stay closed; each
        /// takes a free single bit above the others.
        /// </summary>
        VM_EDITOR = 0x10000,
        M1_EDITOR = 0x20000,
        SM3_EDITOR = 0x40000,
        SYSTEM_EDITOR = 0x80000,
        CP_EDITOR = 0x100000,
        CAE_EDITOR = 0x200000,
        /// <summary>
        /// The roles the side menu's notification check names. The server's role names for them
        /// are not in the code either, so, like the editor roles, each takes a free single bit.
        /// </summary>
        HubManager = 0x400000,
        ManagerDevices = 0x800000,
        Owner = 0x1000000,
        Supervisor = 0x2000000
    }

    /// <summary>
    /// These values are not single bits, for example Suspend 0x3 = Normal | Guest, so flag tests
    /// cannot tell the statuses apart; compare with equality.
    /// </summary>
    [Flags]
    public enum UserStatus
    {
        None = 0x0,
        Normal = 0x1,
        Guest = 0x2,
        Suspend = 0x3,
        Invited = 0x4,
        Declined = 0x5
    }

	/// <summary>
	/// These are the short status codes that go with UserStatus.
	/// </summary>
	public static class UserStatusApi
	{
        public const string None = "";
        public const string Normal = "T";
        public const string Guest = "G";
        public const string Suspend = "F";
	}
}
