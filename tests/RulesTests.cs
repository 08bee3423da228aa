/*
 * Tests the rules the Job Manager rests on: ParaDefinition's limits and validity checks, and
 * DeviceNetManager's save, read, create and delete of jobs in the power source. Limits packs
 * GetParaLimit's result and outputs into one array, so a single assert checks both. The remaining
 * tests trace values through a save and read, check a new job's defaults, the error text of each
 * refused request, and the used-channel string.
 */
using System.Collections;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;
using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.Controllers.IOSystemDomain;
using Xunit;

namespace RPC.Tests
{
    /// <summary>The rules that the Job Manager rests on: parameter ranges and the exchange with the
    /// power source.</summary>
    public class RulesTests : ViewTest
    {
        private readonly ParaDefinition _paraDef = new ParaDefinition();

        private string[] Limits(string key)
        {
            string min, max;
            // A known key gives {min, max}, e.g. {"-50", "50"}; an unknown key gets a leading
            // "false", and its outputs come back as empty strings, giving {"false", "", ""}.
            return _paraDef.GetParaLimit(key, out min, out max) ? new[] { min, max } : new[] { "false", min, max };
        }

        [Fact]
        public void LimitsReadDecimalCommasSwitchesAndNegativeRanges()
        {
            // Limits keep their written form, "0.0" and "9.9" with the decimal, and switches read
            // as "0" and "1".
            Assert.Equal(new[] { "0.0", "9.9" }, Limits("CraterTime"));
            Assert.Equal(new[] { "0", "1" }, Limits("HotStartOn"));
            Assert.Equal(new[] { "-50", "50" }, Limits("FineTuning"));
            Assert.Equal(new[] { "false", "", "" }, Limits("NoSuchParameter"));
        }

        [Fact]
        public void ValuesAreValidWithinTheBoundsInclusive()
        {
            // Both bounds are inclusive: 10 and 48 pass, and 48.1 fails. Dynamic runs -9..9 and a
            // switch 0..1, while an unknown key or text that is not a number fails.
            Assert.True(_paraDef.IsParaValid("UserSetVoltage", "10"));
            Assert.True(_paraDef.IsParaValid("UserSetVoltage", "48"));
            Assert.False(_paraDef.IsParaValid("UserSetVoltage", "48.1"));
            Assert.True(_paraDef.IsParaValid("Dynamic", "-9"));
            Assert.False(_paraDef.IsParaValid("Dynamic", "-10"));
            Assert.True(_paraDef.IsParaValid("CreepStartOn", "1"));
            Assert.False(_paraDef.IsParaValid("CreepStartOn", "2"));
            Assert.False(_paraDef.IsParaValid("NoSuchParameter", "1"));
            Assert.False(_paraDef.IsParaValid("Dynamic", "x"));

            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // In de-DE ',' is the decimal separator, so "0,5" must read as 0.5 and pass, while 5,5
            // fails. The finally restores the culture even when an assert throws.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.True(_paraDef.IsParaValid("VoltageTolerance", "0,5"));
                Assert.False(_paraDef.IsParaValid("VoltageTolerance", "5,5"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ASavedJobReadsBackWithItsNegativeAndTenthsValues()
        {
            var deviceNetManager = new DeviceNetManager();
            deviceNetManager.NewMemoryChannel(3);
            deviceNetManager.GetMemoryChannel(3);
            Hashtable job = deviceNetManager._hashMemoryChannel;
            job["FineTuning"] = "-6";
            job["UserSetVoltage"] = "15.5";

            Assert.Equal("true", deviceNetManager.SaveMemoryChannel(3, job));
            // -6 goes out on goRpc1FineTuning as 250, which is 256 - 6, the low byte of -6 in
            // two's complement.
            Assert.Equal(250u, ((GroupSignal)new Controller().IOSystem.GetSignal("goRpc1FineTuning")).GroupValue);
            Assert.Equal("true", deviceNetManager.GetMemoryChannel(3));

            // Reads give floats, so the expected values are -6f and 15.5f, not strings; the tenths
            // of 15.5 survive the round trip.
            Assert.Equal(-6f, deviceNetManager._hashMemoryChannel["FineTuning"]);
            Assert.Equal(15.5f, deviceNetManager._hashMemoryChannel["UserSetVoltage"]);
        }

        [Fact]
        public void ANewJobAfterASavedPenetrationLevelStillHasTheDefaults()
        {
            var deviceNetManager = new DeviceNetManager();
            deviceNetManager.NewMemoryChannel(3);
            deviceNetManager.GetMemoryChannel(3);
            deviceNetManager._hashMemoryChannel["PenetrationLevel"] = "10";
            Assert.Equal("true", deviceNetManager.SaveMemoryChannel(3, deviceNetManager._hashMemoryChannel));

            Assert.Equal("true", deviceNetManager.NewMemoryChannel(4));
            deviceNetManager.GetMemoryChannel(4);

            // Saving PenetrationLevel 10 on job 3 must not leak into a new job 4, which still
            // reads the default 0.
            Assert.Equal(0f, deviceNetManager._hashMemoryChannel["PenetrationLevel"]);
        }

        [Fact]
        public void ARefusedRequestsStatusReachesTheCallerAsItsErrorText()
        {
            var deviceNetManager = new DeviceNetManager();
            deviceNetManager.NewMemoryChannel(3);
            deviceNetManager.GetMemoryChannel(3);

            // Each call words its refusal differently: save gives "Status : ILLEGAL DATA", delete
            // and new give "Error : illegal data", and get gives "Error : status err 4". Creating
            // 96 fails because numbers run 0..95.
            Assert.Equal("Status : ILLEGAL DATA", deviceNetManager.SaveMemoryChannel(100, deviceNetManager._hashMemoryChannel));
            Assert.Equal("Error : illegal data", deviceNetManager.DeleteMemoryChannel(50));
            Assert.Equal("Error : illegal data", deviceNetManager.NewMemoryChannel(96));
            Assert.Equal("Error : status err 4", deviceNetManager.GetMemoryChannel(50));
        }

        [Fact]
        public void TheUsedChannelsComeBackAsOneBitEach()
        {
            var deviceNetManager = new DeviceNetManager();
            deviceNetManager.NewMemoryChannel(0);
            deviceNetManager.NewMemoryChannel(9);
            deviceNetManager.NewMemoryChannel(95);

            string used = deviceNetManager.GetAvailableMemoryChannels();

            // The string has one character per job 0 to 95, and both ends, 0 and 95, are included.
            Assert.Equal(96, used.Length);
            Assert.Equal(new[] { 0, 9, 95 }, System.Linq.Enumerable.Where(System.Linq.Enumerable.Range(0, 96), i => used[i] == '1'));
        }
    }
}
