/*
 * Reads the undock sleep setting from the COM object exposed as App.MainFunctionCOM into a current
 * and a default UndockModel and writes a changed value back. It follows the same load and save
 * pattern as the LAN class, but with a single item. Reading CurrentInfo or DefaultInfo before a
 * load runs ToGetData, which creates both models together. ToSaveData calls the setter only when
 * the item is shown and the caller's value differs from the cached one. It updates the cache on
 * success and reverts the caller's model on failure.
 */
namespace LanvoLor.DataAccess
{

    /// <summary>
    /// UndockDataAccess
    /// </summary>
    public class UndockDataAccess : BaseAccess
    {
        #region attribute

        /// <summary>
        /// Connect To EltaLin
        /// </summary>        
        EltaLin.IUndockSleep _UndockSleepCOM;

        LanvoLor.Model.UndockModel _CurrentInfo;

        public LanvoLor.Model.UndockModel CurrentInfo
        {
            get
            {
                // Both getters rely on ToGetData, which allocates both models, so only the first
                // access of either one triggers a load.
                if (_CurrentInfo == null)
                {
                    ToGetData();
                }
            return _CurrentInfo;
            }
            
        }

        LanvoLor.Model.UndockModel _DefaultInfo;

        public LanvoLor.Model.UndockModel DefaultInfo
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

        private static UndockDataAccess _Instance;
        /// <summary>
        /// Created on first access; all callers share the same cached models.
        /// </summary>
        public static UndockDataAccess Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new UndockDataAccess();
                }
                return _Instance;
            }
        }
        private UndockDataAccess()
        {

        }
        #endregion Singleton
        /// <summary>
        /// Get Data From COM
        /// </summary>
        public override void ToGetData()
        {
            ZenveLia.LogHelper.WriteWithMethod("Enter");
            // The models are created once and reused, so a repeated load overwrites them in place
            // and leaves fields it does not reach unchanged.
            if (_CurrentInfo == null)
            {
                _CurrentInfo = new LanvoLor.Model.UndockModel();
            }
            if (_DefaultInfo == null)
            {
                _DefaultInfo = new LanvoLor.Model.UndockModel();
            }
            if (_UndockSleepCOM == null)
            {
                // A failed as cast leaves the field null; the first call below then throws, and
                // the catch hides the tab.
                _UndockSleepCOM = App.MainFunctionCOM as EltaLin.IUndockSleep; 
            }            

            #region Tab Changed States

            // There is no user-mode branch here: tab support always comes from the COM call and
            // falls back to Support_Hide if that call throws.
            EltaLin.ENUM_COMMON_ITEM_SUPPORT tabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

            try
            {
                _UndockSleepCOM.GetTabUndockSleepSupportType(ref tabSupportType);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = tabSupportType;
            }
            catch
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            // A hidden tab stops the load before the tab name or the item is read.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;
            }

            #endregion Tab Changed States

            #region Tab

            _CurrentInfo.TabName = _DefaultInfo.TabName = LanvoLor.Base.LeftButtonName.Undock;
            EltaLin.STRUCT_COMMON_ITEM_INFOR structInfo = new EltaLin.STRUCT_COMMON_ITEM_INFOR();
            try
            {
                _UndockSleepCOM.GetUndockSleepType(ref structInfo);
                _CurrentInfo.ItemUndockSleepSupport = _DefaultInfo.ItemUndockSleepSupport = structInfo.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemUndockSleepSupport)
                {
                    // The current model takes CurrentSetting and the default model takes
                    // DefaultSetting, while the support value and reboot flag are shared by both
                    // models.
                    _CurrentInfo.ItemUndockSleepValue = (int)structInfo.CurrentSetting.UndockSleepEnableType;
                    _DefaultInfo.ItemUndockSleepValue = (int)structInfo.DefaultSetting.UndockSleepEnableType;
                    _CurrentInfo.ItemUndockSleepReboot = _DefaultInfo.ItemUndockSleepReboot = (LanvoLor.Base.EnumTrueFalse)structInfo.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemUndockSleepSupport = _DefaultInfo.ItemUndockSleepSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            // With only one item, a hidden item hides the whole tab, so every later ToSaveData
            // call returns false.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemUndockSleepSupport)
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

            // Rejects other model types and any tab not exactly Support_Show; depends on
            // _CurrentInfo from an earlier load.
            if (!(infoModel is LanvoLor.Model.UndockModel) ||
                EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            //Save Success
            bool bIsSuccessful = true;
            LanvoLor.Model.UndockModel userModel = infoModel as LanvoLor.Model.UndockModel;


            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemUndockSleepSupport)
            {
                // Example: cached value 1 and user value 0, so SetUndockSleepType receives 0 cast
                // to ENUM_COMMON_ITEM_ENABLE and the cache becomes 0. Equal values skip the COM
                // call, and the method returns true.
                if (userModel.ItemUndockSleepValue != _CurrentInfo.ItemUndockSleepValue)
                {
                    try
                    {
                        _UndockSleepCOM.SetUndockSleepType((EltaLin.ENUM_COMMON_ITEM_ENABLE)userModel.ItemUndockSleepValue);
                        _CurrentInfo.ItemUndockSleepValue = userModel.ItemUndockSleepValue;
                        // A restart is flagged only when the load reported that this item needs a
                        // reboot; the flag is never cleared here.
                        if (LanvoLor.Base.EnumTrueFalse.Enum_True == _CurrentInfo.ItemUndockSleepReboot)
                        {
                            if (!App.IsNeedRestart)
                            {
                                App.IsNeedRestart = true;
                            }
                        }
                    }
                    catch
                    {
                        // On failure the caller's value is reverted to the cached one and the
                        // method reports false.
                        userModel.ItemUndockSleepValue = _CurrentInfo.ItemUndockSleepValue;
                        if (bIsSuccessful)
                        {
                            bIsSuccessful = false;
                        }
                    }
                }
            }
            ZenveLia.LogHelper.WriteWithMethod("Return");
            return bIsSuccessful;
        }

    }
}
