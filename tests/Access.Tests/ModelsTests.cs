using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyteno.Core.JSON;
using Xunit;
using AuthV2ErrorDetail = com.cyrodor.wallet.authV2.Models.ErrorDetailV2;
using AuthV2BleException = com.cyrodor.wallet.authV2.Models.Exception.BleException;
using AuthV2DFUException = com.cyrodor.wallet.authV2.Models.Exception.DFUException;
using AuthV2ErrorCode = com.cyrodor.wallet.authV2.Models.Exception.ErrorCode;
using AuthV2SWDKErrorCode = com.cyrodor.wallet.authV2.Models.SWDKErrorCode;
using AuthV2TaskUtil = com.cyrodor.wallet.authV2.Utils.TaskUtil;
using CoreErrorDetail = com.cyrodor.wallet.internalCore.Models.ErrorDetailV2;
using CoreBleException = com.cyrodor.wallet.internalCore.Models.Exception.BleException;
using CoreSWDKErrorCode = com.cyrodor.wallet.internalCore.Models.SWDKErrorCode;
using CoreTaskUtil = com.cyrodor.wallet.internalCore.Utils.TaskUtil;

namespace Access.Tests
{
    public class ReaderModelTests
    {
        private const string ServerReader =
            "{\"READER_KEY\":1234,\"CARD_SYSTEM_KEY\":7,\"SERIAL_NUMBER\":\"0000000700000042\",\"NAME\":\"Front door\"," +
            "\"HARDWARE_TYPE\":23,\"SENSOR_TYPE\":\"DOOR\",\"B_L_E_PUSH_TO_OPEN\":\"T\",\"ANTI_PASS_BACK\":\"2.5\"," +
            "\"AUTO_DISCONNECT\":\"-5\",\"ENABLE_AUTHEN_WITH_UNIVERSAL\":\"F\",\"WIFI_TYPE\":1}";

        [Fact]
        public void ServerJsonIsReadAndWrittenBackUnderTheSameKeys()
        {
            var reader = new Reader();
            reader.Parse(new JSONObject(ServerReader));

            Assert.Equal(1234L, reader.ID);
            Assert.Equal(7L, reader.CardSystemID);
            Assert.Equal("0000000700000042", reader.Serial);
            Assert.Equal("Front door", reader.Name);
            Assert.Equal(23, reader.HardwareType);
            Assert.Equal(SensorType.DOOR, reader.SensorType);
            Assert.True(reader.BLEPushToOpen);
            Assert.Equal(2.5d, reader.AntiPassBack);
            Assert.Equal((sbyte)-5, reader.AutoDisconnect);
            Assert.False(reader.EnableAuthenWithUniversal);
            Assert.Equal(1, reader.WifiType);

            var written = reader.ToPut();
            Assert.Equal("T", written.GetString("B_L_E_PUSH_TO_OPEN"));
            Assert.Equal("-5", written.GetString("AUTO_DISCONNECT"));
            Assert.Equal("F", written.GetString("ENABLE_AUTHEN_WITH_UNIVERSAL"));
            Assert.Equal("0000000700000042", written.GetString("SERIAL_NUMBER"));

            var again = new Reader();
            again.Parse(new JSONObject(written.ToString()));
            Assert.Equal(reader, again);
        }

        [Fact]
        public void AnUnsetUniversalFlagStaysUnsetAndIsLeftOut()
        {
            var reader = new Reader();
            reader.Parse(new JSONObject("{\"READER_KEY\":1}"));

            Assert.Null(reader.EnableAuthenWithUniversal);
            Assert.False(reader.ToPut().Has("ENABLE_AUTHEN_WITH_UNIVERSAL"));
        }

        private class Note : Base
        {
            [System.Runtime.Serialization.DataMember(Name = "NOTE_KEY")]
            public long ID { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Text { get; set; }
        }

        [Fact]
        public void ADataMemberWithoutANameIsKeyedByThePropertyName()
        {
            var note = new Note();
            note.Parse(new JSONObject("{\"NOTE_KEY\":5,\"Text\":\"hello\"}"));

            Assert.Equal(5L, note.ID);
            Assert.Equal("hello", note.Text);
            Assert.Equal("hello", note.ToPut().GetString("Text"));
        }

        [Fact]
        public void TheIdFromBeaconMajorAndMinorMatchesTheIdFromTheSerial()
        {
            var serial = new SerialParser(7, 42).ManufactureDataID;

            Assert.Equal(Reader.generateReaderID(serial), Reader.generateReaderID(7, 42));
            Assert.NotEqual(Reader.generateReaderID(7, 42), Reader.generateReaderID(7, 43));
            Assert.Equal(-1L, Reader.generateReaderID(string.Empty));
        }

        [Fact]
        public void TheHelperConnectionAnswersInTheHelpersResponseMode()
        {
            var reader = new Reader
            {
                HelperIdentifier = "helper-guid",
                HelperResponseMode = ResponseUIType.SEE_EVERY_BEEP_LIGHT,
                ResponseMode = ResponseUIType.REPORT_ACCESS
            };

            Assert.Equal(ResponseUIType.SEE_EVERY_BEEP_LIGHT, reader.GetResponseUiType("helper-guid"));
            Assert.Equal(ResponseUIType.REPORT_ACCESS, reader.GetResponseUiType("reader-guid"));
        }
    }

    public class ReaderRulesTests
    {
        [Fact]
        public void AReaderIsNewWithAnAllZeroSerialOrAsAUniversalSensor()
        {
            Assert.True(new Reader { Serial = "0000000000000000" }.IsNewReader());
            Assert.True(new Reader { Serial = "0000000700000042", IsUniversalSensor = true }.IsNewReader());
            Assert.False(new Reader { Serial = "0000000700000042" }.IsNewReader());
        }

        [Fact]
        public void SupportFollowsTheTagsTheReaderLists()
        {
            var tags = new ConfigSupportTags();
            tags.Tags.Add((uint)TagCommand.TAG_LEASHING_V3);
            var wifi = new ConfigSupportTags { parentTag = (uint)TagCommand.TAG_WIFI_CONFIG };
            wifi.Tags.Add(4u);
            tags.subMessageSupportTags.Add(wifi);
            var reader = new Reader { ConfigSupportTag = tags };

            Assert.True(reader.IsSupportLeashingV3());
            Assert.True(reader.IsModuleSupportVas());
            Assert.False(reader.IsSupportUniversal());
            Assert.False(new Reader().IsSupportLeashingV3());
        }

        [Fact]
        public void TheRequiredActivationDistanceFallsBackFromReaderToCredential()
        {
            var credential = new BuildingAccess { ActivationDistance = 150 };

            Assert.Equal(80L, credential.ActivationDistanceRequired(new Reader { ActivationDistance = 80 }, OpenDoorType.Auto));
            Assert.Equal(150L, credential.ActivationDistanceRequired(new Reader(), OpenDoorType.Manual));
            // 1.2 m is scaled to 120 cm and passes a required 150; 1.6 m does not.
            Assert.True(credential.CheckOpenTypeAndDistance(new Reader { Distance = 1.2 }, OpenDoorType.Auto));
            Assert.False(credential.CheckOpenTypeAndDistance(new Reader { Distance = 1.6 }, OpenDoorType.Auto));
            Assert.True(credential.CheckOpenTypeAndDistance(new Reader { Distance = 1.6 }, OpenDoorType.Shake));
        }
    }

    public class CredentialValidityTests
    {
        [Fact]
        public void ACredentialIsValidOnlyInDateAndWithAnAcceptedLicence()
        {
            var valid = new BuildingAccess { EffectDate = DateTime.UtcNow.AddDays(-1), Expiry = DateTime.UtcNow.AddDays(1) };
            Assert.True(valid.IsCredentialValid());

            Assert.False(new BuildingAccess { Expiry = DateTime.UtcNow.AddMinutes(-1) }.IsCredentialValid());
            Assert.False(new BuildingAccess { EffectDate = DateTime.UtcNow.AddDays(1) }.IsCredentialValid());
            // The default (MinValue) expiry never expires.
            Assert.True(new BuildingAccess().IsCredentialValid());
        }

        [Fact]
        public void OnlyAnApprovedOrUnknownLicenceAgreementCounts()
        {
            Assert.True(new BuildingAccess { LicenseAgreementStatus = LicenseStatus.APPROVE }.IsLicenseAgreementValid());
            Assert.True(new BuildingAccess { LicenseAgreementStatus = LicenseStatus.UNKNOW }.IsLicenseAgreementValid());
            Assert.False(new BuildingAccess { LicenseAgreementStatus = LicenseStatus.PENDING }.IsLicenseAgreementValid());
            Assert.False(new BuildingAccess { LicenseAgreementStatus = LicenseStatus.DECLINE }.IsCredentialValid());
        }
    }

    public class WorkingTimeTests
    {
        private const long Hour = 60L * 60L * 1000L;

        [Fact]
        public void BypassIsAlwaysInsideAndNoSelectedDayIsNeverInside()
        {
            Assert.True(new WorkingTime { IsSupportFullTime = true }.IsInWorkingTime());
            Assert.Equal(0L, new WorkingTime { IsSupportFullTime = true }.getTimeToChangeState());
            Assert.False(new WorkingTime { StartTime = 0, EndTime = 24 * Hour - 1 }.IsInWorkingTime());
        }

        [Fact]
        public void AWindowAroundNowOnTodayIsInsideUntilItEnds()
        {
            var now = DateTime.UtcNow;
            var timeOfDay = (long)now.TimeOfDay.TotalMilliseconds;
            // From one hour ago to one hour ahead, across midnight where that applies.
            var start = (timeOfDay - Hour + 24 * Hour) % (24 * Hour);
            var end = (timeOfDay + Hour) % (24 * Hour);
            var days = new List<DayOfWeek> { now.DayOfWeek, now.AddDays(-1).DayOfWeek };
            var inside = new WorkingTime { StartTime = start, EndTime = end, WorkingDates = days };

            Assert.True(inside.IsInWorkingTime());
            var left = inside.getTimeToChangeState();
            Assert.InRange(left, Hour - 60000, Hour);

            var ended = new WorkingTime { StartTime = start, EndTime = end, WorkingDates = days, DueDate = 1000 };
            Assert.False(ended.IsInWorkingTime());
            Assert.Equal(0L, ended.getTimeToChangeState());
        }
    }

    public class GeofenceTests
    {
        [Fact]
        public void APointIsInACircleWhenItsDistancePlusAccuracyIsWithinTheRadius()
        {
            // 0.0005 degrees of latitude is about 55.6 m.
            var circle = new Circle(10, 20, 100);

            Assert.True(circle.FindPoint(10.0005, 20, 10));
            Assert.False(circle.FindPoint(10.0005, 20, 50));
            Assert.False(circle.FindPoint(10.002, 20, 0));
        }

        [Fact]
        public void APointNearAPolygonEdgeCountsAsOutside()
        {
            var square = new PolyGon(new List<LatLng> { new LatLng(0, 0), new LatLng(0, 0.01), new LatLng(0.01, 0.01), new LatLng(0.01, 0) });

            Assert.True(square.FindPoint(0.005, 0.005, 10));
            // 0.0001 degrees (about 11 m) inside the first edge, with 20 m accuracy.
            Assert.False(square.FindPoint(0.0001, 0.005, 20));
            Assert.False(square.FindPoint(0.02, 0.005, 1));
        }
    }

    public class LeashingPowerTests
    {
        [Fact]
        public void TheLevelDefaultsToMediumAndIsKeptAsItsServerName()
        {
            var power = new LeashingPower();
            Assert.Equal(LeashingPowerUIMode.MEDIUM, power.LeashingPowerValue);

            power.LeashingPowerValue = LeashingPowerUIMode.ULTRA_LOW;
            Assert.Equal("ULTRA_LOW", power.LeashingPowerValues[0].Value);
            Assert.Equal(LeashingPowerUIMode.ULTRA_LOW, power.LeashingPowerValue);
        }
    }

    public class AuthV2ErrorMappingTests
    {
        private static Task<string> failWith(AuthV2ErrorDetail error) =>
            AuthV2TaskUtil.asAsync<string>(done => done("unused", error));

        [Fact]
        public async Task AnSdkErrorBecomesABleExceptionWithTheMappedCode()
        {
            var loginAfterActivation = ((int)AuthV2SWDKErrorCode.UNABLE_TO_LOGIN_AFTER_DEVICE_ACTIVATION).ToString();

            var mapped = await Assert.ThrowsAsync<AuthV2BleException>(() => failWith(new AuthV2ErrorDetail { Code = loginAfterActivation, Message = "m" }));
            Assert.Equal(AuthV2ErrorCode.ERROR_OK, mapped.Code);
            Assert.Equal("m", mapped.Message);

            var unmapped = await Assert.ThrowsAsync<AuthV2BleException>(() => failWith(new AuthV2ErrorDetail { Code = "1" }));
            Assert.Equal(AuthV2ErrorCode.UNHANDLE, unmapped.Code);
            var notANumber = await Assert.ThrowsAsync<AuthV2BleException>(() => failWith(new AuthV2ErrorDetail { Code = "x" }));
            Assert.Equal(AuthV2ErrorCode.UNHANDLE, notANumber.Code);
        }

        [Fact]
        public async Task OtherErrorTypesKeepTheirOwnExceptionAndNoErrorGivesTheValue()
        {
            await Assert.ThrowsAsync<TimeoutException>(() => failWith(new AuthV2ErrorDetail { ExceptionType = "TimeoutException" }));
            await Assert.ThrowsAsync<AuthV2DFUException>(() => failWith(new AuthV2ErrorDetail { ExceptionType = "DFUException", Message = "2" }));
            Assert.Equal("ok", await AuthV2TaskUtil.asAsync<string>(done => done("ok", null)));
        }

        [Fact]
        public async Task TheInternalCoreMapsItsSdkErrorsToTheSameCodes()
        {
            var loginAfterActivation = ((int)CoreSWDKErrorCode.UNABLE_TO_LOGIN_AFTER_DEVICE_ACTIVATION).ToString();

            var mapped = await Assert.ThrowsAsync<CoreBleException>(() =>
                CoreTaskUtil.asAsync<string>(done => done(null, new CoreErrorDetail { ExceptionType = "ErrorDetail", Code = loginAfterActivation })));
            Assert.Equal(AuthV2ErrorCode.ERROR_OK, mapped.Code);
        }
    }
}
