// The app's hidden log and message strings. Their data and decoder are not part of this source:
// each accessor the code calls is declared and returns null, except one whose every use is log
// text (the tag, text or format of a Log/Trace line), which returns string.Empty (see the README).
namespace Messages
{
    public static class LogMessages
    {
        public static string ANDROID_BLE_SERVICE_NAME => null;
        public static string AppFolderName => null;
        public static string BlankSerial => null;
        public static string CREATOR_SENSOR_SOURCE => null;
        public static string ClearCacheMethodName => null;
        public static string Coordinator_AdjustProximityLevel_Called => string.Empty;
        public static string Coordinator_BeaconPower_ExecuteException => string.Empty;
        public static string Coordinator_BeaconPower_Platform => null;
        public static string Coordinator_BeaconPower_RestartBeacon => string.Empty;
        public static string Coordinator_BeaconPower_Start => string.Empty;
        public static string Coordinator_CheckJailbroken_isJailbroken => string.Empty;
        public static string Coordinator_ClearDB_ClearDBCompleted => string.Empty;
        public static string Coordinator_ClearDB_ClearDBStarted => string.Empty;
        public static string Coordinator_ClearDB_ExceptionClearDB => string.Empty;
        public static string Coordinator_ClearDB_HasException => null;
        public static string Coordinator_ClearDB_RemovingDB => string.Empty;
        public static string Coordinator_NoInterNetToSyncData => string.Empty;
        public static string Coordinator_RegisterEventsAndJailbrokenChecking_FailGetJailBroken => string.Empty;
        public static string Coordinator_RegisterEventsAndJailbrokenChecking_securityWarningMsgIsNull => string.Empty;
        public static string Coordinator_SyncDataService_SyncServerFail => string.Empty;
        public static string Coordinator_WriteLog_ThreadFormat => string.Empty;
        public static string CursorSelectionChange => null;
        public static string EmptyStringToCursorSelectionChange => null;
        public static string IOS_BLE_SERVICE_NAME => null;
        public static string IOS_PLATFORM_NAME => null;
        public static string IS_SUPPORT_LEASHING_NOT_ROOTED => string.Empty;
        public static string IS_SUPPORT_LEASHING_ROOTED => string.Empty;
        public static string LEASHING_ANTIPASSBACK_DESFIRE_OPENDOOR_MODE => string.Empty;
        public static string LEASHING_CONNECTION_ERROR => string.Empty;
        public static string LEASHING_CONNECTION_ERROR_STACK => string.Empty;
        public static string LEASHING_DEVICE_REMOVED => string.Empty;
        public static string LEASHING_DEVICE_REMOVED_SUFFIX => string.Empty;
        public static string LEASHING_V2_ACCESS_HF_REINIT_DONE => string.Empty;
        public static string LEASHING_V2_ACCESS_HF_START => string.Empty;
        public static string LEASHING_V2_CONNECTED_DISCONNECTED => string.Empty;
        public static string LEASHING_V2_CONNECTED_HELPER => string.Empty;
        public static string LEASHING_V2_INIT_EXCHANGER_INFO => string.Empty;
        public static string LEASHING_V2_PROCESS_CARD_NORMAL => string.Empty;
        public static string LEASHING_V2_PROCESS_UNIVERSAL_CARD => string.Empty;
        public static string LEASHING_V2_REINIT_EXCHANGER => string.Empty;
        public static string LEASHING_V2_REINIT_EXCHANGER_DONE => string.Empty;
        public static string LEASHING_V2_RETRY_UNIVERSAL_CARD => string.Empty;
        public static string LEASHING_V2_STARTED => string.Empty;
        public static string SETTING_LEASHING_GATHER_INFO_CONTROLLER => string.Empty;
        public static string SETTING_LEASHING_HELPER_START_PROCESS_CARD => string.Empty;
        public static string SETTING_LEASHING_OPEN_DOOR => string.Empty;
        public static string SETTING_LEASHING_OPEN_DOOR_PKI => string.Empty;
        public static string SETTING_LEASHING_OPEN_DOOR_RESULT => string.Empty;
        public static string SETTING_LEASHING_OPEN_DOOR_UID => string.Empty;
        public static string SETTING_LEASHING_PROCESS_CARD_UNIVERSAL => string.Empty;
        public static string SETTING_LEASHING_PROCESS_DATA_FAILED => string.Empty;
        public static string SETTING_LEASHING_STOP => string.Empty;
        public static string SETTING_LEASHING_SYNCED => string.Empty;
        public static string SETTING_LEASHING_UNIVERSAL_CARD => string.Empty;
        public static string SwdkLocationPage_securityWarningMsg => null;
        public static string TAG => string.Empty;
        public static string VO_CONFIG_CANCEL => string.Empty;
        public static string VO_CONFIG_READER_END => string.Empty;
        public static string VO_CONFIG_READER_START => string.Empty;
        public static string hOriginalSlash => null;
        public static string hSlashURLBase64 => null;
        public static string huserFolderForVisitor => null;

        public static string @as() { return string.Empty; }
        public static string ApplicationBuild() { return null; }
        public static string ApplicationBundlePackage() { return null; }
        public static string ApplicationVersion() { return null; }
        public static string BA() { return string.Empty; }
        public static string BB() { return string.Empty; }
        public static string BC() { return string.Empty; }
        public static string BD() { return string.Empty; }
        public static string BE() { return string.Empty; }
        public static string BF() { return null; }
        public static string BP() { return null; }
        public static string BQ() { return string.Empty; }
        public static string BZ() { return string.Empty; }
        public static string Ba() { return string.Empty; }
        public static string Bb() { return string.Empty; }
        public static string Bc() { return string.Empty; }
        public static string Bd() { return string.Empty; }
        public static string Be() { return string.Empty; }
        public static string BioTimeoutLog() { return string.Empty; }
        public static string Bn() { return null; }
        public static string Bp() { return string.Empty; }
        public static string Bq() { return string.Empty; }
        public static string By() { return string.Empty; }
        public static string Bz() { return string.Empty; }
        public static string CC() { return string.Empty; }
        public static string CU() { return string.Empty; }
        public static string Ct() { return string.Empty; }
        public static string Cu() { return string.Empty; }
        public static string D() { return string.Empty; }
        public static string DW() { return string.Empty; }
        public static string DX() { return string.Empty; }
        public static string DY() { return string.Empty; }
        public static string DefaultTag() { return string.Empty; }
        public static string DeviceHardware() { return null; }
        public static string DeviceId() { return null; }
        public static string DoLogicWalletSettingError() { return string.Empty; }
        public static string Dw() { return string.Empty; }
        public static string Dy() { return null; }
        public static string E() { return string.Empty; }
        public static string EH() { return string.Empty; }
        public static string EJ() { return string.Empty; }
        public static string EM() { return string.Empty; }
        public static string EP() { return string.Empty; }
        public static string EQ() { return string.Empty; }
        public static string Eg() { return string.Empty; }
        public static string Eh() { return string.Empty; }
        public static string Em() { return string.Empty; }
        public static string En() { return string.Empty; }
        public static string EntryLog() { return string.Empty; }
        public static string Eo() { return string.Empty; }
        public static string Ep() { return string.Empty; }
        public static string Eq() { return string.Empty; }
        public static string ErrorLocalDb() { return string.Empty; }
        public static string F() { return string.Empty; }
        public static string FA() { return null; }
        public static string FU() { return string.Empty; }
        public static string FV() { return string.Empty; }
        public static string Fl() { return string.Empty; }
        public static string Fn() { return string.Empty; }
        public static string Fu() { return string.Empty; }
        public static string Fw() { return string.Empty; }
        public static string H() { return null; }
        public static string I() { return string.Empty; }
        public static string J() { return string.Empty; }
        public static string K() { return string.Empty; }
        public static string L() { return string.Empty; }
        public static string LidarGridCountFormat() { return string.Empty; }
        public static string LidarTag() { return string.Empty; }
        public static string LogMember() { return string.Empty; }
        public static string LogSource() { return string.Empty; }
        public static string Logger() { return string.Empty; }
        public static string LoggerTag() { return null; }
        public static string M() { return string.Empty; }
        public static string MacSegment() { return null; }
        public static string MacSeparator() { return null; }
        public static string O() { return string.Empty; }
        public static string OperationDone() { return null; }
        public static string OperationFailed() { return null; }
        public static string PasscodeRequested() { return string.Empty; }
        public static string PasscodeTag() { return string.Empty; }
        public static string SecurityKeyDataName() { return null; }
        public static string SecurityKeySeedName() { return null; }
        public static string SecurityMngrDecryptCriticalKeyInfo() { return string.Empty; }
        public static string SecurityMngrDecryptCryptographicError() { return string.Empty; }
        public static string SecurityMngrDecryptCryptographicErrorExceed() { return string.Empty; }
        public static string SecurityMngrDecryptError() { return string.Empty; }
        public static string SecurityMngrEncryptError() { return string.Empty; }
        public static string SecurityMngrRemoveAllKeysKeyChain() { return string.Empty; }
        public static string SecuritySaltName() { return null; }
        public static string Tag() { return string.Empty; }
        public static string TagLogs() { return null; }
        public static string UserStorage() { return null; }
        public static string aM() { return string.Empty; }
        public static string aS() { return null; }
        public static string aT() { return string.Empty; }
        public static string aU() { return null; }
        public static string aV() { return null; }
        public static string aW() { return null; }
        public static string aX() { return string.Empty; }
        public static string aY() { return string.Empty; }
        public static string aZ() { return null; }
        public static string an() { return null; }
        public static string au() { return null; }
        public static string av() { return null; }
        public static string aw() { return string.Empty; }
        public static string ax() { return string.Empty; }
        public static string ay() { return string.Empty; }
        public static string az() { return null; }
        public static string bA() { return null; }
        public static string bB() { return null; }
        public static string bC() { return string.Empty; }
        public static string bD() { return string.Empty; }
        public static string bE() { return null; }
        public static string bF() { return string.Empty; }
        public static string bG() { return null; }
        public static string bH() { return null; }
        public static string bI() { return string.Empty; }
        public static string bJ() { return null; }
        public static string bK() { return null; }
        public static string bL() { return null; }
        public static string bM() { return null; }
        public static string bN() { return null; }
        public static string bP() { return string.Empty; }
        public static string bY() { return null; }
        public static string ba() { return string.Empty; }
        public static string bb() { return null; }
        public static string bc() { return string.Empty; }
        public static string bd() { return null; }
        public static string be() { return string.Empty; }
        public static string bf() { return string.Empty; }
        public static string bg() { return string.Empty; }
        public static string bh() { return string.Empty; }
        public static string bi() { return string.Empty; }
        public static string bj() { return string.Empty; }
        public static string bk() { return null; }
        public static string bl() { return null; }
        public static string bn() { return null; }
        public static string bo() { return null; }
        public static string cC() { return string.Empty; }
        public static string cD() { return string.Empty; }
        public static string cc() { return string.Empty; }
        public static string cx() { return string.Empty; }
        public static string d() { return string.Empty; }
        public static string e() { return null; }
        public static string eI() { return string.Empty; }
        public static string eT() { return string.Empty; }
        public static string eU() { return string.Empty; }
        public static string eV() { return string.Empty; }
        public static string eW() { return string.Empty; }
        public static string eX() { return string.Empty; }
        public static string eY() { return string.Empty; }
        public static string eZ() { return string.Empty; }
        public static string et() { return string.Empty; }
        public static string eu() { return string.Empty; }
        public static string ew() { return string.Empty; }
        public static string ey() { return string.Empty; }
        public static string ez() { return string.Empty; }
        public static string f() { return null; }
        public static string fE() { return string.Empty; }
        public static string fb() { return string.Empty; }
        public static string fc() { return string.Empty; }
        public static string g() { return string.Empty; }
        public static string h() { return string.Empty; }
        public static string i() { return null; }
        public static string j() { return string.Empty; }
        public static string k() { return string.Empty; }
        public static string l() { return string.Empty; }
        public static string m() { return string.Empty; }
        public static string n() { return string.Empty; }
        public static string v() { return null; }
        public static string BU() { return null; }
        public static string CO() { return string.Empty; }
        public static string CP() { return string.Empty; }
        public static string Cn() { return string.Empty; }
        public static string Co() { return string.Empty; }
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
        public static string eA() { return string.Empty; }
        public static string eB() { return string.Empty; }
        public static string eC() { return string.Empty; }
        public static string eE() { return string.Empty; }
        public static string eF() { return null; }
        public static string eG() { return null; }
        public static string ea() { return string.Empty; }
        public static string eb() { return string.Empty; }
        public static string ed() { return string.Empty; }
        public static string ee() { return null; }
        public static string ef() { return null; }
        public static string es() { return string.Empty; }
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
