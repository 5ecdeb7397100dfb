/*
 * Loads the sleep charge, sleep music, sleep-charge battery mode and sleep toast settings from a
 * COM interface into two SleepChargeModel objects, one for current values and one for defaults,
 * and writes changed values back. ToGetData fills both models, and the CurrentInfo and DefaultInfo
 * getters call it on first read. ToSaveData compares an edited model with _CurrentInfo, so the
 * models must be loaded before a save. After each successful write _CurrentInfo takes the new
 * value and stays the baseline for the next comparison, while a failed write copies the old value
 * back into the caller's model. The class is a singleton reached through Instance, so all callers
 * share the same models and COM reference.
 */
using System;
using System.Collections.Generic;
using LanvoLor.Base;
using LanvoLor.Model;
using ZenveLia;
using EltaLin;
using System.Windows;
using System.Windows.Forms;
using Application = System.Windows.Application;

namespace LanvoLor.DataAccess
{
    public class SleepDataAccess:BaseAccess
    {
        /// <summary>
        /// Obtained on the first ToGetData call by casting App.MainFunctionCOM with as; if that
        /// cast gives null, each COM call below throws inside its try and that item ends up
        /// Support_Disable.
        /// </summary>
        private ISleepChargeMusic _SleepChargeMusicCOM;
        /// <summary>
        /// Holds the values last read from, or successfully written to, the device; ToSaveData
        /// compares incoming models against it and updates it item by item.
        /// </summary>
        private SleepChargeModel _CurrentInfo;
        /// <summary>
        /// Holds the device default values; ToSaveData never changes it.
        /// </summary>
        private SleepChargeModel _DefaultInfo;

        public SleepChargeModel CurrentInfo
        {
            get
            {
                // A read before the first load triggers a full ToGetData, which fills both models
                // at once; later reads return the cached object without rereading.
                if (_CurrentInfo == null)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }

        public SleepChargeModel DefaultInfo
        {
            get
            {
                // Same lazy load as CurrentInfo, so reading either property first loads both
                // models.
                if (_DefaultInfo == null)
                {
                    ToGetData();
                }
                return _DefaultInfo;
            }
        }

        //Instance
        private static SleepDataAccess _instance;

        public static SleepDataAccess Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SleepDataAccess();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Private so that Instance is the only way to obtain the shared object; no device access
        /// happens until ToGetData runs.
        /// </summary>
        private SleepDataAccess()
        {
            //doing nothing
        }

        #region Override Methods

        /// <summary>
        /// Rereads every item from the device. Each COM call has its own try, so one failure marks
        /// only that item Support_Disable and the rest still load.
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            // The models are created once and reused on later calls, so objects already handed out
            // by CurrentInfo and DefaultInfo are refreshed in place rather than replaced.
            if (_CurrentInfo == null)
            {
                _CurrentInfo = new SleepChargeModel();
            }
            if (_DefaultInfo == null)
            {
                _DefaultInfo = new SleepChargeModel();
            }

            if (_SleepChargeMusicCOM == null)
            {
                _SleepChargeMusicCOM = App.MainFunctionCOM as ISleepChargeMusic;
            }
            // Starts as Support_Hide; the same variable is reused at the end for the
            // default-button query.
            ENUM_COMMON_ITEM_SUPPORT supportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _SleepChargeMusicCOM.GetTabSleepChargeMusicSupportType(ref supportType);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = supportType;
            }
            catch
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            //Support hide this tab.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                // A hidden tab stops here and leaves TabName, the item lists and the item support
                // fields as they were, which means unset on a first load; a failed tab query gives
                // Support_Disable and does not stop here.
                return;
            }

            // TabName is cleared first because the charge and music blocks below build it up, and
            // the music block appends only when it is non-empty.
            _CurrentInfo.TabName = _DefaultInfo.TabName = String.Empty;
            _CurrentInfo.TabLaunchName = _DefaultInfo.TabLaunchName = "/Sleep";

            // One struct is shared by the charge, music and toast queries and is not reset between
            // them.
            STRUCT_COMMON_ITEM_INFOR itemInfor = new STRUCT_COMMON_ITEM_INFOR();

            try
            {
                _SleepChargeMusicCOM.GetSleepChargeType(ref itemInfor);
                _CurrentInfo.ItemSleepChargeSupport = _DefaultInfo.ItemSleepChargeSupport = itemInfor.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSleepChargeSupport)
                {
                    // Both lists are emptied so that repeated ToGetData calls do not accumulate
                    // duplicate entries.
                    _CurrentInfo.ItemSleepChargeList.Clear();
                    _DefaultInfo.ItemSleepChargeList.Clear();
                    // A missing resource key makes FindResource throw, which lands in the catch
                    // below and marks the item Support_Disable.
                    List<SettingModel> initSleepChargeList = InitSleepChargeList(itemInfor.iSupportTypes);
                    // The same SettingModel objects go into both lists, so changing an entry
                    // through one model changes it in the other.
                    initSleepChargeList.ForEach(p =>
                    {
                        _CurrentInfo.ItemSleepChargeList.Add(p);
                        _DefaultInfo.ItemSleepChargeList.Add(p);
                    });

                    // The device reports off as the Sleep_Charge_Disable type, but the model
                    // splits this into an enable flag and a list selection. For example, a current
                    // type of Sleep_Charge_Mode2 gives Enum_Enable with list value Mode2, while
                    // Sleep_Charge_Disable gives Enum_Disable with Sleep_Charge_Default in the
                    // list.
                    if (itemInfor.CurrentSetting.SleepChargeType == ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Disable)
                    {
                        _CurrentInfo.ItemSleepChargeEnableValue = (int)EnumEnableDisable.Enum_Disable;
                        _CurrentInfo.ItemSleepChargeListValue = (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Default;
                    }
                    else
                    {
                        _CurrentInfo.ItemSleepChargeEnableValue = (int)EnumEnableDisable.Enum_Enable;
                        _CurrentInfo.ItemSleepChargeListValue = (int)itemInfor.CurrentSetting.SleepChargeType;
                    }

                    // Defaults use the same mapping as the current setting above.
                    if (itemInfor.DefaultSetting.SleepChargeType == ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Disable)
                    {
                        _DefaultInfo.ItemSleepChargeEnableValue = (int)EnumEnableDisable.Enum_Disable;
                        _DefaultInfo.ItemSleepChargeListValue = (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Default;
                    }
                    else
                    {
                        _DefaultInfo.ItemSleepChargeEnableValue = (int)EnumEnableDisable.Enum_Enable;
                        _DefaultInfo.ItemSleepChargeListValue = (int)itemInfor.DefaultSetting.SleepChargeType;
                    }
                    // The device reboot flag is cast to EnumTrueFalse; ToSaveData uses it to
                    // decide whether to raise App.IsNeedRestart.
                    _CurrentInfo.ItemSleepChargeReboot = _DefaultInfo.ItemSleepChargeReboot = (EnumTrueFalse)itemInfor.bNeedReboot;
                    // Set last in the block, so if an earlier step throws, TabName stays empty and
                    // the music block below uses its label alone.
                    _CurrentInfo.TabName = _DefaultInfo.TabName = Application.Current.FindResource("Sleep_Charge_Label") as string;
                }
            }
            catch
            {
                _CurrentInfo.ItemSleepChargeSupport = _DefaultInfo.ItemSleepChargeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            try
            {
                _SleepChargeMusicCOM.GetSleepMusicType(ref itemInfor);
                _CurrentInfo.ItemSleepMusicSupport = _DefaultInfo.ItemSleepMusicSupport = itemInfor.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSleepMusicSupport)
                {
                    _CurrentInfo.ItemSleepMusicValue = (int)itemInfor.CurrentSetting.SleepMusicType;
                    _DefaultInfo.ItemSleepMusicValue = (int)itemInfor.DefaultSetting.SleepMusicType;
                    _CurrentInfo.ItemSleepMusicReboot = _DefaultInfo.ItemSleepMusicReboot = (EnumTrueFalse)itemInfor.bNeedReboot;

                    // With both labels the tab name has two lines, the charge label, a newline,
                    // then the music label; with only music shown it is just the music label.
                    if (string.IsNullOrEmpty(_CurrentInfo.TabName))
                    {
                        _CurrentInfo.TabName = _DefaultInfo.TabName = Application.Current.FindResource("Sleep_Music_Label") as string;
                    }
                    else
                    {
                        _CurrentInfo.TabName = _DefaultInfo.TabName = _CurrentInfo.TabName + "\n" + (Application.Current.FindResource("Sleep_Music_Label") as string);
                    }
                }
            }
            catch
            {
                _CurrentInfo.ItemSleepMusicSupport = _DefaultInfo.ItemSleepMusicSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }
            // The side-button text is published here, after only the charge and music items have
            // contributed to the name; the battery and toast items never change it.
            LeftButtonName.SleepChargeMusic = _CurrentInfo.TabName;

            try
            {
                // The battery query uses its own struct type, unlike the other three items.
                STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO batteryInfo = new STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO();
                _SleepChargeMusicCOM.GetSleepChargeBatteryModeType(ref batteryInfo);
                _CurrentInfo.ItemSleepChargeBatterySupport = _DefaultInfo.ItemSleepChargeBatterySupport = batteryInfo.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSleepChargeBatterySupport)
                {
                    _CurrentInfo.ItemSleepChargeBatteryEnableValue = batteryInfo.CurrentSetting.bIsEnable;
                    // The device limit is an integer and is widened to double for the model;
                    // ToSaveData turns it back into an int with a cast.
                    _CurrentInfo.ItemSleepChargeBatteryLimitValue = Convert.ToDouble( batteryInfo.CurrentSetting.iBatteryLimit);
                    _DefaultInfo.ItemSleepChargeBatteryEnableValue = batteryInfo.DefaultSetting.bIsEnable;
                    _DefaultInfo.ItemSleepChargeBatteryLimitValue = Convert.ToDouble(batteryInfo.DefaultSetting.iBatteryLimit);
                    _CurrentInfo.ItemSleepChargeBatteryReboot = _DefaultInfo.ItemSleepChargeBatteryReboot = (EnumTrueFalse)batteryInfo.bNeedReboot;
                    // GetSystemPower also writes this value into both models itself, so this
                    // assignment stores the same result again.
                    _CurrentInfo.ItemSleepChargeBatteryPowerValue = _DefaultInfo.ItemSleepChargeBatteryPowerValue = GetSystemPower();
                }
            }
            catch
            {
                _CurrentInfo.ItemSleepChargeBatterySupport = _DefaultInfo.ItemSleepChargeBatterySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            try
            {
                _SleepChargeMusicCOM.GetSleepToastType(ref itemInfor);
                _CurrentInfo.ItemSleepToastSupport = _DefaultInfo.ItemSleepToastSupport = itemInfor.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSleepToastSupport)
                {
                    _CurrentInfo.ItemSleepToastValue = (int)itemInfor.CurrentSetting.SleepToastType;
                    _DefaultInfo.ItemSleepToastValue = (int)itemInfor.DefaultSetting.SleepToastType;
                    _CurrentInfo.ItemSleepToastReboot = _DefaultInfo.ItemSleepToastReboot = (EnumTrueFalse)itemInfor.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemSleepToastSupport = _DefaultInfo.ItemSleepToastSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            try
            {
                // Reuses supportType from the tab query; the result becomes DefaultButtonIsDisplay
                // on both models, and a failure sets Support_Disable.
                _SleepChargeMusicCOM.GetSleepChargeMusicDefaultSupportType(ref supportType);
                _CurrentInfo.DefaultButtonIsDisplay = _DefaultInfo.DefaultButtonIsDisplay = supportType;
            }
            catch
            {
                _CurrentInfo.DefaultButtonIsDisplay = _DefaultInfo.DefaultButtonIsDisplay = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            // When all four items are hidden, the tab becomes Support_Disable rather than
            // Support_Hide. Either way ToSaveData refuses to save, because it requires
            // Support_Show. An item that failed to load does not count as hidden here.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSleepChargeSupport &&
                ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSleepMusicSupport &&
                ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSleepChargeBatterySupport &&
                ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSleepToastSupport)
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            LogHelper.WriteWithMethod("Return");
        }

        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            // Only a SleepChargeModel is accepted, and only while the tab is Support_Show, so a
            // hidden or disabled tab returns false without any write. _CurrentInfo must already be
            // loaded through ToGetData or a property getter before this call.
            if (!(infoModel is SleepChargeModel)  || ENUM_COMMON_ITEM_SUPPORT.Support_Show != this._CurrentInfo.TabSupportType)
                return false;
            // Stays true unless a write fails; each later item is still tried after a failure, so
            // one bad item does not block the rest.
            bool ret = true;
            SleepChargeModel infoValue = infoModel as SleepChargeModel;

            #region Item 1.
            // Items that are hidden or disabled are skipped and do not affect the return value.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemSleepChargeSupport)
            {
                // A write happens when the enable flag changed, or when it stayed Enum_Enable and
                // the chosen mode changed. A new list value while the flag is still Enum_Disable
                // is not written, because the device stores only Sleep_Charge_Disable in that
                // case.
                if (infoValue.ItemSleepChargeEnableValue != this._CurrentInfo.ItemSleepChargeEnableValue ||
                    (infoValue.ItemSleepChargeEnableValue == this._CurrentInfo.ItemSleepChargeEnableValue && (int)EnumEnableDisable.Enum_Enable == infoValue.ItemSleepChargeEnableValue
                    && infoValue.ItemSleepChargeListValue != this._CurrentInfo.ItemSleepChargeListValue))
                {
                    // Turns the two model fields back into the single device type, reversing the
                    // mapping in ToGetData: disabled becomes Sleep_Charge_Disable whatever the
                    // list value, and otherwise the list value is cast to the enum.
                    ENUM_SLEEP_CHARGER_TYPE iSettingValue = ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Default;
                    if ((int)EnumEnableDisable.Enum_Disable == infoValue.ItemSleepChargeEnableValue)
                    {
                        iSettingValue = ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Disable;
                    }
                    else
                    {
                        iSettingValue = (ENUM_SLEEP_CHARGER_TYPE)infoValue.ItemSleepChargeListValue;
                    }
                    try
                    {
                        _SleepChargeMusicCOM.SetSleepChargeType(iSettingValue);
                        // _CurrentInfo is updated only after the COM call returns, so it keeps
                        // matching what the device accepted.
                        _CurrentInfo.ItemSleepChargeEnableValue = infoValue.ItemSleepChargeEnableValue;
                        _CurrentInfo.ItemSleepChargeListValue = infoValue.ItemSleepChargeListValue;
                        // The restart flag is only raised here, never cleared, so one
                        // reboot-requiring change keeps it set.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSleepChargeReboot && !App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        // A failed write copies the current values back into the caller's model,
                        // so it again matches the device state held in _CurrentInfo.
                        infoValue.ItemSleepChargeEnableValue = _CurrentInfo.ItemSleepChargeEnableValue;
                        infoValue.ItemSleepChargeListValue = _CurrentInfo.ItemSleepChargeListValue;
                        if (ret)
                        {
                            ret = false;
                        }
                    }
                }
            }
            #endregion

            #region Item 2.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemSleepMusicSupport)
            {
                // Music is a single value, so any difference triggers a write.
                if (infoValue.ItemSleepMusicValue != this._CurrentInfo.ItemSleepMusicValue)
                {
                    try
                    {
                        _SleepChargeMusicCOM.SetSleepMusicType((ENUM_COMMON_ITEM_ENABLE)infoValue.ItemSleepMusicValue);
                        _CurrentInfo.ItemSleepMusicValue = infoValue.ItemSleepMusicValue;
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSleepMusicReboot && !App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        infoValue.ItemSleepMusicValue = _CurrentInfo.ItemSleepMusicValue;
                        if (ret)
                        {
                            ret = false;
                        }
                    }
                }
            }
            #endregion

            #region item 3.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemSleepChargeBatterySupport)
            {
                // Same rule as the charge item: a changed enable flag, or an unchanged enabled
                // flag with a new limit, triggers a write; a limit change while disabled is not
                // written.
                if (infoValue.ItemSleepChargeBatteryEnableValue != this._CurrentInfo.ItemSleepChargeBatteryEnableValue ||
                    (infoValue.ItemSleepChargeBatteryEnableValue == this._CurrentInfo.ItemSleepChargeBatteryEnableValue && (int)EnumEnableDisable.Enum_Enable == infoValue.ItemSleepChargeBatteryEnableValue
                    && infoValue.ItemSleepChargeBatteryLimitValue != this._CurrentInfo.ItemSleepChargeBatteryLimitValue))
                {
                    STRUCT_SLEEP_CHARGE_BATTERY_MODE batteryMode = new STRUCT_SLEEP_CHARGE_BATTERY_MODE();
                    batteryMode.bIsEnable = infoValue.ItemSleepChargeBatteryEnableValue;
                    // The int cast truncates toward zero, so a limit of 79.6 is sent as 79.
                    batteryMode.iBatteryLimit = (int)infoValue.ItemSleepChargeBatteryLimitValue;
                    try
                    {
                        _SleepChargeMusicCOM.SetSleepChargeBatteryModeType(ref batteryMode);
                        _CurrentInfo.ItemSleepChargeBatteryEnableValue = infoValue.ItemSleepChargeBatteryEnableValue;
                        _CurrentInfo.ItemSleepChargeBatteryLimitValue = infoValue.ItemSleepChargeBatteryLimitValue;
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSleepChargeBatteryReboot && !App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        infoValue.ItemSleepChargeBatteryEnableValue = _CurrentInfo.ItemSleepChargeBatteryEnableValue;
                        infoValue.ItemSleepChargeBatteryLimitValue = _CurrentInfo.ItemSleepChargeBatteryLimitValue;
                        if (ret)
                        {
                            ret = false;
                        }
                    }
                }
            }
            #endregion

            #region item 4.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this._CurrentInfo.ItemSleepToastSupport)
            {
                // Toast is a single value, so any difference triggers a write, with the same
                // rollback on failure as the other items.
                if (infoValue.ItemSleepToastValue != this._CurrentInfo.ItemSleepToastValue)
                {
                    try
                    {
                        _SleepChargeMusicCOM.SetSleepToastType((ENUM_COMMON_ITEM_ENABLE)infoValue.ItemSleepToastValue);
                        _CurrentInfo.ItemSleepToastValue = infoValue.ItemSleepToastValue;
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSleepToastReboot && !App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                    }
                    catch
                    {
                        infoValue.ItemSleepToastValue = _CurrentInfo.ItemSleepToastValue;
                        if (ret)
                        {
                            ret = false;
                        }
                    }
                }
            }
            #endregion
            LogHelper.WriteWithMethod("Return");
            return ret;
        }
        #endregion
        
        #region Private Methods

        /// <summary>
        /// Init the list of sleep charge.
        /// </summary>
        /// <returns></returns>
        private List<SettingModel> InitSleepChargeList(int iSupportTypes)
        {
            // Each mode whose bit is set in iSupportTypes adds one entry, labelled by the resource
            // whose key is the enum member's name and valued by its int. Entries always follow the
            // fixed order below regardless of the mask, so a mask with only the Mode1 and Auto
            // bits set yields Mode1 then Auto, and a mask with none of these bits yields an empty
            // list.
            List<SettingModel> items = new List<SettingModel>();
            Application currentApp = Application.Current;

            if (0 != (iSupportTypes & (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode1))
            {
                items.Add(new SettingModel()
                {
                    Text = currentApp.FindResource(ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode1.ToString()) as string,
                    Value = (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode1
                });
            }
            if (0 != (iSupportTypes & (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode2))
            {
                items.Add(new SettingModel()
                {
                    Text = currentApp.FindResource(ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode2.ToString()) as string,
                    Value = (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode2
                });
            }
            if (0 != (iSupportTypes & (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode3_Alternate))
            {
                items.Add(new SettingModel()
                {
                    Text = currentApp.FindResource(ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode3_Alternate.ToString()) as string,
                    Value = (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode3_Alternate
                });
            }
            if (0 != (iSupportTypes & (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode4_Typical))
            {
                items.Add(new SettingModel()
                {
                    Text = currentApp.FindResource(ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode4_Typical.ToString()) as string,
                    Value = (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode4_Typical
                });
            }
            if (0 != (iSupportTypes & (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Tablet))
            {
                items.Add(new SettingModel()
                {
                    Text = currentApp.FindResource(ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Tablet.ToString()) as string,
                    Value = (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Tablet
                });
            }
            if (0 != (iSupportTypes & (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Auto))
            {
                items.Add(new SettingModel()
                {
                    Text = currentApp.FindResource(ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Auto.ToString()) as string,
                    Value = (int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Auto
                });
            }
            return items;
        }

        /// <summary>
        /// Get the battery charge percentage, 0 when there is no battery.
        /// </summary>
        /// <returns></returns>
        public double GetSystemPower()
        {
            // No system battery gives 0 rather than a percentage.
            if (BatteryChargeStatus.NoSystemBattery == SystemInformation.PowerStatus.BatteryChargeStatus)
            {
                _CurrentInfo.ItemSleepChargeBatteryPowerValue = _DefaultInfo.ItemSleepChargeBatteryPowerValue = 0;
            }
            else
            {
                // BatteryLifePercent is a fraction from 0 to 1, so 0.85 becomes 85. The result is
                // also stored in both models, so this needs ToGetData to have created them first.
                _CurrentInfo.ItemSleepChargeBatteryPowerValue = _DefaultInfo.ItemSleepChargeBatteryPowerValue = SystemInformation.PowerStatus.BatteryLifePercent * 100;
            }
            return _CurrentInfo.ItemSleepChargeBatteryPowerValue;
        }
        #endregion
    }
}
