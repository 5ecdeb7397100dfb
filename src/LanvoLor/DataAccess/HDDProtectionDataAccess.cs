/*
 * Reads and writes the hard-disk protection settings through a COM interface taken from
 * App.MainFunctionCOM, and keeps one lazily built instance per process. ToGetData fills two models
 * in step, one with the current settings and one with the defaults. From the per-item support
 * flags it also works out whether the section titles and the whole tab are shown. ToSaveData
 * compares a caller's model with the cached current model and sends only changed, shown items to
 * the COM object. It updates the cache when a write succeeds and rolls the caller's value back
 * when one fails. Launch3DViewer and IsHDDServiceAbnormal use the COM reference and cache that
 * ToGetData sets, so that read has to run first.
 */
using LanvoLor.Model;
using LanvoLor.Base;
using ZenveLia;
using System.Windows;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// Derives from BaseAccess and overrides its read and save hooks; all state lives in the single
    /// instance reached through Instance.
    /// </summary>
    public class HDDProtectionDataAccess : BaseAccess
    {
        #region 变量
        /// <summary>
        /// Interface view of App.MainFunctionCOM, assigned on the first ToGetData run and reused
        /// afterwards; every getter and setter below goes through it.
        /// </summary>
        private EltaLin.IHDDProtection _HDDProtectionCOM;
        /// <summary>
        /// Cached current settings; ToSaveData compares against it and updates a value only after
        /// the matching setter call returns.
        /// </summary>
        private HDDProtectionModel _CurrentInfo;
        /// <summary>
        /// Default settings read alongside the current ones; the support, reboot, title and tab
        /// fields are written with the same values as in _CurrentInfo, and only the Value fields
        /// come from the default side of each query.
        /// </summary>
        private HDDProtectionModel _DefaultInfo;
        #endregion 变量

        #region 属性
        public HDDProtectionModel CurrentInfo
        {
            get
            {
                // A null cache triggers a full read, which builds both models, so reading either
                // property first also fills the other.
                if (_CurrentInfo == null)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }

        public HDDProtectionModel DefaultInfo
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

        #endregion

        #region 单例

        private static HDDProtectionDataAccess _instance;

        public static HDDProtectionDataAccess Instance
        {
            get
            {
                // Created on first access; the private constructor below keeps other code from
                // making a second instance.
                if (_instance == null)
                {
                    _instance = new HDDProtectionDataAccess();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Empty: nothing is read from COM until a model property or ToGetData is used.
        /// </summary>
        private HDDProtectionDataAccess()
        {

        }

        #endregion 单例

        #region 方法
        /// <summary>
        /// 重载 获取数据
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            // Existing model objects are reused, so a second call overwrites fields in place and
            // any reference handed out earlier sees the new values.
            if (_CurrentInfo == null)
            {
                _CurrentInfo = new HDDProtectionModel();
            }
            if (_DefaultInfo == null)
            {
                _DefaultInfo = new HDDProtectionModel();
            }

            // Starts as Support_Hide and is reused later as the by-ref slot for the default-button
            // and 3D viewer queries.
            EltaLin.ENUM_COMMON_ITEM_SUPPORT tabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            // One struct is shared by all the per-item queries below; each call passes it by ref,
            // and its IsSupport, CurrentSetting, DefaultSetting and bNeedReboot fields are read
            // right after.
            EltaLin.STRUCT_COMMON_ITEM_INFOR stItemInfor;

            if (_HDDProtectionCOM == null)
            {
                // The as cast gives null if the main COM object lacks this interface; each call
                // below then throws, and its catch leaves the matching item hidden.
                _HDDProtectionCOM = App.MainFunctionCOM as EltaLin.IHDDProtection;
            }

            #region InfoTab
            // Any failure of the tab query counts as Support_Hide, which ends the read early.
            try
            {
                _HDDProtectionCOM.GetTabHDDProtectionSupportType(ref tabSupportType);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = tabSupportType;
            }
            catch
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // With the tab hidden nothing else is read: names, item flags and values keep whatever
            // the models already held, and ToSaveData refuses to save.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;
            }

            // Name and launch path are set only for a visible tab and are the same in both models.
            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.HDDProtection;
            _CurrentInfo.TabLaunchName = _DefaultInfo.TabLaunchName = "/HddProtection";

            stItemInfor = new EltaLin.STRUCT_COMMON_ITEM_INFOR();
            // Each item follows one pattern: copy IsSupport into both models; only when it is not
            // Support_Hide, take the current value into _CurrentInfo, the default value into
            // _DefaultInfo and the shared reboot flag into both. An exception hides just that item
            // and leaves the others as they are.
            try
            {
                _HDDProtectionCOM.GetHDDProtectionEnableType(ref stItemInfor);
                _CurrentInfo.ItemHDDProtectionSupport = _DefaultInfo.ItemHDDProtectionSupport = stItemInfor.IsSupport;
                // A hidden item keeps its previous Value and Reboot fields, because they are not
                // written here.
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemHDDProtectionSupport)
                {
                    _CurrentInfo.ItemHDDProtectionValue = (int)stItemInfor.CurrentSetting.HDDProtectionEnableType;
                    _DefaultInfo.ItemHDDProtectionValue = (int)stItemInfor.DefaultSetting.HDDProtectionEnableType;
                    // bNeedReboot is cast straight to EnumTrueFalse; ToSaveData raises
                    // App.IsNeedRestart when this is Enum_True and the item is changed.
                    _CurrentInfo.ItemHDDProtectionReboot = _DefaultInfo.ItemHDDProtectionReboot = (EnumTrueFalse)stItemInfor.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemHDDProtectionSupport = _DefaultInfo.ItemHDDProtectionSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            try
            {
                _HDDProtectionCOM.GetHDDProtectionMessageType(ref stItemInfor);
                _CurrentInfo.ItemHDDProtectionMessageSupport = _DefaultInfo.ItemHDDProtectionMessageSupport = stItemInfor.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemHDDProtectionMessageSupport)
                {
                    _CurrentInfo.ItemHDDProtectionMessageValue = (int)stItemInfor.CurrentSetting.HDDProtectionMessageType;
                    _DefaultInfo.ItemHDDProtectionMessageValue = (int)stItemInfor.DefaultSetting.HDDProtectionMessageType;
                    _CurrentInfo.ItemHDDProtectionMessageReboot = _DefaultInfo.ItemHDDProtectionMessageReboot = (EnumTrueFalse)stItemInfor.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemHDDProtectionMessageSupport = _DefaultInfo.ItemHDDProtectionMessageSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            try
            {
                _HDDProtectionCOM.GetHDDProtectionDisplayIconType(ref stItemInfor);
                _CurrentInfo.ItemDisplayIconSupport = _DefaultInfo.ItemDisplayIconSupport = stItemInfor.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemDisplayIconSupport)
                {
                    _CurrentInfo.ItemDisplayIconValue = (int)stItemInfor.CurrentSetting.HDDProtectionDisplayIconType;
                    _DefaultInfo.ItemDisplayIconValue = (int)stItemInfor.DefaultSetting.HDDProtectionDisplayIconType;
                    _CurrentInfo.ItemDisplayIconReboot = _DefaultInfo.ItemDisplayIconReboot = (EnumTrueFalse)stItemInfor.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemDisplayIconSupport = _DefaultInfo.ItemDisplayIconSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            try
            {
                _HDDProtectionCOM.GetHDDProtectionLevelBatteryType(ref stItemInfor);
                _CurrentInfo.ItemDetectionBatterySupport = _DefaultInfo.ItemDetectionBatterySupport = stItemInfor.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemDetectionBatterySupport)
                {
                    _CurrentInfo.ItemDetectionBatteryValue = (int)stItemInfor.CurrentSetting.HDDProtectionLevelBatteryType;
                    _DefaultInfo.ItemDetectionBatteryValue = (int)stItemInfor.DefaultSetting.HDDProtectionLevelBatteryType;
                    _CurrentInfo.ItemDetectionBatteryReboot = _DefaultInfo.ItemDetectionBatteryReboot = (EnumTrueFalse)stItemInfor.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemDetectionBatterySupport = _DefaultInfo.ItemDetectionBatterySupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            try
            {
                _HDDProtectionCOM.GetHDDProtectionLevelACType(ref stItemInfor);
                _CurrentInfo.ItemDetectionACSupport = _DefaultInfo.ItemDetectionACSupport = stItemInfor.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemDetectionACSupport)
                {
                    _CurrentInfo.ItemDetectionACValue = (int)stItemInfor.CurrentSetting.HDDProtectionLevelACPowerType;
                    _DefaultInfo.ItemDetectionACValue = (int)stItemInfor.DefaultSetting.HDDProtectionLevelACPowerType;
                    _CurrentInfo.ItemDetectionACReboot = _DefaultInfo.ItemDetectionACReboot = (EnumTrueFalse)stItemInfor.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemDetectionACSupport = _DefaultInfo.ItemDetectionACSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            
            try
            {
                _HDDProtectionCOM.GetHDDProtectionLevelTabletType(ref stItemInfor);
                _CurrentInfo.ItemDetectionTabletSupport = _DefaultInfo.ItemDetectionTabletSupport = stItemInfor.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemDetectionTabletSupport)
                {
                    _CurrentInfo.ItemDetectionTabletValue = (int)stItemInfor.CurrentSetting.HDDProtectionLevelTabletPCType;
                    _DefaultInfo.ItemDetectionTabletValue = (int)stItemInfor.DefaultSetting.HDDProtectionLevelTabletPCType;
                    _CurrentInfo.ItemDetectionTabletReboot = _DefaultInfo.ItemDetectionTabletReboot = (EnumTrueFalse)stItemInfor.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemDetectionTabletSupport = _DefaultInfo.ItemDetectionTabletSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // The detection-level title is shown when at least one of the battery, AC and tablet
            // levels is not hidden. For example, battery Show with AC and tablet Hide gives Show,
            // while all three Hide gives Hide.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionBatterySupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionACSupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionTabletSupport)
            {
                _CurrentInfo.ItemDetectionLevelTitleSupport = _DefaultInfo.ItemDetectionLevelTitleSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                _CurrentInfo.ItemDetectionLevelTitleSupport = _DefaultInfo.ItemDetectionLevelTitleSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            }

            try
            {
                _HDDProtectionCOM.GetHDDProtectionRaisedACDisconnectedType(ref stItemInfor);
                _CurrentInfo.ItemRaisedACDisconnectedSupport = _DefaultInfo.ItemRaisedACDisconnectedSupport = stItemInfor.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemRaisedACDisconnectedSupport)
                {
                    // These two items are on/off switches stored as bool: true only when the
                    // setting equals Item_Enable, and false for any other value.
                    _CurrentInfo.ItemRaisedACDisconnectedValue = (stItemInfor.CurrentSetting.HDDProtectionRaisedACDisconnectedType == EltaLin.ENUM_COMMON_ITEM_ENABLE.Item_Enable) ? true : false;
                    _DefaultInfo.ItemRaisedACDisconnectedValue = (stItemInfor.DefaultSetting.HDDProtectionRaisedACDisconnectedType == EltaLin.ENUM_COMMON_ITEM_ENABLE.Item_Enable) ? true : false;
                    _CurrentInfo.ItemRaisedACDisconnectedReboot = _DefaultInfo.ItemRaisedACDisconnectedReboot = (EnumTrueFalse)stItemInfor.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemRaisedACDisconnectedSupport = _DefaultInfo.ItemRaisedACDisconnectedSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            try
            {
                _HDDProtectionCOM.GetHDDProtectionRaisedLidClosedType(ref stItemInfor);
                _CurrentInfo.ItemRaisedLidClosedSupport = _DefaultInfo.ItemRaisedLidClosedSupport = stItemInfor.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemRaisedLidClosedSupport)
                {
                    _CurrentInfo.ItemRaisedLidClosedValue = (stItemInfor.CurrentSetting.HDDProtectionRaisedLidClosedType == EltaLin.ENUM_COMMON_ITEM_ENABLE.Item_Enable) ? true : false;
                    _DefaultInfo.ItemRaisedLidClosedValue = (stItemInfor.DefaultSetting.HDDProtectionRaisedLidClosedType == EltaLin.ENUM_COMMON_ITEM_ENABLE.Item_Enable) ? true : false;
                    _CurrentInfo.ItemRaisedLidClosedReboot = _DefaultInfo.ItemRaisedLidClosedReboot = (EnumTrueFalse)stItemInfor.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemRaisedLidClosedSupport = _DefaultInfo.ItemRaisedLidClosedSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // Same rule as the detection title, applied to the AC-disconnected and lid-closed
            // items.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemRaisedACDisconnectedSupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemRaisedLidClosedSupport)
            {
                _CurrentInfo.ItemRaisedLevelTitleSupport = _DefaultInfo.ItemRaisedLevelTitleSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                _CurrentInfo.ItemRaisedLevelTitleSupport = _DefaultInfo.ItemRaisedLevelTitleSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            }


            try
            {
                // The default-button and 3D viewer flags are plain support types with no value, so
                // tabSupportType is reused as their by-ref slot.
                _HDDProtectionCOM.GetHDDProtectionDefaultSupportType(ref tabSupportType);
                _CurrentInfo.DefaultButtonIsDisplay = _DefaultInfo.DefaultButtonIsDisplay = tabSupportType;
            }
            catch
            {
                _CurrentInfo.DefaultButtonIsDisplay = _DefaultInfo.DefaultButtonIsDisplay = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            try
            {
                _HDDProtectionCOM.GetHDDProtection3DViewerSupportType(ref tabSupportType);
                _CurrentInfo.ItemButton3DViewerSupport = _DefaultInfo.ItemButton3DViewerSupport = tabSupportType;
            }
            catch
            {
                _CurrentInfo.ItemButton3DViewerSupport = _DefaultInfo.ItemButton3DViewerSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // A tab the COM object reports as visible is still hidden when all eight setting items
            // are hidden; the default-button and 3D viewer flags do not count toward this.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemHDDProtectionSupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemHDDProtectionMessageSupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDisplayIconSupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionBatterySupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionACSupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionTabletSupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemRaisedACDisconnectedSupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemRaisedLidClosedSupport)
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            #endregion InfoTab

            LogHelper.WriteWithMethod("Return");

        }
        /// <summary>
        /// 重载 保存数据
        /// </summary>
        /// <returns>保存是否成功,成功返回true,失败返回false</returns>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            // Rejects a null or wrong-typed model and any save while the tab is not Support_Show.
            // The is check is false for null, so the as cast below cannot give null.
            if (!(infoModel is HDDProtectionModel) || EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }
            // Starts true and can only turn false; a failed item does not stop the remaining items
            // from being tried.
            bool isSuccess = true;
            HDDProtectionModel userModel = infoModel as HDDProtectionModel;

            #region InfoTab
            // An item is written only if its support is exactly Support_Show and the caller's
            // value differs from the cached one, so hidden items and unchanged values make no COM
            // call.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemHDDProtectionSupport
                && userModel.ItemHDDProtectionValue != _CurrentInfo.ItemHDDProtectionValue)
            {
                try
                {
                    // The int value is cast straight to the COM enum with no range check, so the
                    // caller's model must hold a value the COM side accepts.
                    _HDDProtectionCOM.SetHDDProtectionEnableType((EltaLin.ENUM_COMMON_ITEM_ENABLE)userModel.ItemHDDProtectionValue);
                    // The cache is updated only after the setter returns, so it keeps matching
                    // what was last written.
                    _CurrentInfo.ItemHDDProtectionValue = userModel.ItemHDDProtectionValue;

                    // This method only ever sets App.IsNeedRestart and never clears it, so one
                    // reboot-flagged change leaves it true however the other items turn out.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemHDDProtectionReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    // On failure the caller's value is rolled back to the cached one, so a view
                    // bound to userModel shows the setting still in effect. For example, a change
                    // from 1 to 2 that throws leaves userModel at 1 and makes the result false.
                    userModel.ItemHDDProtectionValue = _CurrentInfo.ItemHDDProtectionValue;
                    if (isSuccess)
                    {
                        isSuccess = false;
                    }
                }
            }
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemHDDProtectionMessageSupport
                && userModel.ItemHDDProtectionMessageValue != _CurrentInfo.ItemHDDProtectionMessageValue)
            {
                try
                {
                    _HDDProtectionCOM.SetHDDProtectionMessageType((EltaLin.ENUM_COMMON_ITEM_ENABLE)userModel.ItemHDDProtectionMessageValue);
                    _CurrentInfo.ItemHDDProtectionMessageValue = userModel.ItemHDDProtectionMessageValue;

                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemHDDProtectionMessageReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    userModel.ItemHDDProtectionMessageValue = _CurrentInfo.ItemHDDProtectionMessageValue;
                    if (isSuccess)
                    {
                        isSuccess = false;
                    }
                }
            }
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemDisplayIconSupport
                && userModel.ItemDisplayIconValue != _CurrentInfo.ItemDisplayIconValue)
            {
                try
                {
                    _HDDProtectionCOM.SetHDDProtectionDisplayIconType((EltaLin.ENUM_COMMON_ITEM_ENABLE)userModel.ItemDisplayIconValue);
                    _CurrentInfo.ItemDisplayIconValue = userModel.ItemDisplayIconValue;

                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemDisplayIconReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    userModel.ItemDisplayIconValue = _CurrentInfo.ItemDisplayIconValue;
                    if (isSuccess)
                    {
                        isSuccess = false;
                    }
                }
            }


            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemDetectionBatterySupport
                && userModel.ItemDetectionBatteryValue != _CurrentInfo.ItemDetectionBatteryValue)
            {
                try
                {
                    // Detection levels are cast to a different COM enum than the enable items
                    // above.
                    _HDDProtectionCOM.SetHDDProtectionLevelBatteryType((EltaLin.ENUM_HDD_PROTECTION_DETECTION_LEVEL)userModel.ItemDetectionBatteryValue);
                    _CurrentInfo.ItemDetectionBatteryValue = userModel.ItemDetectionBatteryValue;

                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemDetectionBatteryReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    userModel.ItemDetectionBatteryValue = _CurrentInfo.ItemDetectionBatteryValue;
                    if (isSuccess)
                    {
                        isSuccess = false;
                    }
                }
            }

            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemDetectionACSupport
                && userModel.ItemDetectionACValue != _CurrentInfo.ItemDetectionACValue)
            {
                try
                {
                    _HDDProtectionCOM.SetHDDProtectionLevelACType((EltaLin.ENUM_HDD_PROTECTION_DETECTION_LEVEL)userModel.ItemDetectionACValue);
                    _CurrentInfo.ItemDetectionACValue = userModel.ItemDetectionACValue;

                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemDetectionACReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    userModel.ItemDetectionACValue = _CurrentInfo.ItemDetectionACValue;
                    if (isSuccess)
                    {
                        isSuccess = false;
                    }
                }
            }

            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemDetectionTabletSupport
                && userModel.ItemDetectionTabletValue != _CurrentInfo.ItemDetectionTabletValue)
            {
                try
                {
                    _HDDProtectionCOM.SetHDDProtectionLevelTabletType((EltaLin.ENUM_HDD_PROTECTION_DETECTION_LEVEL)userModel.ItemDetectionTabletValue);
                    _CurrentInfo.ItemDetectionTabletValue = userModel.ItemDetectionTabletValue;

                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemDetectionTabletReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    userModel.ItemDetectionTabletValue = _CurrentInfo.ItemDetectionTabletValue;
                    if (isSuccess)
                    {
                        isSuccess = false;
                    }
                }
            }

            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemRaisedACDisconnectedSupport
                && userModel.ItemRaisedACDisconnectedValue != _CurrentInfo.ItemRaisedACDisconnectedValue)
            {
                try
                {
                    // The bool is sent as 1 for true and 0 for false, cast to the enable enum;
                    // reading maps it back through the Item_Enable comparison.
                    _HDDProtectionCOM.SetHDDProtectionRaisedACDisconnectedType((EltaLin.ENUM_COMMON_ITEM_ENABLE)((userModel.ItemRaisedACDisconnectedValue) ? 1 : 0));
                    _CurrentInfo.ItemRaisedACDisconnectedValue = userModel.ItemRaisedACDisconnectedValue;

                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemRaisedACDisconnectedReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    userModel.ItemRaisedACDisconnectedValue = _CurrentInfo.ItemRaisedACDisconnectedValue;
                    if (isSuccess)
                    {
                        isSuccess = false;
                    }
                }
            }

            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemRaisedLidClosedSupport
                && userModel.ItemRaisedLidClosedValue != _CurrentInfo.ItemRaisedLidClosedValue)
            {
                try
                {
                    _HDDProtectionCOM.SetHDDProtectionRaisedLidClosedType((EltaLin.ENUM_COMMON_ITEM_ENABLE)((userModel.ItemRaisedLidClosedValue) ? 1 : 0));
                    _CurrentInfo.ItemRaisedLidClosedValue = userModel.ItemRaisedLidClosedValue;

                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemRaisedLidClosedReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    userModel.ItemRaisedLidClosedValue = _CurrentInfo.ItemRaisedLidClosedValue;
                    if (isSuccess)
                    {
                        isSuccess = false;
                    }
                }
            }
            #endregion InfoTab

            LogHelper.WriteWithMethod("Return");
            // True when every attempted write succeeded, and also when nothing had changed.
            return isSuccess;
        }
        #endregion 方法

        /// <summary>
        /// 启动3D Viewer
        /// </summary>
        public void Launch3DViewer()
        {
            // The launch is tried only when the 3D viewer button was read as Support_Show; a
            // thrown exception is swallowed, so the caller gets no sign of failure.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemButton3DViewerSupport)
            {
                try
                {
                    _HDDProtectionCOM.LaunchHDDProtection3DViewer();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 检查HDD Protection Service是否处于异常状态
        /// </summary>
        public bool IsHDDServiceAbnormal()
        {
            // Stays 0 if the COM call throws, which makes the method report the service as normal.
            int nServiceIsAbnormal = 0;

            try
            {
                _HDDProtectionCOM.CheckAndResetHDDService(ref nServiceIsAbnormal);
            }
            catch
            {
            }
            // Only exactly 1 counts as abnormal; 0 or any other value returns false.
            if (nServiceIsAbnormal != 1)
            {
                return false;
            }
            return true;
        }
    }
}
