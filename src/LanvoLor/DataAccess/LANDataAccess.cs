/*
 * Reads the wake on LAN and built-in LAN settings from the COM object exposed as
 * App.MainFunctionCOM into two LANModel instances, one with current values and one with defaults,
 * and writes changed values back. One shared instance fills both models lazily: reading
 * CurrentInfo or DefaultInfo before any load calls ToGetData, which creates both models at once.
 * ToSaveData compares a caller's model with the cached current model and calls the setter for each
 * changed item that is shown. It updates the cache only after a setter returns without throwing. A
 * COM failure during load hides the affected item or the whole tab instead of propagating.
 */
namespace LanvoLor.DataAccess
{

    /// <summary>
    /// LANDataAccess
    /// </summary>
    public class LANDataAccess : BaseAccess
    {
        #region attribute

        /// <summary>
        /// Connect To EltaLin
        /// </summary>        
        EltaLin.ILAN _LANCOM;

        /// <summary>
        /// Cached current settings; this is also the baseline ToSaveData compares against to decide
        /// which items to write.
        /// </summary>
        LanvoLor.Model.LANModel _CurrentInfo;

        public LanvoLor.Model.LANModel CurrentInfo
        {
            get
            {
                // ToGetData allocates both models, so after the first call neither getter loads
                // again; a later refresh needs an explicit ToGetData call.
                if (_CurrentInfo == null)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }

        }

        LanvoLor.Model.LANModel _DefaultInfo;

        public LanvoLor.Model.LANModel DefaultInfo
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

        #endregion attribute

        #region Singleton

        private static LANDataAccess _instance;
        /// <summary>
        /// Created on first access; every caller shares the same cached models.
        /// </summary>
        public static LANDataAccess Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LANDataAccess();
                }
                return _instance;
            }
        }
        private LANDataAccess()
        {

        }
        #endregion Singleton
        /// <summary>
        /// Get Data From COM
        /// </summary>
        public override void ToGetData()
        {
            ZenveLia.LogHelper.WriteWithMethod("Enter");

            // The models are created once and then reused, so a repeated load overwrites them in
            // place; fields the load does not reach, such as item values of a hidden item, keep
            // what they held before.
            if (_CurrentInfo == null)
            {
                _CurrentInfo = new LanvoLor.Model.LANModel();
            }
            if (_DefaultInfo == null)
            {
                _DefaultInfo = new LanvoLor.Model.LANModel();
            }
            if (_LANCOM == null)
            {
                // The as cast leaves the field null if the COM object does not implement ILAN; the
                // first call in the try below then throws, and the catch hides the tab.
                _LANCOM = App.MainFunctionCOM as EltaLin.ILAN;
            }              

            // In user mode the tab is hidden before any COM call, and the method returns without
            // setting the tab name or item fields and without writing the closing log entry.
            if (App.IsUserMode)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                return;
            }

            #region Tab Changed States

            // Starts as Support_Hide so the variable holds a defined value before the ref call
            // fills it.
            EltaLin.ENUM_COMMON_ITEM_SUPPORT tabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

            try
            {
                _LANCOM.GetTabLANSupportType(ref tabSupportType);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = tabSupportType;
            }
            catch
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            // A hidden tab ends the load here, before the tab name or any item is read.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;
            }

            #endregion Tab Changed States

            #region Tab

            _CurrentInfo.TabName = _DefaultInfo.TabName = LanvoLor.Base.LeftButtonName.LAN;
            // The same struct is passed to both getters below, so the second call receives
            // whatever the first one left in it.
            EltaLin.STRUCT_COMMON_ITEM_INFOR structInfo = new EltaLin.STRUCT_COMMON_ITEM_INFOR();
            try
            {
                _LANCOM.GetWakeupOnLANType(ref structInfo);
                _CurrentInfo.ItemWakeupOnLANSupport = _DefaultInfo.ItemWakeupOnLANSupport = structInfo.IsSupport;
                // Values and the reboot flag are read only for items that are not hidden; the
                // current model takes CurrentSetting and the default model takes DefaultSetting,
                // while support and reboot flag are shared by both.
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemWakeupOnLANSupport)
                {
                    _CurrentInfo.ItemWakeupOnLANValue = (int)structInfo.CurrentSetting.WakeupOnLANType;
                    _DefaultInfo.ItemWakeupOnLANValue = (int)structInfo.DefaultSetting.WakeupOnLANType;
                    _CurrentInfo.ItemWakeupOnLANReboot = _DefaultInfo.ItemWakeupOnLANReboot = (LanvoLor.Base.EnumTrueFalse)structInfo.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemWakeupOnLANSupport = _DefaultInfo.ItemWakeupOnLANSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            try
            {
                _LANCOM.GetBuiltInLANType(ref structInfo);
                _CurrentInfo.ItemBuiltInLANSupport = _DefaultInfo.ItemBuiltInLANSupport = structInfo.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemBuiltInLANSupport)
                {
                    _CurrentInfo.ItemBuiltInLANValue = (int)structInfo.CurrentSetting.BuiltInLANType;
                    _DefaultInfo.ItemBuiltInLANValue = (int)structInfo.DefaultSetting.BuiltInLANType;
                    _CurrentInfo.ItemBuiltInLANReboot = _DefaultInfo.ItemBuiltInLANReboot = (LanvoLor.Base.EnumTrueFalse)structInfo.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemBuiltInLANSupport = _DefaultInfo.ItemBuiltInLANSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // The tab is hidden when neither item is available. For example, Support_Hide for wake
            // on LAN plus an exception from GetBuiltInLANType leaves no LAN tab.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemWakeupOnLANSupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemBuiltInLANSupport)
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            #endregion Tab

            ZenveLia.LogHelper.WriteWithMethod("Return");
        }
        /// <summary>
        /// To Save the Data 
        /// </summary>
        /// <returns>True:Save Success.
        /// False:Save Fail.
        /// </returns>
        public override bool ToSaveData(LanvoLor.Model.BaseModel infoModel)
        {
            ZenveLia.LogHelper.WriteWithMethod("Enter");

            // Rejects a model of another type and any tab whose support is not exactly
            // Support_Show; relies on _CurrentInfo having been filled by an earlier load.
            if (!(infoModel is LanvoLor.Model.LANModel) ||
                EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            //Save Success
            bool bIsSuccessful = true;
            LanvoLor.Model.LANModel userModel = infoModel as LanvoLor.Model.LANModel;


            // Only items whose support is exactly Support_Show are written; any other support
            // value skips the item even if the user changed it.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemWakeupOnLANSupport)
            {
                // Example: cached value 0 and user value 1, so SetWakeupOnLANType receives 1 cast
                // to ENUM_COMMON_ITEM_ENABLE, the cache becomes 1, and App.IsNeedRestart is raised
                // if this item needs a reboot. Equal values make no COM call.
                if (userModel.ItemWakeupOnLANValue != _CurrentInfo.ItemWakeupOnLANValue)
                {
                    try
                    {
                        _LANCOM.SetWakeupOnLANType((EltaLin.ENUM_COMMON_ITEM_ENABLE)userModel.ItemWakeupOnLANValue);
                        // The cache is updated only after the setter returns, so it tracks the
                        // last value written successfully.
                        _CurrentInfo.ItemWakeupOnLANValue = userModel.ItemWakeupOnLANValue;
                        if (LanvoLor.Base.EnumTrueFalse.Enum_True == _CurrentInfo.ItemWakeupOnLANReboot)
                        {
                            if (!App.IsNeedRestart)
                            {
                                App.IsNeedRestart = true;
                            }
                        }
                    }
                    catch
                    {
                        // On failure the caller's model is reset to the cached value so it matches
                        // what is actually set. The method goes on to the next item and returns
                        // false at the end.
                        userModel.ItemWakeupOnLANValue = _CurrentInfo.ItemWakeupOnLANValue;
                        if (bIsSuccessful)
                        {
                            bIsSuccessful = false;
                        }
                    }
                }
            }
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemBuiltInLANSupport)
            {
                if (userModel.ItemBuiltInLANValue != _CurrentInfo.ItemBuiltInLANValue)
                {
                    try
                    {
                        _LANCOM.SetBuiltInLANType((EltaLin.ENUM_COMMON_ITEM_ENABLE)userModel.ItemBuiltInLANValue);
                        _CurrentInfo.ItemBuiltInLANValue = userModel.ItemBuiltInLANValue;
                        if (LanvoLor.Base.EnumTrueFalse.Enum_True == _CurrentInfo.ItemBuiltInLANReboot)
                        {
                            if (!App.IsNeedRestart)
                            {
                                App.IsNeedRestart = true;
                            }
                        }
                    }
                    catch
                    {
                        userModel.ItemBuiltInLANValue = _CurrentInfo.ItemBuiltInLANValue;
                        if (bIsSuccessful)
                        {
                            bIsSuccessful = false;
                        }
                    } 
                }
            }
            ZenveLia.LogHelper.WriteWithMethod("Return");
            // True when every attempted write succeeded, including the case where no value
            // differed and nothing was written.
            return bIsSuccessful;
        }
    }
}
