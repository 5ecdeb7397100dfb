/*
 * Loads the General tab's state from the COM object in App.MainFunctionCOM into two GeneralModel
 * objects, current and default, and both always receive the same values. A lazily created
 * singleton holds them, and the first read of CurrentInfo or DefaultInfo calls ToGetData.
 * ToGetData queries the tab's support type, then the BIOS and EC item support, the version strings
 * and the default-button support, and any item whose call throws is downgraded to Support_Hide.
 * GetApplicationVersion uses the COM reference that ToGetData stores, so ToGetData has to run
 * first.
 */
using System.Windows;

using ZenveLia;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;

namespace LanvoLor.DataAccess
{
    public class GeneralDataAccess:BaseAccess
    {
        #region "Field"
        /// <summary>
        /// Cached cast of App.MainFunctionCOM; it stays null until ToGetData runs.
        /// </summary>
        private IGeneral _GeneralCOM=null;
        private GeneralModel _CurrentInfo=null;
        private GeneralModel _DefaultInfo=null;
        private static GeneralDataAccess _instance=null;

        #endregion

        #region "Property"
        /// <summary>
        /// 获取当前产品中General中参数值
        /// </summary>
        public GeneralModel CurrentInfo
        {
            get 
            {
                // ToGetData creates both models before any COM call, so after the first call
                // neither field is null again and later reads return cached data; a refresh needs
                // an explicit ToGetData call.
                if(null==_CurrentInfo)
                    ToGetData();

                return _CurrentInfo; 
            }
        }

        /// <summary>
        /// 获取产品中General中默认值
        /// </summary>
        public GeneralModel DefaultInfo
        {
            get 
            {
                if (null == _DefaultInfo)
                    ToGetData();

                return _DefaultInfo; 
            }
        }

        /// <summary>
        /// 获取该类的一个实例
        /// </summary>
        public static GeneralDataAccess Instance
        {
            get 
            {
                if (null == _instance)
                    _instance = new GeneralDataAccess();

                return _instance; 
            }
        }
        #endregion

        #region "Constructor&Destructor"
        /// <summary>
        /// constructor
        /// </summary>
        private GeneralDataAccess() { }

        #endregion

        #region "Public Method"
        /// <summary>
        /// 从产品中获取当前的值与默认值
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");

            if (null == _CurrentInfo)
            {
                _CurrentInfo = new GeneralModel();
            }

            if (null == _DefaultInfo)
            {
                _DefaultInfo = new GeneralModel();
            }

            if (null == _GeneralCOM)//初始化一个接口对象
            {
                // If the object doesn't implement IGeneral, as yields null, the next call throws
                // NullReferenceException, and the catch hides the tab so the method returns early.
                _GeneralCOM = App.MainFunctionCOM as IGeneral;
            }

            // Seeded with Support_Hide because it is passed by ref and reused for every support
            // query below.
            ENUM_COMMON_ITEM_SUPPORT enumSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

            #region "Get Tab Support Info"
            try
            {
                _GeneralCOM.GetTabGeneralSupportType(ref enumSupport);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = enumSupport;
            }
            catch 
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // On this early return, TabName, the versions and the item flags keep whatever the
            // models already held, which on a first load are GeneralModel's initial values.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)//该TAB页不被支持，直接返回，不再访问下层
                return;

            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.General;//设置该TAB页的字符串
            #endregion

            #region"Get Item Info"

            #region "获取BIOS信息支持类型和EC信息支持类型"

            try
            {
                _GeneralCOM.GetGeneralBIOSInfoSupportType(ref enumSupport);
                this._DefaultInfo.ItemBIOSInfoSupport = this._CurrentInfo.ItemBIOSInfoSupport = enumSupport;
            }
            catch
            {
                _DefaultInfo.ItemBIOSInfoSupport = this._CurrentInfo.ItemBIOSInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            try
            {
                _GeneralCOM.GetGeneralECInfoSupportType(ref enumSupport);
                this._DefaultInfo.ItemECInfoSupport = this._CurrentInfo.ItemECInfoSupport = enumSupport;

            }
            catch
            {
                _DefaultInfo.ItemECInfoSupport = this._CurrentInfo.ItemECInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            #endregion

            #region "读取BIOS和EC版本信息到实例中"

            // Versions are fetched only if at least one of the two items may be shown; if the
            // fetch throws, both items are hidden, and that can hide the whole tab at the check
            // below.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this._CurrentInfo.ItemBIOSInfoSupport || ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemECInfoSupport)
            {
                STRUCT_BIOS_EC_VERSION_INFOR biosEcInfo = new STRUCT_BIOS_EC_VERSION_INFOR();
                try
                {
                    _GeneralCOM.GetBiosECVersion(ref biosEcInfo);
                    _CurrentInfo.BIOSVersion = biosEcInfo.strBIOSVersion;
                    _CurrentInfo.ECVersion = biosEcInfo.strECVersion;

                    _DefaultInfo.BIOSVersion = biosEcInfo.strBIOSVersion;
                    _DefaultInfo.ECVersion = biosEcInfo.strECVersion;
                }
                catch
                {
                    _DefaultInfo.ItemBIOSInfoSupport = _CurrentInfo.ItemBIOSInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    _DefaultInfo.ItemECInfoSupport = _CurrentInfo.ItemECInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
            }
            #endregion
            #region "获取默认按钮支持类型和默认值"

            // In user mode the default button is hidden without querying the COM object at all.
            if (App.IsUserMode)
            {
                _DefaultInfo.DefaultButtonIsDisplay = _CurrentInfo.DefaultButtonIsDisplay = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                try
                {
                    _GeneralCOM.GetGeneralDefaultButtonSupportType(ref enumSupport);
                    this._DefaultInfo.DefaultButtonIsDisplay = this._CurrentInfo.DefaultButtonIsDisplay = enumSupport;
                }
                catch
                {
                    _DefaultInfo.DefaultButtonIsDisplay = _CurrentInfo.DefaultButtonIsDisplay = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
            }

            #endregion

            #region "判断该TAB页是否支持"

            // This check can only lower the tab to Hide, never raise it: with BIOS Hide, EC Hide
            // and button Show, the tab keeps the value from GetTabGeneralSupportType.
            if ((ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemBIOSInfoSupport)
                && (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemECInfoSupport)
                && (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.DefaultButtonIsDisplay))
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            #endregion

            #endregion

            LogHelper.WriteWithMethod("Return");
        }

        public override bool ToSaveData(BaseModel infoModel)
        {
            return true;
        }

        /// <summary>
        /// 获取当前产品的版本号
        /// </summary>
        public string GetApplicationVersion()
        {
            string strApplicationVersion = string.Empty;

            try
            {
                // Before ToGetData has set _GeneralCOM, this call throws NullReferenceException,
                // which the empty catch swallows, so the method returns an empty string; a COM
                // failure gives the same result.
                _GeneralCOM.GetTSSVersionInfo(ref strApplicationVersion);
            }
            catch { }

            return strApplicationVersion;
        }
        #endregion

    }
}
