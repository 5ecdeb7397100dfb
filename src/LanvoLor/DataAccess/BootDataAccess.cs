/*
 * Reads the boot settings through a COM-style interface taken from the application into two
 * BootModel snapshots: one holds the current values and one holds the defaults. It also writes
 * changed values back from a model the caller supplies. The singleton loads both snapshots lazily,
 * through ToGetData, the first time CurrentInfo or DefaultInfo is read. ToGetData queries each
 * item in turn and hides any item whose query throws. ToSaveData calls a setter only for shown
 * items whose value differs from the current snapshot. After a successful call it updates the
 * snapshot, and after a failed call it puts the snapshot value back into the caller's model. Items
 * flagged as needing a reboot set App.IsNeedRestart once they are saved.
 */
using ZenveLia;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using System.Collections.Generic;
using System.Windows;
using System.Linq;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// Defined Boot Data Access Class
    /// <para>
    /// Create Date: 2012/9/21
    /// </para>
    /// </summary>
    public class BootDataAccess : BaseAccess
    {
        /// <summary>
        /// Interface taken from App.MainFunctionCOM the first time ToGetData runs. Every get and
        /// set call in this class goes through it.
        /// </summary>
        IBoot _BootCOM;
        /// <summary>
        /// Values as last read or last saved. ToSaveData compares against this snapshot to decide
        /// what changed, and it updates the snapshot after each successful set.
        /// </summary>
        BootModel _CurrentInfo;
        /// <summary>
        /// Default values, filled by the same reads as the current snapshot. ToSaveData never
        /// changes it.
        /// </summary>
        BootModel _DefaultInfo;

        #region Property

        /// <summary>
        /// Current boot info
        /// </summary>
        public BootModel CurrentInfo
        {
            get
            {
                // Both getters run the same full load, so whichever is read first fills both
                // snapshots. ToGetData creates both objects, so after that first read neither
                // getter reloads.
                if (null == _CurrentInfo)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }

        /// <summary>
        /// Default boot info
        /// </summary>
        public BootModel DefaultInfo
        {
            get
            {
                if (null == _DefaultInfo)
                {
                    ToGetData();
                }
                return _DefaultInfo;
            }
        }
        #endregion

        #region Singleton

        /// <summary>
        /// Created on the first read of Instance. The private constructor leaves no other way to
        /// build one, so all callers share the same snapshots.
        /// </summary>
        static BootDataAccess _instance;
        /// <summary>
        /// Singleton
        /// </summary>
        public static BootDataAccess Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new BootDataAccess();
                }
                return _instance;
            }
        }

        private BootDataAccess()
        { }

        #endregion

        /// <summary>
        /// Get data
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            // The models are created only when absent. A repeated call refills the same objects,
            // which view models may already be holding.
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new BootModel();
            }

            if (null == _DefaultInfo)
            {
                _DefaultInfo = new BootModel();
            }

            if (null == _BootCOM)
            {
                _BootCOM = App.MainFunctionCOM as IBoot;
            }

            // In user mode no interface call is made and the whole tab is hidden. Every item field
            // keeps whatever BootModel starts with.
            if (App.IsUserMode)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                return;
            }

            //Get TabSupportType
            ENUM_COMMON_ITEM_SUPPORT eTabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            // A failing support query hides the tab instead of passing the exception on, and it
            // ends the load at the next check.
            try
            {
                _BootCOM.GetTabBootSupportType(ref eTabSupportType);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = eTabSupportType;
            }
            catch
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // While the tab is hidden no item is queried, and TabName and TabLaunchName are left
            // as they were.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;
            }

            //Get TabName TabLaunchName
            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.Boot;
            _CurrentInfo.TabLaunchName = _DefaultInfo.TabLaunchName = "/Boot";

            #region Item Boot Priority Get Info
            STRUCT_BOOT_PRIORITY_INFO infoBootPriorityInfo = new STRUCT_BOOT_PRIORITY_INFO();
            // Both arrays get eight slots before the call fills them through the ref struct.
            // ToSaveData sends back an array of the same length.
            infoBootPriorityInfo.pCurrentBootPrioritySetting = new ENUM_BOOT_PRIORITY_TYPE[8];
            infoBootPriorityInfo.pDefaultBootPrioritySetting = new ENUM_BOOT_PRIORITY_TYPE[8];

            try
            {
                _BootCOM.GetBootPriorityType(ref infoBootPriorityInfo);

                _CurrentInfo.ItemBootPrioritySupport = _DefaultInfo.ItemBootPrioritySupport = infoBootPriorityInfo.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemBootPrioritySupport)
                {
                    _CurrentInfo.ItemBootPriorityList.Clear();
                    Application app = Application.Current;
                    // Entries are taken in order until the first BOOT_Priority_NoDevice, which
                    // ends the list. For example, A, B, NoDevice, C gives the two-entry list A, B.
                    // The display text is looked up in application resources under the enum
                    // member's name. If FindResource throws, the catch below hides the item.
                    foreach (ENUM_BOOT_PRIORITY_TYPE p in infoBootPriorityInfo.pCurrentBootPrioritySetting)
                    {
                        if (ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_NoDevice == p)
                        {
                            break;
                        }
                        _CurrentInfo.ItemBootPriorityList.Add(new SettingModel { Text = (string)app.FindResource(p.ToString()), Value = (int)p });
                    }

                    _DefaultInfo.ItemBootPriorityList.Clear();
                    foreach (ENUM_BOOT_PRIORITY_TYPE p in infoBootPriorityInfo.pDefaultBootPrioritySetting)
                    {
                        if (ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_NoDevice == p)
                        {
                            break;
                        }
                        _DefaultInfo.ItemBootPriorityList.Add(new SettingModel { Text = (string)app.FindResource(p.ToString()), Value = (int)p });
                    }
                    // One reboot flag from the query is stored on both snapshots.
                    _CurrentInfo.ItemBootPriorityReboot = _DefaultInfo.ItemBootPriorityReboot = (EnumTrueFalse)infoBootPriorityInfo.bNeedReboot;
                }
            }
            catch
            {
                // Any exception in this block hides the item, even if some list entries were
                // already added.
                _CurrentInfo.ItemBootPrioritySupport = _DefaultInfo.ItemBootPrioritySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            #endregion

            #region Item Boot Speed Get Info
            // This one struct is reused by the boot speed, panel-open and USB memory queries. Each
            // call overwrites it through ref.
            STRUCT_COMMON_ITEM_INFOR infoCommon = new STRUCT_COMMON_ITEM_INFOR();
            try
            {
                _BootCOM.GetBootSpeedType(ref infoCommon);

                _CurrentInfo.ItemBootSpeedSupport = _DefaultInfo.ItemBootSpeedSupport = infoCommon.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemBootSpeedSupport)
                {
                    _CurrentInfo.ItemBootSpeedValue = (int)infoCommon.CurrentSetting.BootSpeedType;
                    _DefaultInfo.ItemBootSpeedValue = (int)infoCommon.DefaultSetting.BootSpeedType;
                    _CurrentInfo.ItemBootSpeedReboot = _DefaultInfo.ItemBootSpeedReboot = (EnumTrueFalse)infoCommon.bNeedReboot;

                    _CurrentInfo.ItemBootSpeedList.Clear();
                    _DefaultInfo.ItemBootSpeedList.Clear();
                    // Only one choice list is built, so the current and default lists hold the
                    // same SettingModel instances.
                    InitBootSpeedList(infoCommon.iSupportTypes).ForEach(p =>
                        {
                            _CurrentInfo.ItemBootSpeedList.Add(p);
                            _DefaultInfo.ItemBootSpeedList.Add(p);
                        });
                }
            }
            catch
            {
                _CurrentInfo.ItemBootSpeedSupport = _DefaultInfo.ItemBootSpeedSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            #endregion

            #region Item PowerOnWhenPanelOpen Get Info
            // Panel-open power-on has no choice list. Only the support state, the two values and
            // the reboot flag are read.
            try
            {
                _BootCOM.GetBootPanelOpenPowerOnType(ref infoCommon);

                _CurrentInfo.ItemPanelOpenPowerOnSupport = _DefaultInfo.ItemPanelOpenPowerOnSupport = infoCommon.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemPanelOpenPowerOnSupport)
                {
                    _CurrentInfo.ItemPanelOpenPowerOnValue = (int)infoCommon.CurrentSetting.BootPanelOpenPwrOnType;
                    _DefaultInfo.ItemPanelOpenPowerOnValue = (int)infoCommon.DefaultSetting.BootPanelOpenPwrOnType;
                    _CurrentInfo.ItemPanelOpenPowerOnReboot = _DefaultInfo.ItemPanelOpenPowerOnReboot = (EnumTrueFalse)infoCommon.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemPanelOpenPowerOnSupport = _DefaultInfo.ItemPanelOpenPowerOnSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            #endregion

            #region Item Boot From USB Memory Get Info
            try
            {
                // Read the same way as boot speed. Its choice list comes from
                // InitUSBMemoryBootList instead.
                _BootCOM.GetBootUSBMemoryType(ref infoCommon);

                _CurrentInfo.ItemUSBMemoryBootSupport = _DefaultInfo.ItemUSBMemoryBootSupport = infoCommon.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemUSBMemoryBootSupport)
                {
                    _CurrentInfo.ItemUSBMemoryBootValue = (int)infoCommon.CurrentSetting.BootUSBMemoryType;
                    _DefaultInfo.ItemUSBMemoryBootValue = (int)infoCommon.DefaultSetting.BootUSBMemoryType;
                    _CurrentInfo.ItemUSBMemoryBootReboot = _DefaultInfo.ItemUSBMemoryBootReboot = (EnumTrueFalse)infoCommon.bNeedReboot;

                    _CurrentInfo.ItemUSBMemoryBootList.Clear();
                    _DefaultInfo.ItemUSBMemoryBootList.Clear();
                    InitUSBMemoryBootList(infoCommon.iSupportTypes).ForEach(p =>
                    {
                        _CurrentInfo.ItemUSBMemoryBootList.Add(p);
                        _DefaultInfo.ItemUSBMemoryBootList.Add(p);
                    });
                }
            }
            catch
            {
                _CurrentInfo.ItemUSBMemoryBootSupport = _DefaultInfo.ItemUSBMemoryBootSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            #endregion

            // If every item ended up hidden, the tab is hidden as well, so a tab with nothing to
            // show is not shown.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemBootPrioritySupport
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemBootSpeedSupport
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemPanelOpenPowerOnSupport
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemUSBMemoryBootSupport)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            LogHelper.WriteWithMethod("Return");
        }

        /// <summary>
        /// Save data
        /// </summary>
        /// <param name="infoModel">Will save data</param>
        /// <returns>True: success; False: fail</returns>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            // Nothing is saved, and false is returned, when the model is of another type or the
            // tab was not loaded as Support_Show.
            if (!(infoModel is BootModel)
                || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            // IsSuccess starts true and is only ever cleared. One failed item makes the whole call
            // return false, while the items after it are still attempted.
            bool IsSuccess = true;
            BootModel bootModel = infoModel as BootModel;
            // CheckListEquals compares the Value sequences, so reordering the same devices counts
            // as a change and triggers a save.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == bootModel.ItemBootPrioritySupport
                && !CheckListEquals(bootModel.ItemBootPriorityList, _CurrentInfo.ItemBootPriorityList))
            {
                try
                {
                    // Every slot is first set to NoDevice, the terminator ToGetData stops at. For
                    // example, three entries give e0, e1, e2 followed by five NoDevice slots.
                    // Entries beyond eight are dropped by the break below.
                    ENUM_BOOT_PRIORITY_TYPE[] array = new ENUM_BOOT_PRIORITY_TYPE[8];
                    for (int i = 0; i < array.Length; i++)
                    {
                        array[i] = ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_NoDevice;
                    }
                    for(int i=0; i<bootModel.ItemBootPriorityList.Count; i++)
                    {
                        if (i >= array.Length)
                        {
                            break;
                        }
                        array[i] = (ENUM_BOOT_PRIORITY_TYPE)bootModel.ItemBootPriorityList.ElementAt(i).Value;
                    }
                    _BootCOM.SetBootPriorityType(array);
                    // The current snapshot is refilled with the caller's items, so later
                    // comparisons see the order that was just saved.
                    _CurrentInfo.ItemBootPriorityList.Clear();
                    bootModel.ItemBootPriorityList.ToList().ForEach(p =>
                        {
                            _CurrentInfo.ItemBootPriorityList.Add(p);
                        });
                    // The reboot flag only ever sets App.IsNeedRestart to true; nothing in this
                    // class clears it.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemBootPriorityReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    // On failure the caller's list is overwritten with the current snapshot, so
                    // the view falls back to the last order that was read or saved.
                    bootModel.ItemBootPriorityList.Clear();
                    _CurrentInfo.ItemBootPriorityList.ToList().ForEach(p =>
                    {
                        bootModel.ItemBootPriorityList.Add(p);
                    });

                    if (IsSuccess)
                    {
                        IsSuccess = false;
                    }
                }
                
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == bootModel.ItemBootSpeedSupport
                && bootModel.ItemBootSpeedValue != _CurrentInfo.ItemBootSpeedValue)
            {
                try
                {
                    // The stored int is cast to ENUM_BOOT_SPEED_TYPE for the setter. The snapshot
                    // is updated only if the call returns.
                    _BootCOM.SetBootSpeedType((ENUM_BOOT_SPEED_TYPE)bootModel.ItemBootSpeedValue);
                    _CurrentInfo.ItemBootSpeedValue = bootModel.ItemBootSpeedValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemBootSpeedReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    // Puts the current snapshot value back into the caller's model so that it
                    // shows what is actually in effect.
                    bootModel.ItemBootSpeedValue = _CurrentInfo.ItemBootSpeedValue;
                    if (IsSuccess)
                    {
                        IsSuccess = false;
                    }
                }
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == bootModel.ItemPanelOpenPowerOnSupport
                && bootModel.ItemPanelOpenPowerOnValue != _CurrentInfo.ItemPanelOpenPowerOnValue)
            {
                try
                {
                    // The panel-open value is passed as ENUM_COMMON_ITEM_ENABLE, the enum this
                    // setter takes.
                    _BootCOM.SetBootPanelOpenPowerOnType((ENUM_COMMON_ITEM_ENABLE)bootModel.ItemPanelOpenPowerOnValue);
                    _CurrentInfo.ItemPanelOpenPowerOnValue = bootModel.ItemPanelOpenPowerOnValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemPanelOpenPowerOnReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    bootModel.ItemPanelOpenPowerOnValue = _CurrentInfo.ItemPanelOpenPowerOnValue;
                    if (IsSuccess)
                    {
                        IsSuccess = false;
                    }
                }
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == bootModel.ItemUSBMemoryBootSupport
                && bootModel.ItemUSBMemoryBootValue != _CurrentInfo.ItemUSBMemoryBootValue)
            {
                try
                {
                    // The USB memory value is passed as ENUM_BOOT_USB_HDD_TYPE, the enum this
                    // setter takes.
                    _BootCOM.SetBootUSBMemoryType((ENUM_BOOT_USB_HDD_TYPE)bootModel.ItemUSBMemoryBootValue);
                    _CurrentInfo.ItemUSBMemoryBootValue = bootModel.ItemUSBMemoryBootValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemUSBMemoryBootReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    bootModel.ItemUSBMemoryBootValue = _CurrentInfo.ItemUSBMemoryBootValue;
                    if(IsSuccess)
                    {
                        IsSuccess = false;
                    }
                }
            }

            LogHelper.WriteWithMethod("Return");
            return IsSuccess;
        }

        #region Tools method

        /// <summary>
        /// Init Boot Speed List
        /// </summary>
        /// <param name="iSupportTypes"></param>
        /// <returns></returns>
        private List<SettingModel> InitBootSpeedList(int iSupportTypes)
        {
            List<SettingModel> list = new List<SettingModel>();
            Application app = Application.Current;
            // An option is offered when ANDing iSupportTypes with the option's integer value gives
            // a nonzero result. Fast is always added before Normal. For example, a mask that
            // matches both gives Fast, Normal, and a mask of 0 gives an empty list.
            if ((iSupportTypes & (int)ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Fast) != 0)
            {
                list.Add(new SettingModel { Text = (string)app.FindResource(ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Fast.ToString()), Value = (int)ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Fast });
            }
            if ((iSupportTypes & (int)ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Normal) != 0)
            {
                list.Add(new SettingModel { Text = (string)app.FindResource(ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Normal.ToString()), Value = (int)ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Normal });
            }
            return list;
        }

        /// <summary>
        /// Init Boot From USB Memory List
        /// </summary>
        /// <param name="iSupportTypes"></param>
        /// <returns></returns>
        private List<SettingModel> InitUSBMemoryBootList(int iSupportTypes)
        {
            List<SettingModel> list = new List<SettingModel>();
            Application app = Application.Current;
            // Tested the same way as boot speed, with FDD added before HDD when both match.
            if ((iSupportTypes & (int)ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_FDD) != 0)
            {
                list.Add(new SettingModel { Text = (string)app.FindResource(ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_FDD.ToString()), Value = (int)ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_FDD });
            }
            if ((iSupportTypes & (int)ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_HDD) != 0)
            {
                list.Add(new SettingModel { Text = (string)app.FindResource(ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_HDD.ToString()), Value = (int)ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_HDD });
            }
            return list;
        }

        /// <summary>
        /// Check list If value is equal between two list
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public bool CheckListEquals(System.Collections.ObjectModel.ObservableCollection<SettingModel> first
            , System.Collections.ObjectModel.ObservableCollection<SettingModel> second)
        {
            bool isEqual = true;
            // The same instance counts as equal. Otherwise the lists are equal only when the
            // counts match and the Values agree position by position; Text is ignored. For
            // example, 1, 2 and 2, 1 are unequal.
            if (first == second)
            {
                return true;
            }
            if (first.Count != second.Count)
            {
                return false;
            }
            for (int i = 0; i < first.Count; i++)
            {
                if (first.ElementAt(i).Value != second.ElementAt(i).Value)
                {
                    isEqual = false;
                    break;
                }
            }
            return isEqual;
        }
        #endregion
    }
}
