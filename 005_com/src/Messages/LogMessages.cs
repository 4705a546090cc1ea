// The app's hidden log and message strings. Their data and decoder are not in the first commit:
// each accessor the code calls is declared and returns null (PLAN.md, Hidden strings).
namespace Messages
{
    public static class LogMessages
    {
        public static string ANDROID_BLE_SERVICE_NAME => null;
        public static string AppFolderName => null;
        public static string BlankSerial => null;
        public static string CREATOR_SENSOR_SOURCE => null;
        public static string ClearCacheMethodName => null;
        public static string Coordinator_AdjustProximityLevel_Called => null;
        public static string Coordinator_BeaconPower_ExecuteException => null;
        public static string Coordinator_BeaconPower_Platform => null;
        public static string Coordinator_BeaconPower_RestartBeacon => null;
        public static string Coordinator_BeaconPower_Start => null;
        public static string Coordinator_CheckJailbroken_isJailbroken => null;
        public static string Coordinator_ClearDB_ClearDBCompleted => null;
        public static string Coordinator_ClearDB_ClearDBStarted => null;
        public static string Coordinator_ClearDB_ExceptionClearDB => null;
        public static string Coordinator_ClearDB_HasException => null;
        public static string Coordinator_ClearDB_RemovingDB => null;
        public static string Coordinator_NoInterNetToSyncData => null;
        public static string Coordinator_RegisterEventsAndJailbrokenChecking_FailGetJailBroken => null;
        public static string Coordinator_RegisterEventsAndJailbrokenChecking_securityWarningMsgIsNull => null;
        public static string Coordinator_SyncDataService_SyncServerFail => null;
        public static string Coordinator_WriteLog_ThreadFormat => null;
        public static string CursorSelectionChange => null;
        public static string EmptyStringToCursorSelectionChange => null;
        public static string IOS_BLE_SERVICE_NAME => null;
        public static string IOS_PLATFORM_NAME => null;
        public static string IS_SUPPORT_LEASHING_NOT_ROOTED => null;
        public static string IS_SUPPORT_LEASHING_ROOTED => null;
        public static string LEASHING_ANTIPASSBACK_DESFIRE_OPENDOOR_MODE => null;
        public static string LEASHING_CONNECTION_ERROR => null;
        public static string LEASHING_CONNECTION_ERROR_STACK => null;
        public static string LEASHING_DEVICE_REMOVED => null;
        public static string LEASHING_DEVICE_REMOVED_SUFFIX => null;
        public static string LEASHING_V2_ACCESS_HF_REINIT_DONE => null;
        public static string LEASHING_V2_ACCESS_HF_START => null;
        public static string LEASHING_V2_CONNECTED_DISCONNECTED => null;
        public static string LEASHING_V2_CONNECTED_HELPER => null;
        public static string LEASHING_V2_INIT_EXCHANGER_INFO => null;
        public static string LEASHING_V2_PROCESS_CARD_NORMAL => null;
        public static string LEASHING_V2_PROCESS_UNIVERSAL_CARD => null;
        public static string LEASHING_V2_REINIT_EXCHANGER => null;
        public static string LEASHING_V2_REINIT_EXCHANGER_DONE => null;
        public static string LEASHING_V2_RETRY_UNIVERSAL_CARD => null;
        public static string LEASHING_V2_STARTED => null;
        public static string SETTING_LEASHING_GATHER_INFO_CONTROLLER => null;
        public static string SETTING_LEASHING_HELPER_START_PROCESS_CARD => null;
        public static string SETTING_LEASHING_OPEN_DOOR => null;
        public static string SETTING_LEASHING_OPEN_DOOR_PKI => null;
        public static string SETTING_LEASHING_OPEN_DOOR_RESULT => null;
        public static string SETTING_LEASHING_OPEN_DOOR_UID => null;
        public static string SETTING_LEASHING_PROCESS_CARD_UNIVERSAL => null;
        public static string SETTING_LEASHING_PROCESS_DATA_FAILED => null;
        public static string SETTING_LEASHING_STOP => null;
        public static string SETTING_LEASHING_SYNCED => null;
        public static string SETTING_LEASHING_UNIVERSAL_CARD => null;
        public static string SwdkLocationPage_securityWarningMsg => null;
        public static string TAG => null;
        public static string VO_CONFIG_CANCEL => null;
        public static string VO_CONFIG_READER_END => null;
        public static string VO_CONFIG_READER_START => null;
        public static string hOriginalSlash => null;
        public static string hSlashURLBase64 => null;
        public static string huserFolderForVisitor => null;

        public static string @as() { return null; }
        public static string ApplicationBuild() { return null; }
        public static string ApplicationBundlePackage() { return null; }
        public static string ApplicationVersion() { return null; }
        public static string BA() { return null; }
        public static string BB() { return null; }
        public static string BC() { return null; }
        public static string BD() { return null; }
        public static string BE() { return null; }
        public static string BF() { return null; }
        public static string BP() { return null; }
        public static string BQ() { return null; }
        public static string BZ() { return null; }
        public static string Ba() { return null; }
        public static string Bb() { return null; }
        public static string Bc() { return null; }
        public static string Bd() { return null; }
        public static string Be() { return null; }
        public static string BioTimeoutLog() { return null; }
        public static string Bn() { return null; }
        public static string Bp() { return null; }
        public static string Bq() { return null; }
        public static string By() { return null; }
        public static string Bz() { return null; }
        public static string CC() { return null; }
        public static string CU() { return null; }
        public static string Ct() { return null; }
        public static string Cu() { return null; }
        public static string D() { return null; }
        public static string DW() { return null; }
        public static string DX() { return null; }
        public static string DY() { return null; }
        public static string DefaultTag() { return null; }
        public static string DeviceHardware() { return null; }
        public static string DeviceId() { return null; }
        public static string DoLogicWalletSettingError() { return null; }
        public static string Dw() { return null; }
        public static string Dy() { return null; }
        public static string E() { return null; }
        public static string EH() { return null; }
        public static string EJ() { return null; }
        public static string EM() { return null; }
        public static string EP() { return null; }
        public static string EQ() { return null; }
        public static string Eg() { return null; }
        public static string Eh() { return null; }
        public static string Em() { return null; }
        public static string En() { return null; }
        public static string EntryLog() { return null; }
        public static string Eo() { return null; }
        public static string Ep() { return null; }
        public static string Eq() { return null; }
        public static string ErrorLocalDb() { return null; }
        public static string F() { return null; }
        public static string FA() { return null; }
        public static string FU() { return null; }
        public static string FV() { return null; }
        public static string Fl() { return null; }
        public static string Fn() { return null; }
        public static string Fu() { return null; }
        public static string Fw() { return null; }
        public static string H() { return null; }
        public static string I() { return null; }
        public static string J() { return null; }
        public static string K() { return null; }
        public static string L() { return null; }
        public static string LidarGridCountFormat() { return null; }
        public static string LidarTag() { return null; }
        public static string LogMember() { return null; }
        public static string LogSource() { return null; }
        public static string Logger() { return null; }
        public static string LoggerTag() { return null; }
        public static string M() { return null; }
        public static string MacSegment() { return null; }
        public static string MacSeparator() { return null; }
        public static string O() { return null; }
        public static string OperationDone() { return null; }
        public static string OperationFailed() { return null; }
        public static string PasscodeRequested() { return null; }
        public static string PasscodeTag() { return null; }
        public static string SecurityKeyDataName() { return null; }
        public static string SecurityKeySeedName() { return null; }
        public static string SecurityMngrDecryptCriticalKeyInfo() { return null; }
        public static string SecurityMngrDecryptCryptographicError() { return null; }
        public static string SecurityMngrDecryptCryptographicErrorExceed() { return null; }
        public static string SecurityMngrDecryptError() { return null; }
        public static string SecurityMngrEncryptError() { return null; }
        public static string SecurityMngrRemoveAllKeysKeyChain() { return null; }
        public static string SecuritySaltName() { return null; }
        public static string Tag() { return null; }
        public static string TagLogs() { return null; }
        public static string UserStorage() { return null; }
        public static string aM() { return null; }
        public static string aS() { return null; }
        public static string aT() { return null; }
        public static string aU() { return null; }
        public static string aV() { return null; }
        public static string aW() { return null; }
        public static string aX() { return null; }
        public static string aY() { return null; }
        public static string aZ() { return null; }
        public static string an() { return null; }
        public static string au() { return null; }
        public static string av() { return null; }
        public static string aw() { return null; }
        public static string ax() { return null; }
        public static string ay() { return null; }
        public static string az() { return null; }
        public static string bA() { return null; }
        public static string bB() { return null; }
        public static string bC() { return null; }
        public static string bD() { return null; }
        public static string bE() { return null; }
        public static string bF() { return null; }
        public static string bG() { return null; }
        public static string bH() { return null; }
        public static string bI() { return null; }
        public static string bJ() { return null; }
        public static string bK() { return null; }
        public static string bL() { return null; }
        public static string bM() { return null; }
        public static string bN() { return null; }
        public static string bP() { return null; }
        public static string bY() { return null; }
        public static string ba() { return null; }
        public static string bb() { return null; }
        public static string bc() { return null; }
        public static string bd() { return null; }
        public static string be() { return null; }
        public static string bf() { return null; }
        public static string bg() { return null; }
        public static string bh() { return null; }
        public static string bi() { return null; }
        public static string bj() { return null; }
        public static string bk() { return null; }
        public static string bl() { return null; }
        public static string bn() { return null; }
        public static string bo() { return null; }
        public static string cC() { return null; }
        public static string cD() { return null; }
        public static string cc() { return null; }
        public static string cx() { return null; }
        public static string d() { return null; }
        public static string e() { return null; }
        public static string eI() { return null; }
        public static string eT() { return null; }
        public static string eU() { return null; }
        public static string eV() { return null; }
        public static string eW() { return null; }
        public static string eX() { return null; }
        public static string eY() { return null; }
        public static string eZ() { return null; }
        public static string et() { return null; }
        public static string eu() { return null; }
        public static string ew() { return null; }
        public static string ey() { return null; }
        public static string ez() { return null; }
        public static string f() { return null; }
        public static string fE() { return null; }
        public static string fb() { return null; }
        public static string fc() { return null; }
        public static string g() { return null; }
        public static string h() { return null; }
        public static string i() { return null; }
        public static string j() { return null; }
        public static string k() { return null; }
        public static string l() { return null; }
        public static string m() { return null; }
        public static string n() { return null; }
        public static string v() { return null; }
        public static string BU() { return null; }
        public static string CO() { return null; }
        public static string CP() { return null; }
        public static string Cn() { return null; }
        public static string Co() { return null; }
        public static string Q() { return null; }
        public static string R() { return null; }
        public static string S() { return null; }
        public static string T() { return null; }
        public static string U() { return null; }
        public static string V() { return null; }
        public static string W() { return null; }
        public static string X() { return null; }
        public static string Y() { return null; }
        public static string Z() { return null; }
        public static string aA() { return null; }
        public static string aB() { return null; }
        public static string aC() { return null; }
        public static string aD() { return null; }
        public static string aE() { return null; }
        public static string aF() { return null; }
        public static string aG() { return null; }
        public static string aH() { return null; }
        public static string aa() { return null; }
        public static string ab() { return null; }
        public static string ac() { return null; }
        public static string ad() { return null; }
        public static string ae() { return null; }
        public static string af() { return null; }
        public static string ag() { return null; }
        public static string eA() { return null; }
        public static string eB() { return null; }
        public static string eC() { return null; }
        public static string eE() { return null; }
        public static string eF() { return null; }
        public static string eG() { return null; }
        public static string ea() { return null; }
        public static string eb() { return null; }
        public static string ed() { return null; }
        public static string ee() { return null; }
        public static string ef() { return null; }
        public static string es() { return null; }
        public static string p() { return null; }
        public static string q() { return null; }
        public static string r() { return null; }
        public static string s() { return null; }
        public static string t() { return null; }
        public static string u() { return null; }
        public static string w() { return null; }
        public static string x() { return null; }
        public static string y() { return null; }
        public static string z() { return null; }
    }
}
