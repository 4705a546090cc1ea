using Caching;
using Codec;
using com.cyrodor.Access.TranslatorUtils;
using Cyteno.Core.JSON;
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
    }
}
