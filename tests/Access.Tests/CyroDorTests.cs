using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.UI.Pages;
using ShakeDetection;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// Shake to open (job 37): the shake detector behind the motion service.
    /// </summary>
    public class ShakeDetectorTests
    {
        private static bool read(ShakeDetector detector, double x, double y, double z)
        {
            detector.UpdateX(x);
            detector.UpdateY(y);
            detector.UpdateZ(z);
            return detector.DetectShake();
        }

        [Fact]
        public void AShakeIsReportedOnceAfterTwoStrongReadingsAndAgainOnlyAfterStillness()
        {
            var detector = new ShakeDetector();
            var reports = new System.Collections.Generic.List<bool>();
            // first reading: no previous value yet; then two strong readings; the third reports
            foreach (var y in new double[] { 0, 1, 0, 1 })
                reports.Add(read(detector, 0, y, y));
            Assert.Equal(new[] { false, false, false, true }, reports);

            // shaking on does not report again
            Assert.False(read(detector, 0, 0, 0));
            Assert.False(read(detector, 0, 1, 1));
            Assert.False(read(detector, 0, 0, 0));

            // a still reading ends the shake; the next shake needs two strong readings again
            Assert.False(read(detector, 0, 0, 0));
            Assert.False(read(detector, 0, 1, 1));
            Assert.False(read(detector, 0, 0, 0));
            Assert.True(read(detector, 0, 1, 1));
        }

        [Fact]
        public void MovementOnXCountsOnlyTogetherWithYOrZ()
        {
            var alone = new ShakeDetector();
            for (int i = 0; i < 6; i++)
                Assert.False(read(alone, i % 2, 0, 0));

            var withZ = new ShakeDetector();
            read(withZ, 0, 0, 0);
            read(withZ, 1, 0, 0);
            Assert.False(withZ.ExceedsThreshold(ShakeDetector.ShakeThreshold));
            read(withZ, 0, 0, 1);
            Assert.True(withZ.ExceedsThreshold(ShakeDetector.ShakeThreshold));
        }

        [Fact]
        public void MovementOnYOrZAloneIsNotAShake()
        {
            var onY = new ShakeDetector();
            var onZ = new ShakeDetector();
            for (int i = 0; i < 6; i++)
            {
                Assert.False(read(onY, 0, i % 2, 0));
                Assert.False(read(onZ, 0, 0, i % 2));
            }
        }

        [Fact]
        public void AChangeBelowTheThresholdIsNotStrong()
        {
            var detector = new ShakeDetector();
            read(detector, 0, 0, 0);
            read(detector, 0, 0.5, 0.5);
            Assert.False(detector.ExceedsThreshold(ShakeDetector.ShakeThreshold));
            Assert.True(detector.ExceedsThreshold(ShakeDetector.StillThreshold));
        }
    }

    /// <summary>
    /// The numeric field of the reader configuration sections: the range it accepts, and the value
    /// shown in decimal or hex; the e-mail or phone field's country picker (EmailPhoneEntry).
    /// </summary>
    [Collection("Forms")]
    public class SensorConfigurationValueTests
    {
        static SensorConfigurationValueTests()
        {
            Xamarin.Forms.Forms.Init(new Android.App.Activity(), null);
        }

        [Fact]
        public void ATrimmedEntryKeepsTheSpaceTypedBetweenWords()
        {
            var field = new EntryWithImage { TrimText = true };
            var entry = (Xamarin.Forms.Entry)field.FindByName("txtLocalEntry");
            foreach (var typed in " a b")
                entry.Text += typed;

            Assert.Equal("a b", field.Text);
        }

        [Fact]
        public async Task PickingACountryWithNoNumberTypedClosesThePicker()
        {
            if (Xamarin.Forms.Application.Current == null)
                new Xamarin.Forms.Application();
            // The language the country list is set to, as MainApplication registers it.
            Xamarin.Forms.DependencyService.Register<Cyteno.Core.Services.LocalizeService, com.cyrodor.Access.Droid.Services.LocalizeServiceDroid>();
            var field = new EmailPhoneEntry { Text = "" };
            var navigation = new Xamarin.Forms.NavigationPage(new Xamarin.Forms.ContentPage { Content = field });
            var picker = new ListPhoneExtPage(true, "US");
            var answered = new System.Threading.Tasks.TaskCompletionSource<PhoneNumbers.PhoneNumber>();
            var popped = new System.Threading.Tasks.TaskCompletionSource<Xamarin.Forms.Page>();
            navigation.Popped += (s, e) => popped.TrySetResult(e.Page);

            field.ShowCountryCode(picker, number => answered.TrySetResult(number));
            picker.SetResult(new PhoneExt { Key = 49, Value = "DE" });

            Assert.Null(await answered.Task.WaitAsync(System.TimeSpan.FromSeconds(5)));
            Assert.Same(picker, await popped.Task.WaitAsync(System.TimeSpan.FromSeconds(5)));
        }

        /// <summary>A UI thread: the messages posted to its context run on it, one at a time.</summary>
        internal sealed class UiThread : SynchronizationContext, IDisposable
        {
            private readonly BlockingCollection<Action> iQueue = new BlockingCollection<Action>();
            public readonly Thread Thread;

            public UiThread()
            {
                Thread = new Thread(() =>
                {
                    SetSynchronizationContext(this);
                    foreach (var message in iQueue.GetConsumingEnumerable())
                        message();
                });
                Thread.Start();
            }

            public override void Post(SendOrPostCallback d, object state) => iQueue.Add(() => d(state));

            public void Dispose() => iQueue.CompleteAdding();
        }

        [Fact]
        public async Task ThePickedCountryIsSetOnTheThreadThatOpenedThePicker()
        {
            if (Xamarin.Forms.Application.Current == null)
                new Xamarin.Forms.Application();
            Xamarin.Forms.DependencyService.Register<Cyteno.Core.Services.LocalizeService, com.cyrodor.Access.Droid.Services.LocalizeServiceDroid>();
            var field = new EmailPhoneEntry { Text = "2025550123" };
            new Xamarin.Forms.NavigationPage(new Xamarin.Forms.ContentPage { Content = field });
            var picker = new ListPhoneExtPage(true, "US");
            var setOn = new TaskCompletionSource<Thread>();
            field.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(EmailPhoneEntry.PhoneCode))
                    setOn.TrySetResult(Thread.CurrentThread);
            };

            using (var ui = new UiThread())
            {
                ui.Post(unused => field.ShowCountryCode(picker), null);
                picker.SetResult(new PhoneExt { Key = 1, Value = "US" });

                Assert.Same(ui.Thread, await setOn.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            }
        }

        [Fact]
        public void ARangeIsReadFromItsTextWithBothEndsIncluded()
        {
            var range = EntryWithLabelOptionHEX.RangeType.Parse("0-255");
            Assert.Equal(0, range.Min);
            Assert.Equal(255, range.Max);
            Assert.True(range.InRange(0));
            Assert.True(range.InRange(255));
            Assert.False(range.InRange(256));
            Assert.False(range.InRange(-1));
        }

        [Fact]
        public void ARangeTextWithOnePieceGivesNoRangeAndALeadingMinusIsADelimiter()
        {
            Assert.Null(EntryWithLabelOptionHEX.RangeType.Parse("255"));
            Assert.Equal(5, EntryWithLabelOptionHEX.RangeType.Parse("-5-10").Min);
            Assert.Throws<System.FormatException>(() => EntryWithLabelOptionHEX.RangeType.Parse("a-b"));
        }

        [Fact]
        public void TheValueIsShownInHexWhileHexIsOnAndBackInDecimal()
        {
            var field = new EntryWithLabelOptionHEX();
            field.DecValue = "255";
            Assert.Equal("255", field.DisplayText);

            field.IsSupportHex = true;
            Assert.Equal("FF", field.DisplayText);
            Assert.Equal("HEX", field.HexTitle);

            field.HexButtonCommand.Execute(null);
            Assert.Equal("255", field.DisplayText);
            Assert.Equal("DEC", field.HexTitle);
        }

        [Fact]
        public void TypedHexBecomesTheDecimalValue()
        {
            var field = new EntryWithLabelOptionHEX();
            field.IsSupportHex = true;

            field.DisplayText = "1a";

            Assert.Equal("26", field.DecValue);
            Assert.Equal("1A", field.DisplayText);
        }

        [Fact]
        public void TextOutsideTheRangeOrNotANumberIsRefusedAndTheOldTextStays()
        {
            var field = new EntryWithLabelOptionHEX();
            field.RangeText = "0-255";
            field.DisplayText = "200";
            Assert.Equal("200", field.DecValue);

            field.DisplayText = "300";
            Assert.Equal("200", field.DisplayText);
            Assert.Equal("200", field.DecValue);

            field.IsSupportHex = true;
            Assert.Equal("0-FF", field.Placeholder);
            field.DisplayText = "xyz";
            Assert.Equal("C8", field.DisplayText);
            Assert.Equal("200", field.DecValue);
        }
    }
}
