using Caching;
using Codec;
using com.cyrodor.Access.TranslatorUtils;
using Cyteno.Core.JSON;
using TaskExtensions = Cyteno.Core.Extensions.TaskExtensions;
using Xunit;

namespace Access.Tests
{
    public class TranslatorTests
    {
        [Fact]
        public void KeyIsNormalisedAndReadFromTheShippedResource()
        {
            Assert.Equal("Wrong passcode!", Translator.Translate("en", "pass.wrong.warning"));
            Assert.Equal("Wrong passcode!", Translator.Translate("en", "PASS_WRONG_WARNING"));
        }

        [Fact]
        public void MissingKeyComesBackUnchangedAndEmptyKeyGivesEmpty()
        {
            Assert.Equal("no.such.key", Translator.Translate("en", "no.such.key"));
            Assert.Equal("", Translator.Translate("en", ""));
        }
    }

    public class JsonWrapperTests
    {
        [Fact]
        public void TypedReadsAndTheirDefaults()
        {
            var json = new JSONObject("{\"name\":\"door\",\"open\":true,\"count\":12,\"child\":{\"a\":\"b\"},\"list\":[1,2]}");

            Assert.Equal("door", json.GetString("name"));
            Assert.True(json.GetBoolean("open"));
            Assert.Equal(12L, json.GetLong("count"));
            Assert.Equal("b", json.GetJSONObject("child").GetString("a"));
            Assert.Equal(2, json.GetJSONArray("list").Length());

            Assert.Equal(string.Empty, json.GetString("missing"));
            Assert.False(json.GetBoolean("missing"));
            Assert.Equal(7L, json.GetLong("missing", 7));
            Assert.Null(json.GetJSONObject("missing"));
        }

        [Fact]
        public void NullRemovesAKeyAndLanguageTextsFallBackToTheFirstWritten()
        {
            var json = new JSONObject().Put("k", "v");
            json.Put("k", null);
            Assert.False(json.Has("k"));

            json.Put("title", "en", "Door").Put("title", "fr", "Porte");
            Assert.Equal("Porte", json.GetString("title", "fr"));
            Assert.Equal("Door", json.GetString("title", "de"));
            Assert.Equal("x", json.GetString("other", "en", "x"));
        }

        [Fact]
        public void SerialisesToJson()
        {
            var json = new JSONObject().Put("a", "q\"").Put("b", true).Put("c", 1.5);
            Assert.Equal("{\"a\":\"q\\\"\",\"b\":true,\"c\":1.5}", json.ToString());
        }

        [Fact]
        public void ParsedIntegerReadsAsInt()
        {
            Assert.Equal(12, new JSONObject("{\"count\":12}").GetInt("count", -1));
        }

        [Fact]
        public void ParsedArrayElementsReadTyped()
        {
            var array = new JSONArray("[7,\"door\",true,9000000000]");

            Assert.Equal(7, array.GetInt(0));
            Assert.Equal("door", array.GetString(1));
            Assert.True(array.GetBoolean(2));
            Assert.Equal(9000000000L, array.GetLong(3));
        }

        [Fact]
        public void ArraySerialisesEscapedTextAndADotDecimalOnACommaDecimalPhone()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var array = new JSONArray("[\"a\\\"b\\\\c\",\"door\",1.5,12]");

                Assert.Equal("[\"a\\\"b\\\\c\",\"door\",1.5,12]", array.ToString());
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }
    }

    [Collection("Forms")]
    public class TaskTimeoutTests
    {
        static TaskTimeoutTests()
        {
            if (!Xamarin.Forms.Forms.IsInitialized)
                Xamarin.Forms.Forms.Init(new Android.App.Activity(), null);
            com.cyrodor.Access.Droid.di.ContextHelper.Init();
        }

        [Fact]
        public async System.Threading.Tasks.Task TwoPendingTimeoutsBothEnd()
        {
            var results = System.Threading.Tasks.Task.WhenAll(
                TaskExtensions.TimeoutAfter(new System.Threading.Tasks.TaskCompletionSource<int>().Task, 100),
                TaskExtensions.TimeoutAfter(new System.Threading.Tasks.TaskCompletionSource<int>().Task, 100));
            var plain = System.Threading.Tasks.Task.WhenAll(
                TaskExtensions.TimeoutAfter((System.Threading.Tasks.Task)new System.Threading.Tasks.TaskCompletionSource<int>().Task, 100),
                TaskExtensions.TimeoutAfter((System.Threading.Tasks.Task)new System.Threading.Tasks.TaskCompletionSource<int>().Task, 100));
            var both = System.Threading.Tasks.Task.WhenAll(results, plain);

            Assert.Same(both, await System.Threading.Tasks.Task.WhenAny(both, System.Threading.Tasks.Task.Delay(5000)));
        }

        [Fact]
        public async System.Threading.Tasks.Task AFaultOfTheSourceIsThrownAsItIs()
        {
            var source = new System.Threading.Tasks.TaskCompletionSource<int>();
            var result = TaskExtensions.TimeoutAfter(source.Task, 5000);
            var plain = TaskExtensions.TimeoutAfter((System.Threading.Tasks.Task)source.Task, 5000);
            source.SetException(new System.InvalidOperationException());

            await Assert.ThrowsAsync<System.InvalidOperationException>(() => result);
            await Assert.ThrowsAsync<System.InvalidOperationException>(() => plain);
        }
    }

    public class BoundedCacheTests
    {
        [Fact]
        public void KeepsAtMostTheBoundAndUpdatesInPlace()
        {
            IKeyValueCollection<string, int> cache = new BoundedCache<string, int>(2);
            cache.Put("a", 1);
            cache.Put("b", 2);
            cache.Put("a", 3);
            Assert.Equal(3, cache.Get("a"));
            Assert.True(cache.ContainsKey("b"));

            cache.Put("c", 4);
            Assert.Equal(2, ((BoundedCache<string, int>)cache).GetCount());
            Assert.True(cache.ContainsKey("c"));
        }

        [Fact]
        public void LookupDoesNotRemoveAndRemovalByPredicate()
        {
            IKeyValueCollection<string, int> cache = new BoundedCache<string, int>(10);
            cache.Put("a", 1);
            cache.Put("b", 2);
            cache.Put("c", 3);

            Assert.True(cache.ContainsKey("a"));
            Assert.True(cache.ContainsKey("a"));
            Assert.Equal("b", cache.FirstOrDefault(p => p.Value == 2).Key);

            Assert.True(cache.RemoveAllWhere(p => p.Value > 1));
            Assert.False(cache.ContainsKey("b"));
            Assert.True(cache.Remove("a"));
            Assert.False(cache.ContainsKey("a"));
        }

        [Fact]
        public void ZeroBoundStoresNothing()
        {
            var cache = new BoundedCache<string, int>(0);
            cache.Put("a", 1);
            Assert.False(cache.ContainsKey("a"));
        }
    }

    public class CodecTests
    {
        [Fact]
        public void StringChecks()
        {
            Assert.True(Codec.StringChecks.IsNotEmpty("x"));
            Assert.False(Codec.StringChecks.IsNotEmpty(""));
            Assert.False(Codec.StringChecks.IsNotEmpty(null));
            Assert.Equal("a-b", Codec.StringChecks.ReplaceText("a b", " ", "-"));
        }

        [Fact]
        public void ReplaceFromLeavesTextBeforeTheStart()
        {
            Assert.Equal("aXa-a", StringHelper.ReplaceFrom("aXaXa", "X", "-", 2));
            Assert.Equal("abab7", StringHelper.PadLeft("7", 4, "ab"));
        }

        [Fact]
        public void BetweenIgnoresTheCaseOfTheMarkersOnlyWhenAsked()
        {
            Assert.Equal("Xy", StringHelper.Between("<B>Xy</b>", "<b>", "</b>"));
            Assert.Null(StringHelper.Between("<B>Xy</b>", "<b>", "</b>", false));
        }
    }

    /// <summary>
    /// NLogManagerImpl keeps one console rule beside the rule of each file log.
    /// </summary>
    public class NLogManagerTests
    {
        private class TempLogManager : Cyteno.Core.NLog.NLogManagerImpl
        {
            private readonly string iDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "nlog-" + System.Guid.NewGuid().ToString("N"));
            public override string GetLogPath() => iDir;
            public override string GetSupportLogPath() => iDir;
            public override string GetAdvancedTestingLogPath() => iDir;
            public override Cyteno.Core.Services.LogService GetLogger(string callerFilePath = "") => null;
        }

        [Theory]
        [InlineData(Cyteno.Core.Services.LogLevel.DEBUG)]
        [InlineData(Cyteno.Core.Services.LogLevel.OFF)]
        public void ChangingTheConsoleLevelTwiceKeepsTheSupportFileRule(Cyteno.Core.Services.LogLevel first)
        {
            var previous = NLog.LogManager.Configuration;
            try
            {
                var manager = new TempLogManager();
                manager.ConfigSupportFile(Cyteno.Core.Services.LogLevel.INFO);
                manager.Config(first);
                manager.Config(Cyteno.Core.Services.LogLevel.INFO);

                var rules = NLog.LogManager.Configuration.LoggingRules;
                Assert.Single(rules, rule => rule.RuleName == "Support");
                Assert.Single(rules, rule => rule.RuleName == null);
            }
            finally
            {
                NLog.LogManager.Configuration = previous;
            }
        }
    }

    /// <summary>
    /// LocationService turns a fix into the location query text.
    /// </summary>
    public class LocationServiceTests
    {
        private class FixedGps : Cyteno.Core.Services.GPSService
        {
            public Cyteno.Core.Services.GPSPosition Fix;
            public int Reads;
            public Cyteno.Core.Services.DistanceUnitType GetDefaultUnitType(System.Action<Cyteno.Core.Services.DistanceUnitType> onFinish) => default;
            public Cyteno.Core.Services.GPSPosition GetPosition() { Reads++; return Fix; }
            public void Check(System.Action<Cyteno.Core.Services.LocationServiceStatus> onFinish) { }
            public bool IsFakeGPS() => false;
            public void StartUpdate(bool repeat, System.Action<Cyteno.Core.Services.GPSPosition> updated, long minTime, float minDistance) { }
            public void StopUpdate() { }
        }

        private static async System.Threading.Tasks.Task<string> LocationWith(FixedGps gps, int tryTimes)
        {
            var field = typeof(Cyteno.Core.Services.LocationService).GetField("ServiceInstance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            var previous = field.GetValue(null);
            field.SetValue(null, gps);
            try { return await Cyteno.Core.Services.LocationService.GetLocationStringNow(tryTimes); }
            finally { field.SetValue(null, previous); }
        }

        [Fact]
        public async System.Threading.Tasks.Task TheCoordinatesKeepADecimalPointUnderACommaCulture()
        {
            var comma = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            System.Globalization.CultureInfo.CurrentCulture = comma;

            Assert.Equal("?location=@51.5,-0.25", await LocationWith(new FixedGps { Fix = new Cyteno.Core.Services.GPSPosition(51.5, -0.25, 5) }, 10));
        }

        [Fact]
        public async System.Threading.Tasks.Task WithoutAFixThePositionIsReadTheGivenNumberOfTimes()
        {
            var gps = new FixedGps();

            Assert.Equal(string.Empty, await LocationWith(gps, 2));
            Assert.Equal(2, gps.Reads);
        }
    }
}
