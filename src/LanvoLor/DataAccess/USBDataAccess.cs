/*
 * Reads three USB settings (legacy USB, the internal USB 3.0 controller and CDP charging while the
 * system is on) from the main function component and writes the user's changes back. The single
 * lazily created instance keeps two models, one for current values and one for defaults. The first
 * read of CurrentInfo or DefaultInfo triggers ToGetData, which fills both models. ToSaveData
 * compares a caller's USBModel against CurrentInfo and sends only the values that differ.
 * ToSaveData uses _CurrentInfo and _USBCOM without creating them, so ToGetData must have run
 * first.
 */
using ZenveLia;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// USB Page 的資料存取
    /// </summary>
    public class USBDataAccess : BaseAccess
    {
        /// <summary>
        /// USB COM
        /// </summary>
        private IUSB _USBCOM;

        /// <summary>
        /// 當下資訊
        /// </summary>
        private USBModel _CurrentInfo;

        /// <summary>
        /// 當下資訊
        /// </summary>
        public USBModel CurrentInfo
        {
            get
            {
                // This getter checks only its own field, but one ToGetData call fills both models.
                // Whichever getter is read first therefore loads the other model as well.
                if (null == _CurrentInfo)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }

        /// <summary>
        /// 預設資訊
        /// </summary>
        private USBModel _DefaultInfo;

        /// <summary>
        /// 預設資訊
        /// </summary>
        public USBModel DefaultInfo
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

        /// <summary>
        /// 存放自己的 instance
        /// </summary>
        private static USBDataAccess _instance;

        /// <summary>
        /// USBDataAccess 的 instance
        /// </summary>
        public static USBDataAccess Instance
        {
            get
            {
                // The instance is created on first access. The private constructor leaves this
                // getter as the only way to obtain one.
                if (null == _instance)
                {
                    _instance = new USBDataAccess();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 建構式
        /// </summary>
        private USBDataAccess()
        {
        }

        /// <summary>
        /// 得到資料
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");

            // The models are created once and then reused. A later reload overwrites their fields
            // in place, so references already taken from CurrentInfo or DefaultInfo still see the
            // new values.
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new USBModel();
            }

            if (null == _DefaultInfo)
            {
                _DefaultInfo = new USBModel();
            }

            if (null == _USBCOM)
            {
                // If MainFunctionCOM does not implement IUSB, this is null. Every component call
                // below then throws, and each catch turns that item into Support_Disable.
                _USBCOM = App.MainFunctionCOM as IUSB;
            }
            
            // In user mode the tab is disabled and nothing else is queried. The item fields keep
            // whatever they held before, and the closing log line is skipped.
            if (App.IsUserMode)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
                return;
            }
            else
            {
                // The value starts as Support_Hide. If the call leaves it unchanged, the tab
                // counts as hidden and loading stops below.
                ENUM_COMMON_ITEM_SUPPORT tabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                try
                {
                    _USBCOM.GetTabUSBSupportType(ref tabSupportType);
                    _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = tabSupportType;
                }
                catch
                {
                    // If the query fails, the tab is disabled rather than hidden.
                    _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
                }
            }

            // A hidden tab stops loading here. TabName and the item fields are not set, and the
            // all-items-hidden check and the closing log line are skipped.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;
            }

            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.USB;

            // One struct is passed by ref to all three Get calls. The result of each call is
            // copied out right after it, before the next call overwrites the struct.
            STRUCT_COMMON_ITEM_INFOR structInfo = new STRUCT_COMMON_ITEM_INFOR();
            try
            {
                _USBCOM.GetLegacyUSBType(ref structInfo);
                _CurrentInfo.ItemLegacyUSBSupport = _DefaultInfo.ItemLegacyUSBSupport = structInfo.IsSupport;
                // Values and the reboot flag are read only for an item that is not hidden, and a
                // hidden item keeps its earlier values. For example, if IsSupport is Support_Show,
                // CurrentSetting.LegacyUSBType goes to CurrentInfo and
                // DefaultSetting.LegacyUSBType goes to DefaultInfo, each cast to int.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemLegacyUSBSupport)
                {
                    _CurrentInfo.ItemLegacyUSBValue = (int)structInfo.CurrentSetting.LegacyUSBType;
                    _DefaultInfo.ItemLegacyUSBValue = (int)structInfo.DefaultSetting.LegacyUSBType;
                    // The reboot flag is shared by both models. ToSaveData reads it from
                    // CurrentInfo to decide whether a successful write requests a restart.
                    _DefaultInfo.ItemLegacyUSBReboot = _CurrentInfo.ItemLegacyUSBReboot = (EnumTrueFalse)structInfo.bNeedReboot;
                }
            }
            catch
            {
                // If reading an item fails, the item becomes disabled and its stored value is
                // left unchanged.
                _CurrentInfo.ItemLegacyUSBSupport = _DefaultInfo.ItemLegacyUSBSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            try
            {
                // This item is read the same way as legacy USB. The struct still holds the
                // previous call's data until this call fills it.
                _USBCOM.GetUSB30ControllerType(ref structInfo);
                _CurrentInfo.ItemInternalUSB30Support = _DefaultInfo.ItemInternalUSB30Support = structInfo.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemInternalUSB30Support)
                {
                    _CurrentInfo.ItemInternalUSB30Value = (int)structInfo.CurrentSetting.USB30ControllerType;
                    _DefaultInfo.ItemInternalUSB30Value = (int)structInfo.DefaultSetting.USB30ControllerType;
                    _DefaultInfo.ItemInternalUSB30Reboot = _CurrentInfo.ItemInternalUSB30Reboot = (EnumTrueFalse)structInfo.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemInternalUSB30Support = _DefaultInfo.ItemInternalUSB30Support = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            try
            {
                // CDP charging follows the same pattern: support state, then current and default
                // values and the reboot flag, unless the item is hidden.
                _USBCOM.GetUSBCDPModeType(ref structInfo);
                _CurrentInfo.ItemSystemOnCDPChargeSupport = _DefaultInfo.ItemSystemOnCDPChargeSupport = structInfo.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSystemOnCDPChargeSupport)
                {
                    _CurrentInfo.ItemSystemOnCDPChargeValue = (int)structInfo.CurrentSetting.USBCDPModeType;
                    _DefaultInfo.ItemSystemOnCDPChargeValue = (int)structInfo.DefaultSetting.USBCDPModeType;
                    _DefaultInfo.ItemSystemOnCDPChargeReboot = _CurrentInfo.ItemSystemOnCDPChargeReboot = (EnumTrueFalse)structInfo.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemSystemOnCDPChargeSupport = _DefaultInfo.ItemSystemOnCDPChargeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            // If every item is hidden, the tab is hidden too, whatever the tab query returned. A
            // disabled item, including one that failed to load, keeps the tab visible.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemLegacyUSBSupport
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemInternalUSB30Support
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSystemOnCDPChargeSupport)
            {
                // For example, suppose legacy USB and USB 3.0 are hidden but the CDP query threw
                // and that item became Support_Disable. The tab then keeps the state returned by
                // the tab query.
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            LogHelper.WriteWithMethod("Return");
        }

        /// <summary>
        /// 存資料
        /// </summary>
        /// <param name="infoModel">資訊模型</param>
        /// <returns>是否成功</returns>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");

            // Nothing is written unless the tab is Support_Show. A disabled or hidden tab, or a
            // model of another type, returns false.
            if (!(infoModel is USBModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            // This flag only ever changes from true to false. A failed item does not stop the
            // later items from being tried, so the result is false if any write threw.
            bool isSuccess = true;
            USBModel userModel = infoModel as USBModel;
            // An item is written only when it is Support_Show and the user's value differs from
            // CurrentInfo. For example, if both values are 1, no call is made and the item counts
            // as a success.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemLegacyUSBSupport 
                && userModel.ItemLegacyUSBValue != _CurrentInfo.ItemLegacyUSBValue)
            {
                try
                {
                    // The stored int is cast directly to ENUM_COMMON_ITEM_ENABLE before it is
                    // passed to the component.
                    _USBCOM.SetLegacyUSBType((ENUM_COMMON_ITEM_ENABLE)userModel.ItemLegacyUSBValue);
                    // CurrentInfo is updated only after the set call returns, so it follows what
                    // was last written. DefaultInfo is never changed by a save.
                    _CurrentInfo.ItemLegacyUSBValue = userModel.ItemLegacyUSBValue;

                    // App.IsNeedRestart is only ever set to true here, never cleared, so one
                    // reboot-flagged change keeps the restart request.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemLegacyUSBReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    // On failure the caller's model is rolled back to the last known value, so it
                    // matches CurrentInfo for this item again.
                    userModel.ItemLegacyUSBValue = _CurrentInfo.ItemLegacyUSBValue;
                    if (isSuccess)
                    {
                        isSuccess = false;
                    }
                }
            }

            // The USB 3.0 controller item uses the same compare, write, update and roll-back steps
            // as legacy USB.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemInternalUSB30Support
                && userModel.ItemInternalUSB30Value != _CurrentInfo.ItemInternalUSB30Value)
            {
                try
                {
                    _USBCOM.SetUSB30ControllerType((ENUM_COMMON_ITEM_ENABLE)userModel.ItemInternalUSB30Value);
                    _CurrentInfo.ItemInternalUSB30Value = userModel.ItemInternalUSB30Value;

                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemInternalUSB30Reboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    userModel.ItemInternalUSB30Value = _CurrentInfo.ItemInternalUSB30Value;
                    if (isSuccess)
                    {
                        isSuccess = false;
                    }
                }
            }

            // The CDP charging item follows the same steps, independently of how the two items
            // above turned out.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemSystemOnCDPChargeSupport
                && userModel.ItemSystemOnCDPChargeValue != _CurrentInfo.ItemSystemOnCDPChargeValue)
            {
                try
                {
                    _USBCOM.SetUSBCDPModeType((ENUM_COMMON_ITEM_ENABLE)userModel.ItemSystemOnCDPChargeValue);
                    _CurrentInfo.ItemSystemOnCDPChargeValue = userModel.ItemSystemOnCDPChargeValue;

                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSystemOnCDPChargeReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    userModel.ItemSystemOnCDPChargeValue = _CurrentInfo.ItemSystemOnCDPChargeValue;
                    if (isSuccess)
                    {
                        isSuccess = false;
                    }
                }
            }

            LogHelper.WriteWithMethod("Return");
            // The result is true when no attempted write threw, including when nothing was written
            // at all.
            return isSuccess;
        }
    }
}
