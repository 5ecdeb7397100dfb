/*
 * Reads the optical drive tray lock settings through the COM object taken from
 * App.MainFunctionCOM, keeps them in two models (current and default) and writes changed settings
 * back. One shared instance is used, and reading either CurrentInfo or DefaultInfo while it is
 * still null runs ToGetData, which fills both models together. ToSaveData compares the incoming
 * model against CurrentInfo and calls the COM setter only when a value differs. After a successful
 * write it updates CurrentInfo and may raise the application restart flag, and after a failed one
 * it reverts the caller's model. IsODDTrayLockServiceAbnormal reuses the COM reference cached by
 * ToGetData.
 */
using System.Collections.Generic;
using System.Windows;
using LanvoLor.Base;
using LanvoLor.Model;
using ZenveLia;

using EltaLin;

namespace LanvoLor.DataAccess
{
    public class ODDTrayLockDataAccess : BaseAccess
    {
        /// <summary>
        /// Cached on the first ToGetData call and reused by the save and service-check methods.
        /// </summary>
        private IODDTrayLock _ODDTrayLockCOM = null;
        /// <summary>
        /// Holds the last values read from COM or successfully written by ToSaveData; save
        /// decisions compare against it.
        /// </summary>
        private ODDTrayLockModel _CurrentInfo = null;
        private ODDTrayLockModel _DefaultInfo = null;
        private static ODDTrayLockDataAccess _Instance = null;

        /// <summary>
        /// The first read runs the whole ToGetData, so DefaultInfo is filled at the same time.
        /// </summary>
        public ODDTrayLockModel CurrentInfo 
        {
            get
            {
                if (_CurrentInfo == null)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }

        public ODDTrayLockModel DefaultInfo
        {
            get
            {
                if (_DefaultInfo == null)
                {
                    ToGetData();
                }
                return _DefaultInfo;
            }
        }

        /// <summary>
        /// Created on first access and kept for the life of the process; the private constructor
        /// means this is the only way to get an instance.
        /// </summary>
        public static ODDTrayLockDataAccess Instance 
        {
            get 
            {
                if (_Instance == null)
                {
                    _Instance = new ODDTrayLockDataAccess();
                }
                return _Instance;
            }
        }

        private ODDTrayLockDataAccess() { }

        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");

            // Models are reused once created, so later calls overwrite their values instead of
            // replacing the objects that callers may hold.
            if (_CurrentInfo == null)
            {
                _CurrentInfo = new ODDTrayLockModel();
            }
            if (_DefaultInfo == null)
            {
                _DefaultInfo = new ODDTrayLockModel();
            }
            if (_ODDTrayLockCOM == null)
            {
                // If the cast yields null, the COM calls below throw a NullReferenceException, and
                // the catch blocks turn that into a hidden tab.
                _ODDTrayLockCOM = App.MainFunctionCOM as IODDTrayLock;
            }
            // The ref argument must be initialised, and starting at Support_Hide keeps the tab
            // hidden if the call leaves the value untouched.
            ENUM_COMMON_ITEM_SUPPORT supportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _ODDTrayLockCOM.GetTabODDTrayLockSupportType(ref supportType);
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = supportType;
            }
            catch
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            // With a hidden tab the method returns here, so TabName and the item fields keep
            // whatever they held before.
            if (_CurrentInfo.TabSupportType == ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                return;
            }
            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.ODDTrayLock;

            try
            {
                STRUCT_ODD_TRAY_LOCK_ITEM_INFO oddTrayLock = new STRUCT_ODD_TRAY_LOCK_ITEM_INFO();
                _ODDTrayLockCOM.GetODDTrayLockType(ref oddTrayLock);
                _CurrentInfo.ItemODDTrayLockSupport = _DefaultInfo.ItemODDTrayLockSupport = oddTrayLock.IsSupport;
                // The option list and the values are filled only when the item is not hidden.
                if (_CurrentInfo.ItemODDTrayLockSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    // Clearing first keeps repeated ToGetData calls from adding the three options
                    // again.
                    _CurrentInfo.ItemODDTrayLockList.Clear();
                    _DefaultInfo.ItemODDTrayLockList.Clear();
                    // Both lists receive the same SettingModel objects, so changing an entry
                    // through one model changes it in the other.
                    List<SettingModel> oDDTrayLockList = InitLockTimeList();
                    oDDTrayLockList.ForEach((p) => 
                    {
                        _CurrentInfo.ItemODDTrayLockList.Add(p);
                        _DefaultInfo.ItemODDTrayLockList.Add(p);
                    });

                    _CurrentInfo.ItemODDTrayLockEnableValue = oddTrayLock.CurrentSetting.bIsEnable;
                    // The lock-time enum is stored as an int so it can be compared against the
                    // Value of the list entries built by InitLockTimeList.
                    _CurrentInfo.ItemODDTrayLockListValue = (int)oddTrayLock.CurrentSetting.iLockTime;

                    _DefaultInfo.ItemODDTrayLockEnableValue = oddTrayLock.DefaultSetting.bIsEnable;
                    _DefaultInfo.ItemODDTrayLockListValue = (int)oddTrayLock.DefaultSetting.iLockTime;

                    _CurrentInfo.ItemODDTrayLockReboot = _DefaultInfo.ItemODDTrayLockReboot = (EnumTrueFalse)oddTrayLock.bNeedReboot;
                }
            }
            catch
            {
                // Any failure here, including a missing string resource in InitLockTimeList, hides
                // the item.
                _CurrentInfo.ItemODDTrayLockSupport = _DefaultInfo.ItemODDTrayLockSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            // A hidden item also hides the whole tab, because the tab has no other setting to
            // show.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemODDTrayLockSupport)
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            LogHelper.WriteWithMethod("Return");
        }

        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");

            // Returns false for a model of any other type, and for any tab state other than
            // Support_Show.
            if (infoModel as ODDTrayLockModel == null || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            bool result = true;
            ODDTrayLockModel setModel = (infoModel as ODDTrayLockModel);
            // When the item is not Support_Show, nothing is written and the method still returns
            // true.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemODDTrayLockSupport)
            {
                // The COM setter runs only on a real change; for example, enable 1 and time 3 on
                // both sides skips the call and returns true.
                if (setModel.ItemODDTrayLockEnableValue != _CurrentInfo.ItemODDTrayLockEnableValue ||
                    setModel.ItemODDTrayLockListValue != _CurrentInfo.ItemODDTrayLockListValue)
                {
                    STRUCT_ODD_TRAY_LOCK_MODE mode = new STRUCT_ODD_TRAY_LOCK_MODE();
                    mode.bSetDefault = 0;
                    mode.bIsEnable = setModel.ItemODDTrayLockEnableValue;
                    mode.iLockTime = (ENUM_ODD_TRAY_LOCK_TYPE)setModel.ItemODDTrayLockListValue;
                    try
                    {
                        _ODDTrayLockCOM.SetODDTrayLockType(mode);

                        // CurrentInfo is updated only after the setter returns, so a failed write
                        // leaves it at the last applied values.
                        _CurrentInfo.ItemODDTrayLockEnableValue = setModel.ItemODDTrayLockEnableValue;
                        _CurrentInfo.ItemODDTrayLockListValue = setModel.ItemODDTrayLockListValue;

                        // The restart flag is only ever set here, never cleared.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemODDTrayLockReboot &&
                            !App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        // The caller's model is rolled back to the last applied values, so the
                        // view shows what is actually in effect.
                        setModel.ItemODDTrayLockEnableValue = _CurrentInfo.ItemODDTrayLockEnableValue;
                        setModel.ItemODDTrayLockListValue = _CurrentInfo.ItemODDTrayLockListValue;

                        if (result)
                        {
                            result = false;
                        }
                    }
                }
            }

            LogHelper.WriteWithMethod("Return");
            return result;
        }

        /// <summary>
        /// Builds three options, in the order Time_1, Time_3, Time_5. Each Text is the application
        /// resource keyed by the enum member name, and each Value is the enum's int value.
        /// FindResource throws if a key is missing.
        /// </summary>
        private List<SettingModel> InitLockTimeList()
        {
            List<SettingModel> items = new List<SettingModel>();
            Application app = Application.Current;
            items.Add(new SettingModel
            {
                Text = (string)app.FindResource(ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_1.ToString()),
                Value = (int)ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_1
            });

            items.Add(new SettingModel
            {
                Text = (string)app.FindResource(ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_3.ToString()),
                Value = (int)ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_3
            });

            items.Add(new SettingModel
            {
                Text = (string)app.FindResource(ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_5.ToString()),
                Value = (int)ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_5
            });

            return items;
        }

        /// <summary>
        /// Queries the service without refreshing the models. Before the first ToGetData the COM
        /// field is null, so the call throws inside the try and the method returns false.
        /// </summary>
        public bool IsODDTrayLockServiceAbnormal()
        {
            int nServiceIsAbnormal = 0;
            try
            {
                _ODDTrayLockCOM.CheckODDTrayLockService(ref nServiceIsAbnormal);
            }
            catch
            { }
            // Only a reported value of exactly 1 returns true. A COM failure leaves
            // nServiceIsAbnormal at 0, which returns false.
            if (nServiceIsAbnormal != 1)
            {
                return false;
            }
            return true;
        }
    }
}
