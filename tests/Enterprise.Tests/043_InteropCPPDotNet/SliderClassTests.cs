/*
 * Tests of SliderClass round-tripping a sliding-door configuration. A configuration is handed in,
 * StartWizard is called, and the configuration is read back. The tests check how the PRM variables
 * of the first element come back: CHG_HND2 is inserted when _HTYPE is 2, and _HTYPE is dropped
 * when it is 0.
 */
using Interop_CPP_DotNet.CysaRio;
using Xunit;

namespace Enterprise.Tests.SlidingDoor
{
    public class SliderClassTests
    {
        [Fact]
        public void ModifiedLayoutGoesBackWithItsSummary()
        {
            var slider = new SliderClass();
            var conf = new SliderConfigurationStruct
            {
                Modified = 1,
                SashesNumber = 2,
                SashPosition = new short[] { 0, 1 },
                MainSashIndexComp = new short[] { -1, -1 },
                SashDim = new double[] { 600, 600 },
                SashFormula = new[] { "", "" },
                AutoSormonti = 1,
                HND = "", LCK = "", CustomHND = "", SliderSetupChanges = "",
                IRDFiles = new[] { "SCORR-00", "SCORR-00" },
                PRMFiles = new[] { "A.PRM", "B.PRM" },
                PRMNumber = 1,
                PRMElems = new[] { new PRMStruct { Name = "SX-03", VarNumber = 3, VarName = new[] { "TYPE_SC1", "TYPE_SC2", "_HTYPE" }, VarValue = new double[] { 3, 4, 2 } } }
            };
            // The configuration is marked modified and carries one PRM element with three
            // variables.
            slider.SetSliderConfigurationStruct(2, 1, conf, true);
            // The wizard window is WPF and does not open here; the layout handed in stays.
            slider.StartWizard();

            SliderConfigurationStruct back = slider.GetSliderConfigurationStruct();
            Assert.Equal(2, back.SashesNumber);
            // One PRM element is handed in, but 20 come back, with the given one first.
            Assert.Equal(20, back.PRMElems.Length);
            Assert.Equal("SX-03", back.PRMElems[0].Name);
            // CHG_HND2 is inserted before _HTYPE with the value 0, so the three variables become
            // four.
            Assert.Equal(new[] { "TYPE_SC1", "TYPE_SC2", "CHG_HND2", "_HTYPE" }, back.PRMElems[0].VarName);
            Assert.Equal(new double[] { 3, 4, 0, 2 }, back.PRMElems[0].VarValue);
            // The summary string is filled in where an empty one was handed in.
            Assert.Equal("B2|(0,1,S1,C0)|[0,1,S1,C0]|OK", back.SliderSetupChanges);
        }

        [Fact]
        public void HandleZeroIsNoHandle()
        {
            // _HTYPE 0 is no handle, which is why the wizard's handle tiles (BOPrm) count from 1.
            var slider = new SliderClass();
            var conf = new SliderConfigurationStruct
            {
                Modified = 1, SashesNumber = 2, SashPosition = new short[] { 0, 1 }, MainSashIndexComp = new short[] { -1, -1 },
                SashDim = new double[] { 600, 600 }, SashFormula = new[] { "", "" }, HND = "", LCK = "", CustomHND = "", SliderSetupChanges = "",
                IRDFiles = new[] { "SCORR-00", "SCORR-00" }, PRMFiles = new[] { "A.PRM", "B.PRM" }, PRMNumber = 1,
                PRMElems = new[] { new PRMStruct { Name = "SX-02", VarNumber = 3, VarName = new[] { "TYPE_SC1", "TYPE_SC2", "_HTYPE" }, VarValue = new double[] { 3, 4, 0 } } }
            };
            slider.SetSliderConfigurationStruct(2, 0, conf, false);
            slider.StartWizard();

            SliderConfigurationStruct back = slider.GetSliderConfigurationStruct();
            // With _HTYPE at 0, the variable is removed and only the two TYPE_SC entries remain.
            Assert.Equal(new[] { "TYPE_SC1", "TYPE_SC2" }, back.PRMElems[0].VarName);
            Assert.Equal(new double[] { 3, 4 }, back.PRMElems[0].VarValue);
        }
    }
}
