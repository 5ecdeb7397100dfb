/*
 * Tests that build the LanvoLor models directly, without any device, set their properties and
 * check the results: values read back, PropertyChanged names and the Apply flag on
 * MainWindowViewModel.Instance. That flag is one process-wide object that every model writes, so
 * the assembly attribute below runs the tests one at a time, and each test that reads the flag
 * resets it first. The Advanced tests check how the combined switch is derived from the items that
 * are shown. The battery limit tests check the accepted range and the text shown for it.
 */
using System;
using System.Collections.Generic;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using LanvoLor.ViewModel;
using Xunit;

// The models turn Apply on through the one shared MainWindowViewModel, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanvoLor.Tests
{
    public class ApplyButtonTests
    {
        [Fact]
        public void ChangedValueTurnsApplyOnAndChangedSupportDoesNot()
        {
            CPUModel model = new CPUModel();
            // The shared instance keeps whatever an earlier test left, so the flag is cleared
            // before the first check.
            MainWindowViewModel.Instance.ApplyButtonEnable = false;

            // Only a value change counts as an edit; a support change alone must leave Apply off.
            model.ItemCPUFrenquencyModeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            Assert.False(MainWindowViewModel.Instance.ApplyButtonEnable);

            model.ItemCPUFrenquencyModeValue = (int)ENUM_CPUMODE_TYPE.CPUMode_Always_High;
            Assert.True(MainWindowViewModel.Instance.ApplyButtonEnable);

            // The same value again is no change.
            MainWindowViewModel.Instance.ApplyButtonEnable = false;
            model.ItemCPUFrenquencyModeValue = (int)ENUM_CPUMODE_TYPE.CPUMode_Always_High;
            Assert.False(MainWindowViewModel.Instance.ApplyButtonEnable);
        }

        [Fact]
        public void UsbSupportChangesAreRaisedUnderTheirPropertyNames()
        {
            USBModel model = new USBModel();
            List<string> raised = new List<string>();
            // Names are recorded in the order raised, and Assert.Equal on sequences compares them
            // element by element, so a wrong, missing or extra name fails the test.
            model.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            model.ItemInternalUSB30Support = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            model.ItemSystemOnCDPChargeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            model.ItemLegacyUSBSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;

            Assert.Equal(new[] { "ItemInternalUSB30Support", "ItemSystemOnCDPChargeSupport", "ItemLegacyUSBSupport" }, raised);
        }
    }

    public class AdvancedAllSwitchTests
    {
        /// <summary>
        /// Core and web camera shown, memory speed shown, SD host hidden. The lamp item stays
        /// hidden: its setter reaches the Button tab's view model, which needs WPF.
        /// </summary>
        private static AdvancedModel NewModel()
        {
            AdvancedModel model = new AdvancedModel();
            model.ItemCoreMultiProcessignSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            model.ItemWebCameraSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            model.ItemMemoryPerformanceSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            return model;
        }

        [Fact]
        public void WritingOnOrOffSetsEveryShownItemAndLeavesHiddenOnes()
        {
            AdvancedModel model = NewModel();

            // Writing 2 turns every shown item on. For memory speed, on is Performance. The SD
            // host item was never shown, so it keeps its value 0.
            model.ItemAllAdvancedValue = 2;
            Assert.Equal(1, model.ItemCoreMultiProcessignValue);
            Assert.Equal(1, model.ItemWebCameraValue);
            Assert.Equal((int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance, model.ItemMemoryPerformanceValue);
            Assert.Equal(0, model.ItemSDHostControllerValue);
            Assert.Equal(2, model.ItemAllAdvancedValue);

            // Writing 0 turns the shown items off. For memory speed, off is BatteryLife.
            model.ItemAllAdvancedValue = 0;
            Assert.Equal(0, model.ItemCoreMultiProcessignValue);
            Assert.Equal(0, model.ItemWebCameraValue);
            Assert.Equal((int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife, model.ItemMemoryPerformanceValue);
            Assert.Equal(0, model.ItemAllAdvancedValue);
        }

        [Fact]
        public void MixedItemsReadOneAndWritingOneChangesNothing()
        {
            AdvancedModel model = NewModel();
            model.ItemAllAdvancedValue = 2;

            // With one shown item off and the others on, the combined switch reads 1 (mixed), and
            // the other items are left as they were.
            model.ItemWebCameraValue = 0;
            Assert.Equal(1, model.ItemAllAdvancedValue);
            Assert.Equal(1, model.ItemCoreMultiProcessignValue);

            // A hidden item takes no part in the combined state.
            model.ItemWebCameraValue = 1;
            model.ItemSDHostControllerValue = 0;
            // The web camera is back at 1, so every shown item is on and the switch reads 2,
            // whatever the hidden SD host holds.
            Assert.Equal(2, model.ItemAllAdvancedValue);

            // 1 only describes a mixed state, so writing it leaves every item as it is.
            model.ItemAllAdvancedValue = 1;
            Assert.Equal(1, model.ItemCoreMultiProcessignValue);
            Assert.Equal(1, model.ItemWebCameraValue);
        }
    }

    public class SleepBatteryLimitTests
    {
        [Fact]
        public void OutOfRangeLimitsAreIgnoredAndTheTextFollowsTheValue()
        {
            SleepChargeModel model = new SleepChargeModel();

            // The stored value keeps its fraction, but the text drops it: 80.7 shows as "80%", not
            // "81%".
            model.ItemSleepChargeBatteryLimitValue = 80.7;
            Assert.Equal("80%", model.ItemSleepChargeBatteryLimitText);

            // 1 and 100 are both rejected, while 2 and 99 below are accepted, so the bounds lie
            // between these pairs. A rejected value leaves both the value and the text unchanged.
            model.ItemSleepChargeBatteryLimitValue = 1;
            model.ItemSleepChargeBatteryLimitValue = 100;
            Assert.Equal(80.7, model.ItemSleepChargeBatteryLimitValue);
            Assert.Equal("80%", model.ItemSleepChargeBatteryLimitText);

            model.ItemSleepChargeBatteryLimitValue = 2;
            Assert.Equal("2%", model.ItemSleepChargeBatteryLimitText);
            model.ItemSleepChargeBatteryLimitValue = 99;
            Assert.Equal("99%", model.ItemSleepChargeBatteryLimitText);
        }
    }

    public class SOLVIMEXButtonModelTests
    {
        /// <summary>
        /// All three texts are filled, so the tests can see them either cleared or copied.
        /// </summary>
        private static SOLVIMEXButtonModel NewButton()
        {
            return new SOLVIMEXButtonModel
            {
                Text = "Camera",
                Value = (int)ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Camera,
                DefaultFunctionListValue = (int)ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Default,
                SOLVIMEXButtonDescription = "description",
                SOLVIMEXButtonTargetPath = @"C:\tool.exe",
                SOLVIMEXButtonOption = "/option"
            };
        }

        [Fact]
        public void ANewFunctionClearsTheThreeTexts()
        {
            SOLVIMEXButtonModel button = NewButton();

            // Picking a different function empties the description, the target path and the
            // option.
            button.DefaultFunctionListValue = (int)ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Web_Camera;

            Assert.Equal(string.Empty, button.SOLVIMEXButtonDescription);
            Assert.Equal(string.Empty, button.SOLVIMEXButtonTargetPath);
            Assert.Equal(string.Empty, button.SOLVIMEXButtonOption);
        }

        [Fact]
        public void CloneKeepsFunctionAndTexts()
        {
            // Clone returns object, so the result is cast back before its fields are compared.
            SOLVIMEXButtonModel clone = (SOLVIMEXButtonModel)NewButton().Clone();

            Assert.Equal((int)ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Camera, clone.Value);
            Assert.Equal((int)ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Default, clone.DefaultFunctionListValue);
            Assert.Equal("description", clone.SOLVIMEXButtonDescription);
            Assert.Equal(@"C:\tool.exe", clone.SOLVIMEXButtonTargetPath);
            Assert.Equal("/option", clone.SOLVIMEXButtonOption);
        }
    }

    public class RelayCommandTests
    {
        [Fact]
        public void NoActionThrows()
        {
            Assert.Throws<ArgumentNullException>(() => new RelayCommand(null));
        }

        [Fact]
        public void CanExecuteFollowsItsPredicateAndExecuteRunsTheAction()
        {
            bool allowed = false;
            object received = null;
            // The lambda captures the local variable allowed, so each CanExecute call sees its
            // latest value.
            RelayCommand command = new RelayCommand(p => received = p, () => allowed);

            Assert.False(command.CanExecute(null));
            allowed = true;
            Assert.True(command.CanExecute(null));
            // When no predicate is given, CanExecute is true.
            Assert.True(new RelayCommand(p => { }).CanExecute(null));

            // Execute passes its parameter straight to the action.
            command.Execute("run");
            Assert.Equal("run", received);
        }
    }
}
