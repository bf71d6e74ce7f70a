using System;
using System.Windows.Controls;
using HTC.Shell.Registry;
using Xunit;

namespace DFRouter.Tests
{
    // The driver stand-in is one device with static state, so every test lives in this one class.
    public class MainPageTests
    {
        public MainPageTests()
        {
            // With certificate 1 the page builds its controls; only the no-certificate test sets
            // it back to 0.
            HTUDriver.Certificate = 1;
            MockDriver.ModeStatus = 0;
            MockDriver.ConfigMode = 0;
            MockDriver.Resets = 0;
            HTCRegistry.Values.Clear();
        }

        // Starts the program as the phone's shell does.
        private static MainPage Start()
        {
            App app = new App();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            Assert.Same(app.RootFrame, app.RootVisual);
            // Content is the page that Navigate created from the class named in MainPage.xaml.
            return (MainPage)app.RootFrame.Content;
        }

        [Fact]
        public void WithoutCertificateThePageHasNoControls()
        {
            HTUDriver.Certificate = 0;

            Assert.Empty(Start().Children);
        }

        /// <summary>
        /// Stored mode 2 is neither 1 nor 8, so both sets of buttons stay enabled and the label
        /// carries no mode name.
        /// </summary>
        [Theory]
        [InlineData(1u, "DefaultMode: Router Mode", true, false)]
        [InlineData(8u, "DefaultMode:  Zune Mode", false, true)]
        [InlineData(2u, "DefaultMode:", true, true)]
        public void StoredModeDecidesThePage(uint storedMode, string text, bool button1To3Enabled, bool button4Enabled)
        {
            MockDriver.ConfigMode = storedMode;

            MainPage page = Start();

            Assert.Equal(text, page.textBlock3.Text);
            Assert.Equal(button1To3Enabled, page.button1.IsEnabled);
            Assert.Equal(button1To3Enabled, page.button2.IsEnabled);
            Assert.Equal(button1To3Enabled, page.button3.IsEnabled);
            Assert.Equal(button4Enabled, page.button4.IsEnabled);
        }

        [Fact]
        public void CompositeModeWritesTheUsbIdsThenSwitches()
        {
            Start().button1.OnClick();

            string key = @"Drivers\USB\FunctionDrivers\CompositeFN_QCOM";
            // RegistrySetDWORD stores boxed uint values, so the expected values must be uint
            // literals; a boxed int would not compare equal.
            Assert.Equal(3839u, HTCRegistry.Values[(HTCRegistry.E_HKEY.LOCAL_MACHINE, key, "ProductID")]);
            Assert.Equal(2996u, HTCRegistry.Values[(HTCRegistry.E_HKEY.LOCAL_MACHINE, key, "VendorID")]);
            Assert.Equal(1u, MockDriver.ModeStatus);
        }

        [Fact]
        public void RouterModeSwitchesToRouterSerial()
        {
            Start().button2.OnClick();

            Assert.Equal(4u, MockDriver.ModeStatus);
        }

        [Fact]
        public void ZuneModeStoresItAndResets()
        {
            Start().button3.OnClick();

            Assert.Equal(8u, MockDriver.ConfigMode);
            Assert.Equal(1, MockDriver.Resets);
        }

        [Fact]
        public void RouterModeAsDefaultStoresItAndResets()
        {
            // Starting from stored mode 8 makes the later value 1 a visible change; OnClick itself
            // ignores IsEnabled.
            MockDriver.ConfigMode = 8;

            Start().button4.OnClick();

            Assert.Equal(1u, MockDriver.ConfigMode);
            Assert.Equal(1, MockDriver.Resets);
        }

        /// <summary>
        /// button5 has no field in MainPage.g.cs, so the test finds it by name.
        /// </summary>
        [Fact]
        public void MassStorageModeSwitchesToMassStorage()
        {
            ((Button)Start().FindName("button5")).OnClick();

            Assert.Equal(2u, MockDriver.ModeStatus);
        }
    }
}
