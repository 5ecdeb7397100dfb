/*
 * Reads and writes button settings through an IButtonSetting interface taken from
 * App.MainFunctionCOM, and keeps two ButtonSettingModel snapshots: the device's current values and
 * its defaults. A single lazily created instance is reached through Instance, and the CurrentInfo
 * and DefaultInfo getters run ToGetData on first access. ToGetData queries tab support first, then
 * three simple items (forced hidden in user mode), then a list of SOLVIMEX buttons copied out of
 * unmanaged buffers; any item whose query throws is marked Support_Hide, and the whole tab is
 * hidden when every item ends hidden. ToSaveData sends only the values that differ from the
 * current snapshot, updating it on success and rolling the caller's model back on failure.
 * ToSaveData and LaunchHotkeySetting read _CurrentInfo directly, so a load must have happened
 * first.
 */
#region

using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using System.Runtime.InteropServices;
using ZenveLia;
#endregion

namespace LanvoLor.DataAccess
{
    public class ButtonSettingAccess : BaseAccess
    {
        #region MemberVariable

        /// <summary>
        /// Set once in ToGetData with an `as` cast and reused by the save and launch calls. If
        /// App.MainFunctionCOM does not implement IButtonSetting, the field stays null. The first
        /// query then throws inside its try block, so the tab is marked hidden and loading stops.
        /// </summary>
        private IButtonSetting _ButtonSettingCOM = null;
        /// <summary>
        /// Holds the device's live values. ToSaveData updates it after each successful set, and
        /// each save compares against it to decide what changed.
        /// </summary>
        private ButtonSettingModel _CurrentInfo = null;
        /// <summary>
        /// Holds the defaults read from the same queries. Support and reboot flags are written to
        /// both snapshots alike, and ToSaveData never changes this one.
        /// </summary>
        private ButtonSettingModel _DefaultInfo = null;
        /// <summary>
        /// Created on the first read of Instance; the constructor is private, so this is the only
        /// instance.
        /// </summary>
        private static ButtonSettingAccess _instance = null;

        #endregion

        #region Property

        /// <summary>
        /// Loads on first read only. ToGetData creates both snapshots at its start, so reading
        /// DefaultInfo afterwards does not trigger a second load.
        /// </summary>
        public ButtonSettingModel CurrentInfo
        {
            get
            {
                if (this._CurrentInfo == null)
                {
                    this.ToGetData();
                }
                return this._CurrentInfo;
            }
        }

        public ButtonSettingModel DefaultInfo
        {
            get
            {
                if (this._DefaultInfo == null)
                {
                    this.ToGetData();
                }
                return this._DefaultInfo;
            }
        }

        #endregion
        #region ConstructorDestructor

        public static ButtonSettingAccess Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ButtonSettingAccess();
                }
                return _instance;
            }
        }
        /// <summary>
        /// constructor function
        /// </summary>
        private ButtonSettingAccess()
        {
        }
        #endregion

        #region MemberFunction

        #region StaticFunction
        #endregion

        #region PublicFunction
        /// <summary>
        /// Fills both snapshots from the interface. Each query sits in its own try block, so one
        /// failing item only hides that item. It can be called again to refresh, and it reuses the
        /// existing model objects.
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");

            // Existing models are kept rather than replaced, so references callers already hold
            // stay valid after a reload.
            if (this._CurrentInfo == null)
            {
                this._CurrentInfo = new ButtonSettingModel();
            }
            if (this._DefaultInfo == null)
            {
                this._DefaultInfo = new ButtonSettingModel();
            }

            if (this._ButtonSettingCOM == null)
            {
                this._ButtonSettingCOM = App.MainFunctionCOM as IButtonSetting;
            }

            // Starts at Support_Hide so that a failed query leaves the tab hidden.
            ENUM_COMMON_ITEM_SUPPORT enumButtonSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                this._ButtonSettingCOM.GetTabButtonSettingSupportType(ref enumButtonSupport);
                this._DefaultInfo.TabSupportType = this._CurrentInfo.TabSupportType = enumButtonSupport;
            }
            catch
            {
                this._DefaultInfo.TabSupportType = this._CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // A hidden tab returns before any item flags or the tab name are set, so those keep
            // whatever values they already had.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == this._CurrentInfo.TabSupportType)
            {
                return;
            }
            this._CurrentInfo.TabName = this._DefaultInfo.TabName = LeftButtonName.ButtonSetting;

            // In user mode the three simple items are hidden without being queried. The SOLVIMEX
            // section below is still queried in both modes.
            if (App.IsUserMode)
            {
                this._DefaultInfo.ItemFunctionButtonEnableSupport = this._CurrentInfo.ItemFunctionButtonEnableSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                this._DefaultInfo.ItemFunctionButtonBeepSupport = this._CurrentInfo.ItemFunctionButtonBeepSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                this._DefaultInfo.ItemPowerButtonLampSupport = this._CurrentInfo.ItemPowerButtonLampSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                // One struct is reused for all three queries; each call overwrites it through ref.
                STRUCT_COMMON_ITEM_INFOR structInfo = new STRUCT_COMMON_ITEM_INFOR();
                try
                {
                    this._ButtonSettingCOM.GetFunctionButtonEnableType(ref structInfo);
                    this._CurrentInfo.ItemFunctionButtonEnableSupport = this._DefaultInfo.ItemFunctionButtonEnableSupport = structInfo.IsSupport;
                    // The values and the reboot flag are read only for a visible item. A hidden
                    // item keeps the values from any earlier load.
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this._CurrentInfo.ItemFunctionButtonEnableSupport)
                    {
                        // Current and default values come from the CurrentSetting and
                        // DefaultSetting halves of the same returned struct. They are stored as
                        // int so the model can bind them without the enum type.
                        this._CurrentInfo.ItemFunctionButtonEnableValue = (int)structInfo.CurrentSetting.FunctionButtonEnableType;
                        this._DefaultInfo.ItemFunctionButtonEnableValue = (int)structInfo.DefaultSetting.FunctionButtonEnableType;
                        this._DefaultInfo.ItemFunctionButtonEnableReboot = this._CurrentInfo.ItemFunctionButtonEnableReboot = (EnumTrueFalse)structInfo.bNeedReboot;
                    }
                }
                catch
                {
                    this._DefaultInfo.ItemFunctionButtonEnableSupport = this._CurrentInfo.ItemFunctionButtonEnableSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                try
                {
                    this._ButtonSettingCOM.GetFunctionButtonBeepType(ref structInfo);
                    this._CurrentInfo.ItemFunctionButtonBeepSupport = this._DefaultInfo.ItemFunctionButtonBeepSupport = structInfo.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this._CurrentInfo.ItemFunctionButtonBeepSupport)
                    {
                        this._CurrentInfo.ItemFunctionButtonBeepValue = (int)structInfo.CurrentSetting.FunctionButtonBeepType;
                        this._DefaultInfo.ItemFunctionButtonBeepValue = (int)structInfo.DefaultSetting.FunctionButtonBeepType;
                        this._DefaultInfo.ItemFunctionButtonBeepReboot = this._CurrentInfo.ItemFunctionButtonBeepReboot = (EnumTrueFalse)structInfo.bNeedReboot;
                    }
                }
                catch
                {
                    this._DefaultInfo.ItemFunctionButtonBeepSupport = this._CurrentInfo.ItemFunctionButtonBeepSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                try
                {
                    this._ButtonSettingCOM.GetPowerButtonLampType(ref structInfo);
                    this._CurrentInfo.ItemPowerButtonLampSupport = this._DefaultInfo.ItemPowerButtonLampSupport = structInfo.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this._CurrentInfo.ItemPowerButtonLampSupport)
                    {
                        this._CurrentInfo.ItemPowerButtonLampValue = (int)structInfo.CurrentSetting.PowerButtonLampModeType;
                        this._DefaultInfo.ItemPowerButtonLampValue = (int)structInfo.DefaultSetting.PowerButtonLampModeType;
                        this._DefaultInfo.ItemPowerButtonLampReboot = this._CurrentInfo.ItemPowerButtonLampReboot = (EnumTrueFalse)structInfo.bNeedReboot;
                    }
                }
                catch
                {
                    this._DefaultInfo.ItemPowerButtonLampSupport = this._CurrentInfo.ItemPowerButtonLampSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
            }

            // The summary call returns the support state, the number of buttons, the number of
            // selectable default apps, and a reboot flag as an int.
            ENUM_COMMON_ITEM_SUPPORT SOLVIMEXButtonSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            int nSOLVIMEXButtonCount = 0;
            int nSOLVIMEXButtonDefAppCount = 0;
            int nSOLVIMEXButtonNeedReboot = 0;
            try
            {
                this._ButtonSettingCOM.GetSOLVIMEXButtonSummaryInfo(ref SOLVIMEXButtonSupport, ref nSOLVIMEXButtonCount, ref nSOLVIMEXButtonDefAppCount, ref nSOLVIMEXButtonNeedReboot);
                this._DefaultInfo.ItemSOLVIMEXButtonSupport = this._CurrentInfo.ItemSOLVIMEXButtonSupport = SOLVIMEXButtonSupport;
                // A zero count hides both the list and the default-function choice, whatever
                // support was reported. A zero app count hides only the choice. For example, 3
                // buttons with 0 apps keep the list (unless reported hidden) but offer no
                // default-function choice.
                if (0 == nSOLVIMEXButtonCount)
                {
                    this._DefaultInfo.ItemSOLVIMEXButtonSupport = this._CurrentInfo.ItemSOLVIMEXButtonSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    this._DefaultInfo.ItemDefaultFunctionSupport = this._CurrentInfo.ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                else if (0 == nSOLVIMEXButtonDefAppCount)
                {
                    this._DefaultInfo.ItemDefaultFunctionSupport = this._CurrentInfo.ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                else
                {
                    this._DefaultInfo.ItemDefaultFunctionSupport = this._CurrentInfo.ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
                }

                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this._CurrentInfo.ItemSOLVIMEXButtonSupport)
                {
                    try
                    {
                        // Sized by the reported count; the count is non-zero here because a zero
                        // count hid the list above.
                        STRUCT_FUNCTION_BUTTON_INFO[] currentArray = new STRUCT_FUNCTION_BUTTON_INFO[nSOLVIMEXButtonCount];
                        STRUCT_FUNCTION_BUTTON_INFO[] defaultArray = new STRUCT_FUNCTION_BUTTON_INFO[nSOLVIMEXButtonCount];
                        // Both unmanaged buffers use the same byte size, the element's marshalled
                        // size times the count. For 3 buttons that is 3 × SizeOf.
                        int nSizeInfo = Marshal.SizeOf(typeof(STRUCT_FUNCTION_BUTTON_INFO)) * nSOLVIMEXButtonCount;
                        IntPtr pCurrentArray = Marshal.AllocHGlobal(nSizeInfo);
                        IntPtr pDefaultArray = Marshal.AllocHGlobal(nSizeInfo);
                        // Stays null when the default-function choice is hidden, and is passed to
                        // the call as null.
                        ENUM_FUNCTION_BUTTON_DEFAULT_APP[] struArrayDefApp = null;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemDefaultFunctionSupport)
                        {
                            struArrayDefApp = new ENUM_FUNCTION_BUTTON_DEFAULT_APP[nSOLVIMEXButtonDefAppCount];
                        }
                        try
                        {
                            // One call fills the current buffer, the default buffer and the
                            // default-app array.
                            this._ButtonSettingCOM.GetSOLVIMEXButtonType(pCurrentArray, nSOLVIMEXButtonCount, struArrayDefApp, pDefaultArray);
                            for (int index = 0; index < nSOLVIMEXButtonCount; ++index)
                            {
                                // Each element's address is the buffer base plus index × element
                                // size. For index 2 that is base + 2 × SizeOf. ToInt64 keeps the
                                // arithmetic wide enough for 64-bit pointers.
                                IntPtr pPtr = new IntPtr(pCurrentArray.ToInt64() + Marshal.SizeOf(typeof(STRUCT_FUNCTION_BUTTON_INFO)) * index);
                                currentArray[index] = (STRUCT_FUNCTION_BUTTON_INFO)Marshal.PtrToStructure(pPtr, typeof(STRUCT_FUNCTION_BUTTON_INFO));

                                pPtr = new IntPtr(pDefaultArray.ToInt64() + Marshal.SizeOf(typeof(STRUCT_FUNCTION_BUTTON_INFO)) * index);
                                defaultArray[index] = (STRUCT_FUNCTION_BUTTON_INFO)Marshal.PtrToStructure(pPtr, typeof(STRUCT_FUNCTION_BUTTON_INFO));

                            }
                        }
                        finally
                        {
                            // Both buffers are freed only after every element has been copied out with
                            // PtrToStructure, so the managed arrays hold their own strings. A failed
                            // load frees them as well.
                            Marshal.FreeHGlobal(pCurrentArray);
                            Marshal.FreeHGlobal(pDefaultArray);
                        }

                        // The lists are cleared so that a reload replaces entries rather than
                        // appending duplicates.
                        this._CurrentInfo.ItemSOLVIMEXButtonList.Clear();
                        this._DefaultInfo.ItemSOLVIMEXButtonList.Clear();
                        Application app = Application.Current;
                        for (int nIndex = 0; nIndex < currentArray.Length; nIndex++)
                        {
                            SOLVIMEXButtonModel current = new SOLVIMEXButtonModel();
                            // Function_Button_WPresentation takes the Presentation resource key,
                            // so both types show the same text. Other types use their enum name as
                            // the key. FindResource throws when a key is missing, and the catch
                            // below then hides the whole list.
                            if (ENUM_FUNCTION_BUTTON_TYPE.Function_Button_WPresentation == currentArray[nIndex].ButtonName)
                            {
                                current.Text = (string)app.FindResource(ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Presentation.ToString());
                            }
                            else
                            {   
                                current.Text = (string)app.FindResource(currentArray[nIndex].ButtonName.ToString());
                            }
                            // The enum is stored as int; ToSaveData casts it back to
                            // ENUM_FUNCTION_BUTTON_TYPE when sending.
                            current.Value = (int)currentArray[nIndex].ButtonName;
                            current.DefaultFunctionList.Clear();
                            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemDefaultFunctionSupport)
                            {
                                // The first entry is the button's own name paired with
                                // Default_App_Default, followed by one entry per returned app.
                                // With 2 apps the list has 3 entries.
                                current.DefaultFunctionList.Add(new SettingModel { Text = current.Text, Value = (int)ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Default });
                                for (int i = 0; i < struArrayDefApp.Length; i++)
                                {
                                    current.DefaultFunctionList.Add(new SettingModel
                                    {
                                        Text = (string)app.FindResource(struArrayDefApp[i].ToString()),
                                        Value = (int)struArrayDefApp[i]
                                    });
                                }

                                // For a button that does not support a default app, the list is
                                // disabled and the first entry's value becomes
                                // Default_App_Not_Support. This makes the selection set at 270,
                                // which is Default_App_Not_Support, match an existing entry.
                                if (ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Not_Support == currentArray[nIndex].ButtonDefaultApp)
                                {
                                    current.DefaultFunctionListEnableValue = false;
                                    current.DefaultFunctionList[0].Value = (int)ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Not_Support;
                                }
                                else
                                {
                                    current.DefaultFunctionListEnableValue = true;
                                }
                                current.DefaultFunctionListValue = (int)currentArray[nIndex].ButtonDefaultApp;
                            }
                            // Null or whitespace strings become empty, so the Equals comparisons
                            // in ToSaveData never run on a null from the snapshot.
                            current.SOLVIMEXButtonDescription = string.IsNullOrWhiteSpace(currentArray[nIndex].strButtonDescription) ? string.Empty : currentArray[nIndex].strButtonDescription;
                            current.SOLVIMEXButtonTargetPath = string.IsNullOrWhiteSpace(currentArray[nIndex].strButtonTargetPath) ? string.Empty : currentArray[nIndex].strButtonTargetPath;
                            current.SOLVIMEXButtonOption = string.IsNullOrWhiteSpace(currentArray[nIndex].strButtonOption) ? string.Empty : currentArray[nIndex].strButtonOption;
                            this._CurrentInfo.ItemSOLVIMEXButtonList.Add(current);

                            // The default entry starts as a clone of the current one, sharing
                            // text, value, choice list and enabled state. Only the default-app
                            // value and the three strings are then taken from the default buffer.
                            SOLVIMEXButtonModel defaults = (SOLVIMEXButtonModel)current.Clone();
                            defaults.DefaultFunctionListValue = (int)defaultArray[nIndex].ButtonDefaultApp;
                            defaults.SOLVIMEXButtonDescription = string.IsNullOrWhiteSpace(defaultArray[nIndex].strButtonDescription) ? string.Empty : defaultArray[nIndex].strButtonDescription;
                            defaults.SOLVIMEXButtonTargetPath = string.IsNullOrWhiteSpace(defaultArray[nIndex].strButtonTargetPath) ? string.Empty : defaultArray[nIndex].strButtonTargetPath;
                            defaults.SOLVIMEXButtonOption = string.IsNullOrWhiteSpace(defaultArray[nIndex].strButtonOption) ? string.Empty : defaultArray[nIndex].strButtonOption;
                            this._DefaultInfo.ItemSOLVIMEXButtonList.Add(defaults);
                        }
                        // Both snapshots select the first button. The list has at least one entry
                        // here, because a zero count never reaches this branch.
                        this._CurrentInfo.ItemSOLVIMEXButtonListValue =
                            this._DefaultInfo.ItemSOLVIMEXButtonListValue = this._CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(0).Value;

                        // The int reboot flag from the summary call is cast straight to
                        // EnumTrueFalse.
                        this._DefaultInfo.ItemSOLVIMEXButtonReboot = this._CurrentInfo.ItemSOLVIMEXButtonReboot = (EnumTrueFalse)nSOLVIMEXButtonNeedReboot;
                    }
                    catch
                    {
                        // Any failure while building the list, including a missing resource, hides
                        // both the list and the default-function choice.
                        this._DefaultInfo.ItemSOLVIMEXButtonSupport = this._CurrentInfo.ItemSOLVIMEXButtonSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                        this._DefaultInfo.ItemDefaultFunctionSupport = this._CurrentInfo.ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }
                }
            }
            catch
            {
                // Reached when the summary call itself throws.
                this._DefaultInfo.ItemSOLVIMEXButtonSupport = this._CurrentInfo.ItemSOLVIMEXButtonSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                this._DefaultInfo.ItemDefaultFunctionSupport = this._CurrentInfo.ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // The tab stays visible only if at least one of the four items is visible. The
            // default-function flag is not part of this check because it only applies inside the
            // SOLVIMEX list.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == this._CurrentInfo.ItemFunctionButtonEnableSupport
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == this._CurrentInfo.ItemFunctionButtonBeepSupport
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == this._CurrentInfo.ItemPowerButtonLampSupport
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == this._CurrentInfo.ItemSOLVIMEXButtonSupport)
            {
                this._DefaultInfo.TabSupportType = this._CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }


            LogHelper.WriteWithMethod("Return");

        }

        /// <summary>
        /// Returns false without sending anything when the model is not a ButtonSettingModel or the
        /// tab is not exactly Support_Show. Otherwise it returns true unless at least one set call
        /// threw. Items follow the same pattern: send only when visible and changed, update the
        /// snapshot on success, restore the caller's value on failure.
        /// </summary>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            if (!(infoModel is ButtonSettingModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != this._CurrentInfo.TabSupportType)
            {
                return false;
            }
            // A failure clears this flag but does not stop the loop, so later items are still
            // attempted.
            bool bReturn = true;
            ButtonSettingModel SetModel = infoModel as ButtonSettingModel;
            // Function button enable
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemFunctionButtonEnableSupport
                && SetModel.ItemFunctionButtonEnableValue != this._CurrentInfo.ItemFunctionButtonEnableValue)
            {
                try
                {
                    // The model's int is cast back to ENUM_COMMON_ITEM_ENABLE; the beep and lamp
                    // setters below take the same enum.
                    this._ButtonSettingCOM.SetFunctionButtonEnableType((ENUM_COMMON_ITEM_ENABLE)SetModel.ItemFunctionButtonEnableValue);
                    // The snapshot changes only after the set succeeds, so later comparisons
                    // reflect what the device accepted.
                    this._CurrentInfo.ItemFunctionButtonEnableValue = SetModel.ItemFunctionButtonEnableValue;

                    // Only ever raises the restart flag; nothing here clears it.
                    if (EnumTrueFalse.Enum_True == this._CurrentInfo.ItemFunctionButtonEnableReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    // The caller's model is reset to the last accepted value, so a bound view
                    // shows the real state after a failed set.
                    SetModel.ItemFunctionButtonEnableValue = this._CurrentInfo.ItemFunctionButtonEnableValue;
                    if (bReturn)
                    {
                        bReturn = false;
                    }
                }
            }
            // Function button beep
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemFunctionButtonBeepSupport
                && SetModel.ItemFunctionButtonBeepValue != this._CurrentInfo.ItemFunctionButtonBeepValue)
            {
                try
                {
                    this._ButtonSettingCOM.SetFunctionButtonBeepType((ENUM_COMMON_ITEM_ENABLE)SetModel.ItemFunctionButtonBeepValue);
                    this._CurrentInfo.ItemFunctionButtonBeepValue = SetModel.ItemFunctionButtonBeepValue;
                    if (EnumTrueFalse.Enum_True == this._CurrentInfo.ItemFunctionButtonBeepReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    SetModel.ItemFunctionButtonBeepValue = this._CurrentInfo.ItemFunctionButtonBeepValue;
                    if (bReturn)
                    {
                        bReturn = false;
                    }
                }
            }
            // Power button lamp
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemPowerButtonLampSupport
                && SetModel.ItemPowerButtonLampValue != this._CurrentInfo.ItemPowerButtonLampValue)
            {
                try
                {
                    this._ButtonSettingCOM.SetPowerButtonLampType((ENUM_COMMON_ITEM_ENABLE)SetModel.ItemPowerButtonLampValue);
                    this._CurrentInfo.ItemPowerButtonLampValue = SetModel.ItemPowerButtonLampValue;
                    // The new lamp value is also copied into AdvancedDataAccess's current
                    // snapshot, so that page does not show a stale value.
                    AdvancedDataAccess.Instance.CurrentInfo.ItemPowerButtonLampValue = SetModel.ItemPowerButtonLampValue;
                    if (EnumTrueFalse.Enum_True == this._CurrentInfo.ItemPowerButtonLampReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    SetModel.ItemPowerButtonLampValue = this._CurrentInfo.ItemPowerButtonLampValue;
                    if (bReturn)
                    {
                        bReturn = false;
                    }
                }
            }
            // SOLVIMEX button
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemSOLVIMEXButtonSupport)
            {
                // Entries are paired by index with _CurrentInfo's list. The caller's list must
                // therefore be in the same order and no longer, or ElementAt throws outside any
                // try block.
                ObservableCollection<SOLVIMEXButtonModel> ItemSOLVIMEXButtonList = SetModel.ItemSOLVIMEXButtonList;
                for (int nIndex = 0; nIndex < ItemSOLVIMEXButtonList.Count; ++nIndex)
                {
                    // A button counts as changed when its default app differs (checked only while
                    // that choice is shown) or when any of its three strings differs.
                    // String.Equals here is ordinal and case-sensitive, and the caller's strings
                    // must be non-null because Equals is called on them.
                    if ((ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemDefaultFunctionSupport && ItemSOLVIMEXButtonList.ElementAt(nIndex).DefaultFunctionListValue != this._CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(nIndex).DefaultFunctionListValue)
                        || (!ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonDescription.Equals(this._CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonDescription))
                        || (!ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonTargetPath.Equals(this._CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonTargetPath))
                        || (!ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonOption.Equals(this._CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonOption)))
                    {
                        STRUCT_FUNCTION_BUTTON_INFO structInfor = new STRUCT_FUNCTION_BUTTON_INFO();
                        structInfor.bSetDefault = 0;
                        structInfor.ButtonName = (ENUM_FUNCTION_BUTTON_TYPE)ItemSOLVIMEXButtonList.ElementAt(nIndex).Value;
                        // The default-app value is sent even when the choice is hidden. In that
                        // case it is whatever value the model holds.
                        structInfor.ButtonDefaultApp = (ENUM_FUNCTION_BUTTON_DEFAULT_APP)ItemSOLVIMEXButtonList.ElementAt(nIndex).DefaultFunctionListValue;
                        structInfor.strButtonDescription = string.IsNullOrWhiteSpace(ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonDescription) ? string.Empty : ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonDescription;
                        structInfor.strButtonTargetPath = string.IsNullOrWhiteSpace(ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonTargetPath) ? string.Empty : ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonTargetPath;
                        structInfor.strButtonOption = string.IsNullOrWhiteSpace(ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonOption) ? string.Empty : ItemSOLVIMEXButtonList.ElementAt(nIndex).SOLVIMEXButtonOption;
                        try
                        {
                            // One set call per changed button; unchanged buttons are never sent.
                            this._ButtonSettingCOM.SetSOLVIMEXButtonType(ref structInfor);
                            // A clone is stored so the snapshot does not share an object with the
                            // caller's list.
                            this._CurrentInfo.ItemSOLVIMEXButtonList[nIndex] = (SOLVIMEXButtonModel)ItemSOLVIMEXButtonList.ElementAt(nIndex).Clone();
                            if (EnumTrueFalse.Enum_True == this._CurrentInfo.ItemSOLVIMEXButtonReboot && !App.IsNeedRestart)
                            {
                                App.IsNeedRestart = true;
                            }
                        }
                        catch
                        {
                            // Replacing the caller's entry by index raises the
                            // ObservableCollection's replace notification, so a bound list
                            // refreshes to the restored values.
                            ItemSOLVIMEXButtonList[nIndex] = (SOLVIMEXButtonModel)this._CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(nIndex).Clone();
                            if (bReturn)
                            {
                                bReturn = false;
                            }
                        }
                    }
                }
            }


            LogHelper.WriteWithMethod("Return");

            return bReturn;
        }

        /// <summary>
        /// Forwards only while the SOLVIMEX list is shown, and ignores any exception from the call.
        /// Like ToSaveData, it reads _CurrentInfo without loading it.
        /// </summary>
        public void LaunchHotkeySetting()
        {
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemSOLVIMEXButtonSupport)
            {
                try
                {
                    this._ButtonSettingCOM.LaunchHotkeySetting();
                }
                catch
                {   
                }
            }
        }

        #endregion

        #region InterfaceFunction
        #endregion

        #region PrivateFunction
        #endregion

        #region EventandDelegation

        #endregion

        #endregion

    }
}
