namespace Resources
{
	/// <summary>
	/// The accessors, cache and Decode that StringTable.cs calls but does not hold. The table's
	/// data and decoder are not part of this source, so Decode gives null and every accessor here
	/// returns null, except one whose every use is log text (the tag, text or format of a Log
	/// line), which returns string.Empty, as do such accessors in StringTable.cs (see the README
	/// for the requests that cannot be formed for that).
	/// </summary>
	internal partial class StringTable
	{
		// One slot per entry, GetString0 to GetString944; all stay null.
		private static readonly string[] Cache = new string[945];

		private static string Decode(int index, int offset, int length)
		{
			return null;
		}

		public static string AccountNotFoundMessage()
		{
			return null;
		}

		public static string AccountTokenKey()
		{
			return null;
		}

		public static string AccountUrlTemplate()
		{
			return null;
		}

		public static string AddUserMessage()
		{
			return string.Empty;
		}

		public static string ApiVersion()
		{
			return null;
		}

		public static string AppEventKey()
		{
			return null;
		}

		public static string AuthHeader()
		{
			return null;
		}

		public static string AuthTokenHeader()
		{
			return null;
		}

		public static string BA()
		{
			return null;
		}

		public static string BB()
		{
			return null;
		}

		public static string BC()
		{
			return null;
		}

		public static string BD()
		{
			return null;
		}

		public static string BE()
		{
			return null;
		}

		public static string BF()
		{
			return null;
		}

		public static string BG()
		{
			return null;
		}

		public static string BH()
		{
			return null;
		}

		public static string BI()
		{
			return null;
		}

		public static string BJ()
		{
			return null;
		}

		public static string BK()
		{
			return null;
		}

		public static string BL()
		{
			return null;
		}

		public static string BM()
		{
			return null;
		}

		public static string BN()
		{
			return null;
		}

		public static string BO()
		{
			return null;
		}

		public static string BP()
		{
			return null;
		}

		public static string BQ()
		{
			return null;
		}

		public static string BR()
		{
			return null;
		}

		public static string BS()
		{
			return null;
		}

		public static string BT()
		{
			return null;
		}

		public static string BU()
		{
			return null;
		}

		public static string BV()
		{
			return null;
		}

		public static string BW()
		{
			return null;
		}

		public static string BX()
		{
			return null;
		}

		public static string BY()
		{
			return null;
		}

		public static string BZ()
		{
			return null;
		}

		public static string Ba()
		{
			return null;
		}

		public static string Bb()
		{
			return null;
		}

		public static string Bc()
		{
			return null;
		}

		public static string Bd()
		{
			return null;
		}

		public static string Be()
		{
			return null;
		}

		public static string Bf()
		{
			return null;
		}

		public static string Bg()
		{
			return null;
		}

		public static string Bh()
		{
			return null;
		}

		public static string Bi()
		{
			return null;
		}

		public static string Bj()
		{
			return null;
		}

		public static string Bk()
		{
			return null;
		}

		public static string Bl()
		{
			return null;
		}

		public static string Bm()
		{
			return null;
		}

		public static string Bn()
		{
			return null;
		}

		public static string Bo()
		{
			return null;
		}

		public static string Bp()
		{
			return null;
		}

		public static string Bq()
		{
			return null;
		}

		public static string Br()
		{
			return null;
		}

		public static string Bs()
		{
			return null;
		}

		public static string Bt()
		{
			return null;
		}

		public static string Bu()
		{
			return null;
		}

		public static string Bv()
		{
			return null;
		}

		public static string Bw()
		{
			return null;
		}

		public static string Bx()
		{
			return null;
		}

		public static string By()
		{
			return null;
		}

		public static string Bz()
		{
			return null;
		}

		public static string CA()
		{
			return null;
		}

		public static string CB()
		{
			return null;
		}

		public static string CC()
		{
			return null;
		}

		public static string CD()
		{
			return null;
		}

		public static string CE()
		{
			return null;
		}

		public static string CF()
		{
			return null;
		}

		public static string CG()
		{
			return null;
		}

		public static string CH()
		{
			return null;
		}

		public static string CI()
		{
			return null;
		}

		public static string CJ()
		{
			return null;
		}

		public static string CK()
		{
			return null;
		}

		public static string CL()
		{
			return null;
		}

		public static string CM()
		{
			return null;
		}

		public static string CN()
		{
			return null;
		}

		public static string CO()
		{
			return null;
		}

		public static string COUNT()
		{
			return null;
		}

		public static string CP()
		{
			return null;
		}

		public static string CQ()
		{
			return null;
		}

		public static string CR()
		{
			return null;
		}

		public static string CS()
		{
			return null;
		}

		public static string CT()
		{
			return null;
		}

		public static string CU()
		{
			return null;
		}

		public static string CV()
		{
			return null;
		}

		public static string CW()
		{
			return null;
		}

		public static string CX()
		{
			return null;
		}

		public static string CY()
		{
			return null;
		}

		public static string CZ()
		{
			return null;
		}

		public static string Ca()
		{
			return null;
		}

		public static string CacheKeyTemplate()
		{
			return null;
		}

		public static string Cb()
		{
			return null;
		}

		public static string Cc()
		{
			return null;
		}

		public static string Cd()
		{
			return null;
		}

		public static string Ce()
		{
			return null;
		}

		public static string Cf()
		{
			return null;
		}

		public static string Cg()
		{
			return null;
		}

		public static string Ch()
		{
			return null;
		}

		public static string CheckCodeKey()
		{
			return null;
		}

		public static string Ci()
		{
			return null;
		}

		public static string Cj()
		{
			return null;
		}

		public static string Ck()
		{
			return null;
		}

		public static string Cl()
		{
			return null;
		}

		public static string Cm()
		{
			return null;
		}

		public static string Cn()
		{
			return null;
		}

		public static string Co()
		{
			return null;
		}

		public static string Cp()
		{
			return null;
		}

		public static string Cq()
		{
			return null;
		}

		public static string Cr()
		{
			return null;
		}

		public static string Cs()
		{
			return null;
		}

		public static string Ct()
		{
			return null;
		}

		public static string Cu()
		{
			return null;
		}

		public static string Cv()
		{
			return null;
		}

		public static string Cw()
		{
			return null;
		}

		public static string Cx()
		{
			return null;
		}

		public static string Cy()
		{
			return null;
		}

		public static string Cz()
		{
			return null;
		}

		public static string DA()
		{
			return null;
		}

		public static string DB()
		{
			return null;
		}

		public static string DC()
		{
			return null;
		}

		public static string DD()
		{
			return null;
		}

		public static string DE()
		{
			return null;
		}

		public static string DEFAULT_DEVICE_NAME()
		{
			return null;
		}

		public static string DF()
		{
			return null;
		}

		public static string DG()
		{
			return null;
		}

		public static string DH()
		{
			return null;
		}

		public static string DI()
		{
			return null;
		}

		public static string DJ()
		{
			return null;
		}

		public static string DK()
		{
			return null;
		}

		public static string DL()
		{
			return null;
		}

		public static string DM()
		{
			return null;
		}

		public static string DN()
		{
			return null;
		}

		public static string DO()
		{
			return null;
		}

		public static string DP()
		{
			return null;
		}

		public static string DQ()
		{
			return null;
		}

		public static string DR()
		{
			return null;
		}

		public static string DS()
		{
			return null;
		}

		public static string DT()
		{
			return null;
		}

		public static string DU()
		{
			return null;
		}

		public static string DV()
		{
			return null;
		}

		public static string DW()
		{
			return null;
		}

		public static string DX()
		{
			return null;
		}

		public static string DY()
		{
			return null;
		}

		public static string DZ()
		{
			return null;
		}

		public static string Da()
		{
			return null;
		}

		public static string DataKey()
		{
			return null;
		}

		public static string Db()
		{
			return null;
		}

		public static string Dc()
		{
			return null;
		}

		public static string Dd()
		{
			return null;
		}

		public static string De()
		{
			return null;
		}

		public static string DefaultServerUrl()
		{
			return null;
		}

		public static string Df()
		{
			return null;
		}

		public static string Dg()
		{
			return null;
		}

		public static string Dh()
		{
			return null;
		}

		public static string Di()
		{
			return null;
		}

		public static string Dj()
		{
			return null;
		}

		public static string Dk()
		{
			return null;
		}

		public static string Dl()
		{
			return null;
		}

		public static string Dm()
		{
			return null;
		}

		public static string Dn()
		{
			return null;
		}

		public static string Do()
		{
			return null;
		}

		public static string Dp()
		{
			return null;
		}

		public static string Dq()
		{
			return null;
		}

		public static string Dr()
		{
			return null;
		}

		public static string Ds()
		{
			return null;
		}

		public static string Dt()
		{
			return null;
		}

		public static string Du()
		{
			return null;
		}

		public static string Dv()
		{
			return null;
		}

		public static string Dw()
		{
			return null;
		}

		public static string Dx()
		{
			return null;
		}

		public static string Dy()
		{
			return null;
		}

		public static string Dz()
		{
			return null;
		}

		public static string EA()
		{
			return null;
		}

		public static string EO()
		{
			return null;
		}

		public static string ES()
		{
			return null;
		}

		public static string ET()
		{
			return null;
		}

		public static string EU()
		{
			return null;
		}

		public static string EV()
		{
			return null;
		}

		public static string EW()
		{
			return null;
		}

		public static string EX()
		{
			return null;
		}

		public static string EZ()
		{
			return null;
		}

		public static string Ea()
		{
			return null;
		}

		public static string Eb()
		{
			return null;
		}

		public static string Ek()
		{
			return null;
		}

		public static string EmptyAuthValue()
		{
			return null;
		}

		public static string EmptyPasswordFormat()
		{
			return null;
		}

		public static string EmptyPasswordPattern()
		{
			return null;
		}

		public static string Eo()
		{
			return null;
		}

		public static string Es()
		{
			return null;
		}

		public static string Et()
		{
			return null;
		}

		public static string Eu()
		{
			return null;
		}

		public static string Ev()
		{
			return null;
		}

		public static string Ew()
		{
			return null;
		}

		public static string Ey()
		{
			return null;
		}

		public static string FE()
		{
			return null;
		}

		public static string FF()
		{
			return null;
		}

		public static string FG()
		{
			return null;
		}

		public static string FH()
		{
			return string.Empty;
		}

		public static string FI()
		{
			return string.Empty;
		}

		public static string FIREBASE_KEY()
		{
			return null;
		}

		public static string FIREBASE_KEY_PLACEHOLDER()
		{
			return null;
		}

		public static string FJ()
		{
			return string.Empty;
		}

		public static string FK()
		{
			return string.Empty;
		}

		public static string FR()
		{
			return null;
		}

		public static string FX()
		{
			return null;
		}

		public static string FY()
		{
			return null;
		}

		public static string Fa()
		{
			return null;
		}

		public static string Fc()
		{
			return null;
		}

		public static string Fd()
		{
			return null;
		}

		public static string Fe()
		{
			return null;
		}

		public static string Ff()
		{
			return null;
		}

		public static string Fg()
		{
			return null;
		}

		public static string Fh()
		{
			return string.Empty;
		}

		public static string Fi()
		{
			return string.Empty;
		}

		public static string Fj()
		{
			return string.Empty;
		}

		public static string GK()
		{
			return null;
		}

		public static string GL()
		{
			return string.Empty;
		}

		public static string GM()
		{
			return null;
		}

		public static string GN()
		{
			return null;
		}

		public static string GO()
		{
			return string.Empty;
		}

		public static string GP()
		{
			return null;
		}

		public static string GY()
		{
			return null;
		}

		public static string GZ()
		{
			return null;
		}

		public static string GetAndroidPlatformName()
		{
			return null;
		}

		public static string GetApiPrefix()
		{
			return null;
		}

		public static string GetAppVersionKey()
		{
			return null;
		}

		public static string GetBuildSslChain()
		{
			return string.Empty;
		}

		public static string GetCertVerificationError()
		{
			return string.Empty;
		}

		public static string GetCertificateErrorValue()
		{
			return null;
		}

		public static string GetDefaultDeviceId()
		{
			return null;
		}

		public static string GetDefaultPlatform()
		{
			return null;
		}

		public static string GetDefaultUserName()
		{
			return null;
		}

		public static string GetDeviceInfoKey()
		{
			return null;
		}

		public static string GetDeviceNameKey()
		{
			return null;
		}

		public static string GetDeviceTokenName()
		{
			return null;
		}

		public static string GetDeviceTokenType()
		{
			return null;
		}

		public static string GetDeviceTypeKey()
		{
			return null;
		}

		public static string GetDeviceUpdateErrorPrefix()
		{
			return string.Empty;
		}

		public static string GetDeviceUpdatePath()
		{
			return null;
		}

		public static string GetErrorKey()
		{
			return null;
		}

		public static string GetFoundCert()
		{
			return string.Empty;
		}

		public static string GetFoundServerCertResult()
		{
			return string.Empty;
		}

		public static string GetHardwareKey()
		{
			return null;
		}

		public static string GetHttpGet()
		{
			return null;
		}

		public static string GetHttpPost()
		{
			return null;
		}

		public static string GetHttpPut()
		{
			return null;
		}

		public static string GetHttpSchemePattern()
		{
			return null;
		}

		public static string GetHttpsSuffix()
		{
			return null;
		}

		public static string GetIosPlatformName()
		{
			return null;
		}

		public static string GetIosPrefix()
		{
			return null;
		}

		public static string GetIphonePrefix()
		{
			return null;
		}

		public static string GetIpodPrefix()
		{
			return null;
		}

		public static string GetLoadPortalSettingsError()
		{
			return string.Empty;
		}

		public static string GetLoadPortalSettingsStackTrace()
		{
			return string.Empty;
		}

		public static string GetLogTokenType()
		{
			return null;
		}

		public static string GetMinVersionKey()
		{
			return null;
		}

		public static string GetNameKey()
		{
			return null;
		}

		public static string GetOperatingSystemKey()
		{
			return null;
		}

		public static string GetOsVersionKey()
		{
			return null;
		}

		public static string GetPortalSettingsPath()
		{
			return null;
		}

		public static string GetRegistrationKey()
		{
			return null;
		}

		public static string GetRequestFailed()
		{
			return null;
		}

		public static string GetResponseStatusCode()
		{
			return string.Empty;
		}

		public static string GetRootCertBegin()
		{
			return null;
		}

		public static string GetRootCertEnd()
		{
			return null;
		}

		public static string GetRootCertError()
		{
			return string.Empty;
		}

		public static string GetRootCertOk()
		{
			return string.Empty;
		}

		public static string GetSdkDeviceKey()
		{
			return null;
		}

		public static string GetSidValue()
		{
			return null;
		}

		public static string GetSslServerEnd()
		{
			return null;
		}

		public static string GetSslServerStart()
		{
			return null;
		}

		public static string GetStartingRootSearch()
		{
			return string.Empty;
		}

		public static string GetSuccessKey()
		{
			return null;
		}

		public static string GetSuccessText()
		{
			return null;
		}

		public static string GetTokenKey()
		{
			return null;
		}

		public static string GetTryRetrieveRootCert()
		{
			return string.Empty;
		}

		public static string GetUserNameKey()
		{
			return null;
		}

		public static string GetUserNameQueryPrefix()
		{
			return null;
		}

		public static string GetVersionCodeKey()
		{
			return null;
		}

		public static string GetVersionKey()
		{
			return null;
		}

		public static string GetVersionPath()
		{
			return null;
		}

		public static string GetWebExceptionCatch()
		{
			return string.Empty;
		}

		public static string Gk()
		{
			return null;
		}

		public static string Gl()
		{
			return null;
		}

		public static string Gm()
		{
			return null;
		}

		public static string Gn()
		{
			return null;
		}

		public static string Go()
		{
			return string.Empty;
		}

		public static string Gp()
		{
			return null;
		}

		public static string Gv()
		{
			return null;
		}

		public static string ID_SUCCESS()
		{
			return null;
		}

		public static string InvalidJsonMessage()
		{
			return null;
		}

		public static string LIST()
		{
			return null;
		}

		public static string LOG_END()
		{
			return string.Empty;
		}

		public static string LOG_SEPARATOR()
		{
			return string.Empty;
		}

		public static string LOG_UPDATE_NOTIFICATION()
		{
			return string.Empty;
		}

		public static string LastModifiedKey()
		{
			return null;
		}

		public static string LimitKey()
		{
			return null;
		}

		public static string LogBodyEnd()
		{
			return string.Empty;
		}

		public static string LogHeaderAccount()
		{
			return string.Empty;
		}

		public static string LogHeaderApiVersion()
		{
			return string.Empty;
		}

		public static string LogHeaderDevice()
		{
			return string.Empty;
		}

		public static string LogHeaderEnd()
		{
			return string.Empty;
		}

		public static string LogHeaderEndpoint()
		{
			return string.Empty;
		}

		public static string LogHeaderMethod()
		{
			return string.Empty;
		}

		public static string LogHeaderUserName()
		{
			return string.Empty;
		}

		public static string LogHeaderVersion()
		{
			return string.Empty;
		}

		public static string NoValueErrorCode()
		{
			return null;
		}

		public static string NullValue()
		{
			return null;
		}

		public static string OrderByKey()
		{
			return null;
		}

		public static string OrderKey()
		{
			return null;
		}

		public static string P()
		{
			return string.Empty;
		}

		public static string PasswordFormat()
		{
			return null;
		}

		public static string PasswordPattern()
		{
			return null;
		}

		public static string PatchInvokeQuery()
		{
			return null;
		}

		public static string Q()
		{
			return null;
		}

		public static string R()
		{
			return null;
		}

		public static string RAW_RANGE_ADJUST_SETTINGS()
		{
			return null;
		}

		public static string RowsCountKey()
		{
			return null;
		}

		public static string RowsKey()
		{
			return null;
		}

		public static string S()
		{
			return null;
		}

		public static string SERVER_KEY()
		{
			return null;
		}

		public static string SERVER_KEY_PLACEHOLDER()
		{
			return null;
		}

		public static string SORT_LAST_EVENT_DESC()
		{
			return null;
		}

		public static string ServerLogTag()
		{
			return string.Empty;
		}

		public static string StartKey()
		{
			return null;
		}

		public static string T()
		{
			return null;
		}

		public static string TokenRequestMethod()
		{
			return null;
		}

		public static string TypeCodeKey()
		{
			return null;
		}

		public static string U()
		{
			return null;
		}

		public static string URL_ACCESS_V1()
		{
			return null;
		}

		public static string URL_ACCESS_V3()
		{
			return null;
		}

		public static string URL_AUTH()
		{
			return null;
		}

		public static string URL_NOTIFICATION_RULE_SEARCH()
		{
			return null;
		}

		public static string URL_TEMPLATE_ACCESS_V1()
		{
			return null;
		}

		public static string URL_TEMPLATE_ACCESS_V1_BATCH()
		{
			return null;
		}

		public static string URL_TEMPLATE_ACCESS_V1_NOTIFICATION_SEARCH()
		{
			return null;
		}

		public static string URL_TEMPLATE_ACCESS_V1_SEARCH()
		{
			return null;
		}

		public static string URL_TEMPLATE_AUTH_PASSWORD()
		{
			return null;
		}

		public static string URL_TEMPLATE_AUTH_RESET_PASSWORD()
		{
			return null;
		}

		public static string URL_V2_ROOT()
		{
			return null;
		}

		public static string UrlSeparator()
		{
			return null;
		}

		public static string UserNotFoundMessage()
		{
			return null;
		}

		public static string UserTokenFailedMessage()
		{
			return string.Empty;
		}

		public static string UserTokenLookupFailedMessage()
		{
			return string.Empty;
		}

		public static string V()
		{
			return null;
		}

		public static string W()
		{
			return null;
		}

		public static string X()
		{
			return null;
		}

		public static string Y()
		{
			return null;
		}

		public static string Z()
		{
			return null;
		}

		public static string aA()
		{
			return null;
		}

		public static string aB()
		{
			return null;
		}

		public static string aC()
		{
			return null;
		}

		public static string aD()
		{
			return null;
		}

		public static string aE()
		{
			return null;
		}

		public static string aF()
		{
			return null;
		}

		public static string aG()
		{
			return null;
		}

		public static string aH()
		{
			return null;
		}

		public static string aI()
		{
			return null;
		}

		public static string aJ()
		{
			return null;
		}

		public static string aK()
		{
			return null;
		}

		public static string aL()
		{
			return null;
		}

		public static string aM()
		{
			return null;
		}

		public static string aN()
		{
			return null;
		}

		public static string aO()
		{
			return null;
		}

		public static string aP()
		{
			return null;
		}

		public static string aQ()
		{
			return null;
		}

		public static string aR()
		{
			return null;
		}

		public static string aS()
		{
			return null;
		}

		public static string aT()
		{
			return null;
		}

		public static string aU()
		{
			return null;
		}

		public static string aV()
		{
			return null;
		}

		public static string aW()
		{
			return null;
		}

		public static string aX()
		{
			return null;
		}

		public static string aY()
		{
			return null;
		}

		public static string aZ()
		{
			return null;
		}

		public static string aa()
		{
			return null;
		}

		public static string ab()
		{
			return null;
		}

		public static string ac()
		{
			return null;
		}

		public static string ad()
		{
			return null;
		}

		public static string ae()
		{
			return null;
		}

		public static string af()
		{
			return null;
		}

		public static string ag()
		{
			return null;
		}

		public static string ah()
		{
			return null;
		}

		public static string ai()
		{
			return null;
		}

		public static string aj()
		{
			return null;
		}

		public static string ak()
		{
			return null;
		}

		public static string al()
		{
			return null;
		}

		public static string am()
		{
			return null;
		}

		public static string an()
		{
			return null;
		}

		public static string ao()
		{
			return null;
		}

		public static string ap()
		{
			return null;
		}

		public static string aq()
		{
			return null;
		}

		public static string ar()
		{
			return null;
		}

		public static string at()
		{
			return null;
		}

		public static string au()
		{
			return null;
		}

		public static string av()
		{
			return null;
		}

		public static string aw()
		{
			return null;
		}

		public static string ax()
		{
			return null;
		}

		public static string ay()
		{
			return null;
		}

		public static string az()
		{
			return null;
		}

		public static string bA()
		{
			return null;
		}

		public static string bB()
		{
			return null;
		}

		public static string bC()
		{
			return null;
		}

		public static string bD()
		{
			return null;
		}

		public static string bE()
		{
			return null;
		}

		public static string bF()
		{
			return null;
		}

		public static string bG()
		{
			return null;
		}

		public static string bH()
		{
			return null;
		}

		public static string bI()
		{
			return null;
		}

		public static string bJ()
		{
			return null;
		}

		public static string bK()
		{
			return null;
		}

		public static string bL()
		{
			return null;
		}

		public static string bM()
		{
			return null;
		}

		public static string bN()
		{
			return null;
		}

		public static string bO()
		{
			return null;
		}

		public static string bP()
		{
			return null;
		}

		public static string bQ()
		{
			return null;
		}

		public static string bR()
		{
			return null;
		}

		public static string bS()
		{
			return null;
		}

		public static string bT()
		{
			return null;
		}

		public static string bU()
		{
			return null;
		}

		public static string bV()
		{
			return null;
		}

		public static string bW()
		{
			return null;
		}

		public static string bX()
		{
			return null;
		}

		public static string bY()
		{
			return null;
		}

		public static string bZ()
		{
			return null;
		}

		public static string ba()
		{
			return null;
		}

		public static string bb()
		{
			return null;
		}

		public static string bc()
		{
			return null;
		}

		public static string bd()
		{
			return null;
		}

		public static string be()
		{
			return null;
		}

		public static string bf()
		{
			return null;
		}

		public static string bg()
		{
			return null;
		}

		public static string bh()
		{
			return null;
		}

		public static string bi()
		{
			return null;
		}

		public static string bj()
		{
			return null;
		}

		public static string bk()
		{
			return null;
		}

		public static string bl()
		{
			return null;
		}

		public static string bm()
		{
			return null;
		}

		public static string bn()
		{
			return null;
		}

		public static string bo()
		{
			return null;
		}

		public static string bp()
		{
			return null;
		}

		public static string bq()
		{
			return null;
		}

		public static string br()
		{
			return null;
		}

		public static string bs()
		{
			return null;
		}

		public static string bt()
		{
			return null;
		}

		public static string bu()
		{
			return null;
		}

		public static string bv()
		{
			return null;
		}

		public static string bw()
		{
			return null;
		}

		public static string bx()
		{
			return null;
		}

		public static string by()
		{
			return null;
		}

		public static string bz()
		{
			return null;
		}

		public static string cA()
		{
			return null;
		}

		public static string cB()
		{
			return null;
		}

		public static string cC()
		{
			return null;
		}

		public static string cD()
		{
			return null;
		}

		public static string cE()
		{
			return null;
		}

		public static string cF()
		{
			return null;
		}

		public static string cG()
		{
			return null;
		}

		public static string cH()
		{
			return null;
		}

		public static string cI()
		{
			return null;
		}

		public static string cJ()
		{
			return null;
		}

		public static string cK()
		{
			return null;
		}

		public static string cL()
		{
			return null;
		}

		public static string cM()
		{
			return null;
		}

		public static string cN()
		{
			return null;
		}

		public static string cO()
		{
			return null;
		}

		public static string cP()
		{
			return null;
		}

		public static string cQ()
		{
			return null;
		}

		public static string cR()
		{
			return null;
		}

		public static string cS()
		{
			return null;
		}

		public static string cT()
		{
			return null;
		}

		public static string cU()
		{
			return null;
		}

		public static string cV()
		{
			return null;
		}

		public static string cW()
		{
			return null;
		}

		public static string cX()
		{
			return null;
		}

		public static string cY()
		{
			return null;
		}

		public static string cZ()
		{
			return null;
		}

		public static string ca()
		{
			return null;
		}

		public static string cb()
		{
			return null;
		}

		public static string cc()
		{
			return null;
		}

		public static string cd()
		{
			return null;
		}

		public static string ce()
		{
			return null;
		}

		public static string cf()
		{
			return null;
		}

		public static string cg()
		{
			return null;
		}

		public static string ch()
		{
			return null;
		}

		public static string ci()
		{
			return null;
		}

		public static string cj()
		{
			return null;
		}

		public static string ck()
		{
			return null;
		}

		public static string cl()
		{
			return null;
		}

		public static string cm()
		{
			return null;
		}

		public static string cn()
		{
			return null;
		}

		public static string co()
		{
			return null;
		}

		public static string cp()
		{
			return null;
		}

		public static string cq()
		{
			return null;
		}

		public static string cr()
		{
			return null;
		}

		public static string cs()
		{
			return null;
		}

		public static string ct()
		{
			return null;
		}

		public static string cu()
		{
			return null;
		}

		public static string cv()
		{
			return null;
		}

		public static string cw()
		{
			return null;
		}

		public static string cx()
		{
			return null;
		}

		public static string cy()
		{
			return null;
		}

		public static string cz()
		{
			return null;
		}

		public static string dA()
		{
			return null;
		}

		public static string dB()
		{
			return null;
		}

		public static string dC()
		{
			return null;
		}

		public static string dD()
		{
			return null;
		}

		public static string dE()
		{
			return null;
		}

		public static string dF()
		{
			return null;
		}

		public static string dG()
		{
			return null;
		}

		public static string dH()
		{
			return null;
		}

		public static string dI()
		{
			return null;
		}

		public static string dJ()
		{
			return null;
		}

		public static string dK()
		{
			return null;
		}

		public static string dL()
		{
			return null;
		}

		public static string dM()
		{
			return null;
		}

		public static string dN()
		{
			return null;
		}

		public static string dO()
		{
			return null;
		}

		public static string dP()
		{
			return null;
		}

		public static string dQ()
		{
			return null;
		}

		public static string dR()
		{
			return null;
		}

		public static string dS()
		{
			return null;
		}

		public static string dT()
		{
			return null;
		}

		public static string dU()
		{
			return string.Empty;
		}

		public static string dV()
		{
			return null;
		}

		public static string dW()
		{
			return null;
		}

		public static string dX()
		{
			return null;
		}

		public static string da()
		{
			return null;
		}

		public static string db()
		{
			return null;
		}

		public static string dc()
		{
			return null;
		}

		public static string dd()
		{
			return null;
		}

		public static string de()
		{
			return null;
		}

		public static string df()
		{
			return null;
		}

		public static string dg()
		{
			return null;
		}

		public static string dh()
		{
			return null;
		}

		public static string di()
		{
			return null;
		}

		public static string dj()
		{
			return null;
		}

		public static string dk()
		{
			return null;
		}

		public static string dl()
		{
			return null;
		}

		public static string dm()
		{
			return null;
		}

		public static string dn()
		{
			return null;
		}

		public static string dp()
		{
			return null;
		}

		public static string dq()
		{
			return null;
		}

		public static string dr()
		{
			return null;
		}

		public static string ds()
		{
			return null;
		}

		public static string dt()
		{
			return null;
		}

		public static string du()
		{
			return string.Empty;
		}

		public static string dy()
		{
			return null;
		}

		public static string eH()
		{
			return null;
		}

		public static string eI()
		{
			return null;
		}

		public static string eU()
		{
			return null;
		}

		public static string eV()
		{
			return null;
		}

		public static string eW()
		{
			return null;
		}

		public static string eX()
		{
			return null;
		}

		public static string eY()
		{
			return null;
		}

		public static string eZ()
		{
			return null;
		}

		public static string ee()
		{
			return null;
		}

		public static string eh()
		{
			return null;
		}

		public static string ei()
		{
			return null;
		}

		public static string et()
		{
			return null;
		}

		public static string eu()
		{
			return null;
		}

		public static string ev()
		{
			return null;
		}

		public static string ew()
		{
			return null;
		}

		public static string ex()
		{
			return null;
		}

		public static string ey()
		{
			return null;
		}

		public static string fI()
		{
			return null;
		}

		public static string fq()
		{
			return null;
		}

		public static string fr()
		{
			return null;
		}

		public static string gB()
		{
			return null;
		}

		public static string gC()
		{
			return null;
		}

		public static string gG()
		{
			return null;
		}

		public static string gb()
		{
			return null;
		}

		public static string gc()
		{
			return null;
		}

		public static string o()
		{
			return null;
		}

		public static string p()
		{
			return string.Empty;
		}

		public static string q()
		{
			return null;
		}

		public static string r()
		{
			return null;
		}

		public static string s()
		{
			return string.Empty;
		}

		public static string t()
		{
			return null;
		}

		public static string u()
		{
			return null;
		}

		public static string v()
		{
			return null;
		}

		public static string w()
		{
			return null;
		}

		public static string x()
		{
			return null;
		}

		public static string y()
		{
			return null;
		}

		public static string z()
		{
			return null;
		}

		public static string EM()
		{
			return null;
		}

		public static string Ej()
		{
			return null;
		}

		public static string Ft()
		{
			return null;
		}

		public static string Fz()
		{
			return null;
		}

		public static string eD()
		{
			return null;
		}

		public static string eE()
		{
			return null;
		}

		public static string ec()
		{
			return null;
		}

		public static string ed()
		{
			return null;
		}

		public static string fA()
		{
			return null;
		}

		public static string fK()
		{
			return null;
		}

		public static string fL()
		{
			return null;
		}

		public static string fM()
		{
			return null;
		}

		public static string fk()
		{
			return null;
		}

		public static string fl()
		{
			return null;
		}

		public static string fm()
		{
			return null;
		}

		public static string fz()
		{
			return null;
		}

		public static string gP()
		{
			return null;
		}

		public static string gQ()
		{
			return string.Empty;
		}

		public static string gR()
		{
			return null;
		}

		public static string gS()
		{
			return null;
		}

		public static string gT()
		{
			return null;
		}

		public static string gU()
		{
			return null;
		}

		public static string gV()
		{
			return null;
		}

		public static string gW()
		{
			return null;
		}

		public static string gX()
		{
			return null;
		}

		public static string gp()
		{
			return null;
		}

		public static string gq()
		{
			return string.Empty;
		}

		public static string gr()
		{
			return null;
		}

		public static string gs()
		{
			return null;
		}

		public static string gt()
		{
			return null;
		}

		public static string gu()
		{
			return null;
		}

		public static string gv()
		{
			return null;
		}

		public static string gw()
		{
			return null;
		}

		public static string gx()
		{
			return string.Empty;
		}

		public static string gy()
		{
			return null;
		}

		public static string @as()
		{
			return null;
		}

		public static string @do()
		{
			return null;
		}

		public static string dz()
		{
			return null;
		}
	}
}
