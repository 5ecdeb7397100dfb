/*
 * Reads and saves the power-on display mode for the Display tab through the IDisplay interface
 * taken from App.MainFunctionCOM. ToGetData fills two DisplayModel objects: _CurrentInfo holds the
 * active setting and _DefaultInfo holds the default. Both share the support state, reboot flag and
 * option list. The CurrentInfo and DefaultInfo properties trigger ToGetData the first time either
 * is read. ToSaveData writes the selected mode only when the tab and item are shown and the value
 * has changed. It rolls the caller's model back and returns false if the write throws.
 */
using System.Collections.Generic;

using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// 设置Display页面
    /// </summary>
    public class DisplayDataAccess : BaseAccess
    {
        /// <summary>
        /// Assigned on the first ToGetData by casting App.MainFunctionCOM to IDisplay. A null
        /// result makes the later calls throw inside the try blocks, which mark the tab or item
        /// Support_Disable.
        /// </summary>
        IDisplay _DisplayCOM;  //Display Tab 的引用
        /// <summary>
        /// Both models always receive the same TabSupportType, TabName, support flag, reboot flag
        /// and list. Only ItemPowerOnDisplayValue differs: here it is
        /// CurrentSetting.DisplayPowerOnType.
        /// </summary>
        DisplayModel _CurrentInfo = null;   //Display Tab 的当前显示值
        /// <summary>
        /// Its ItemPowerOnDisplayValue is taken from DefaultSetting.
        /// </summary>
        DisplayModel _DefaultInfo = null;   //Display Tab 的lastboot值
        static DisplayDataAccess _instance;

        #region 属性
        /// <summary>
        /// 当前显示
        /// </summary>
        public DisplayModel CurrentInfo
        {
            // Reading either property before any load runs ToGetData, which fills both models at
            // once.
            get
            {
                if (_CurrentInfo == null)
                {
                    ToGetData();
                }

                return _CurrentInfo;
            }
        }

        /// <summary>
        /// 上电初始化
        /// </summary>
        public DisplayModel DefaultInfo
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
        /// 单例
        /// </summary>
        public static DisplayDataAccess Instance
        {
            // Built on first access. The private constructor forces all callers through this
            // property.
            get
            {
                if (_instance == null)
                {
                    _instance = new DisplayDataAccess();
                }

                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// C#Singleton模式创建
        /// </summary>
        private DisplayDataAccess()
        {
        }

        /// <summary>
        /// 初始化设置
        /// </summary>
        public override void ToGetData()
        {
            // The models are created only when missing and are otherwise updated in place, so
            // objects already handed out through the properties see the refreshed data.
            LogHelper.WriteWithMethod("Enter");

            if (_CurrentInfo == null)
            {
                _CurrentInfo = new DisplayModel();
            }

            if (_DefaultInfo == null)
            {
                _DefaultInfo = new DisplayModel();
            }

            if (this._DisplayCOM == null)
            {
                this._DisplayCOM = App.MainFunctionCOM as IDisplay;
            }

            // User mode skips the hardware queries entirely: the tab is set to Support_Disable and
            // the item fields are left as they were.
            if (App.IsUserMode)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
                return;
            }

            // Support_Hide is the fallback kept in the ref argument when the call does not write
            // it.
            ENUM_COMMON_ITEM_SUPPORT currentSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _DisplayCOM.GetTabDisplaySupportType(ref currentSupport);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = currentSupport;
            }
            catch
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            //如果是下线宏控制的,返回Support_Hide
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                // Returning here leaves TabName unset and the power-on item unread.
                return;
            }
            else
            {
                _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.Display;
            }

            STRUCT_COMMON_ITEM_INFOR currentSupportInfo = new STRUCT_COMMON_ITEM_INFOR();

            #region 获取初始化值 
            try
            {
                this._DisplayCOM.GetDisplayPowerOnType(ref currentSupportInfo);
                _CurrentInfo.ItemPowerOnDisplaySupport = _DefaultInfo.ItemPowerOnDisplaySupport = currentSupportInfo.IsSupport;

                // For a hidden item the value, reboot flag and list are left untouched.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemPowerOnDisplaySupport)
                {

                    _CurrentInfo.ItemPowerOnDisplayValue = (int)currentSupportInfo.CurrentSetting.DisplayPowerOnType;
                    _DefaultInfo.ItemPowerOnDisplayValue = (int)currentSupportInfo.DefaultSetting.DisplayPowerOnType;
                    _DefaultInfo.ItemPowerOnDisplayReboot = _CurrentInfo.ItemPowerOnDisplayReboot = (EnumTrueFalse)currentSupportInfo.bNeedReboot;

                    // Clearing first keeps the option lists from growing on every reload.
                    _CurrentInfo.ItemPowerOnDisplayList.Clear();
                    _DefaultInfo.ItemPowerOnDisplayList.Clear();

                    // Each SettingModel is shared by both lists, not copied.
                    List<SettingModel> items = InitPowerList(currentSupportInfo.iSupportTypes);
                    items.ForEach(p =>
                    {
                        _CurrentInfo.ItemPowerOnDisplayList.Add(p);
                        _DefaultInfo.ItemPowerOnDisplayList.Add(p);
                    });
                }
            }
            catch
            {
                // Also reached when InitPowerList throws on a missing resource key. Anything
                // assigned before the exception stays.
                _DefaultInfo.ItemPowerOnDisplaySupport = _CurrentInfo.ItemPowerOnDisplaySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            // The power-on item is the tab's only item, so hiding it disables the tab: for
            // example, tab Show with item Hide becomes tab Support_Disable.
            if (_CurrentInfo.ItemPowerOnDisplaySupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            #endregion

            LogHelper.WriteWithMethod("Return");
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="infoModel">信息模型</param>
        /// <returns>是否成功</returns>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");

            // A non-DisplayModel argument, or a tab in any state other than Support_Show, returns
            // false with no write.
            if (!(infoModel is DisplayModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            bool retValue = true;

            DisplayModel userModel = infoModel as DisplayModel;

            #region 保存设置
            // Nothing is written when the item is not Support_Show or the value is unchanged. The
            // method still returns true in that case.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemPowerOnDisplaySupport && userModel.ItemPowerOnDisplayValue != _CurrentInfo.ItemPowerOnDisplayValue)
            {
                try
                {
                    this._DisplayCOM.SetDisplayPowerOnType((ENUM_DISPLAY_POWERON_TYPE)userModel.ItemPowerOnDisplayValue);
                    _CurrentInfo.ItemPowerOnDisplayValue = userModel.ItemPowerOnDisplayValue;

                    // App.IsNeedRestart is set to true when the item needs a reboot and is never
                    // reset by this method.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemPowerOnDisplayReboot && false == App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    // The caller's selection is put back to the stored value because the hardware
                    // was not changed.
                    userModel.ItemPowerOnDisplayValue = _CurrentInfo.ItemPowerOnDisplayValue;

                    if (retValue)
                    {
                        retValue = false;
                    }
                }
            }

            #endregion

            LogHelper.WriteWithMethod("Return");
            return retValue;
        }

        /// <summary>
        /// 初始化Power设置列表
        /// </summary>
        private List<SettingModel> InitPowerList(int iSupportTypes)
        {
            // Options are added in the fixed order Auto_Selected, LCD_Only, LCD_RGB, one per flag
            // found in the mask. For example, a mask holding LCD_Only and LCD_RGB gives two
            // entries, and zero gives none.
            List<SettingModel> items = new List<SettingModel>();

            System.Windows.Application app = System.Windows.Application.Current;

            if ((iSupportTypes & (int)ENUM_DISPLAY_POWERON_TYPE.Display_Auto_Selected) != 0)
            {
                items.Add(new SettingModel
                {
                    Text = (string)app.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_Auto_Selected.ToString()),
                    Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_Auto_Selected
                });
            }

            if ((iSupportTypes & (int)ENUM_DISPLAY_POWERON_TYPE.Display_LCD_Only) != 0)
            {
                items.Add(new SettingModel
                {
                    Text = (string)app.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_LCD_Only.ToString()),
                    Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_LCD_Only
                });
            }

            if ((iSupportTypes & (int)ENUM_DISPLAY_POWERON_TYPE.Display_LCD_RGB) != 0)
            {
                items.Add(new SettingModel
                {
                    Text = (string)app.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_LCD_RGB.ToString()),
                    Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_LCD_RGB
                });
            }


            return items;
        }
    }
}
