/*
 * Reads and saves the CPU frequency mode for the CPU tab through the ICPUMode interface taken from
 * App.MainFunctionCOM. ToGetData fills two CPUModel objects: _CurrentInfo holds the active setting
 * and _DefaultInfo holds the default setting. Both models share the same support state, reboot
 * flag and option list. The CurrentInfo and DefaultInfo properties call ToGetData the first time
 * either one is read. ToSaveData compares a CPUModel from the caller with _CurrentInfo and writes
 * the mode only when it has changed. A failed write rolls the caller's value back and returns
 * false.
 */
using System.Collections.Generic;

using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// 设置CPU页面
    /// </summary>
    public class CPUDataAccess : BaseAccess
    {
        /// <summary>
        /// Set on the first ToGetData call by casting App.MainFunctionCOM to ICPUMode. If the cast
        /// yields null, each later call on it throws inside a try block, and the tab or item is
        /// then marked Support_Disable.
        /// </summary>
        ICPUMode _CPUModeCOM;   //CPU Mode Tab的引用
        /// <summary>
        /// TabSupportType, TabName, the support flag, the reboot flag and the option list are
        /// always assigned to both models together. Only ItemCPUFrenquencyModeValue differs: here
        /// it is the current setting.
        /// </summary>
        CPUModel _CurrentInfo = null;   //CPU Mode Tab 的当前显示值
        /// <summary>
        /// Here ItemCPUFrenquencyModeValue comes from DefaultSetting rather than CurrentSetting.
        /// </summary>
        CPUModel _DefaultInfo = null;   //CPU Mode Tab的lastboot值
        static CPUDataAccess _instance;

        #region 属性
        /// <summary>
        /// 当前显示
        /// </summary>
        public CPUModel CurrentInfo
        {
            // A null field means ToGetData has never run, so the getter loads both models before
            // returning.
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
        public CPUModel DefaultInfo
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
        public static CPUDataAccess Instance
        {
            // Lazily created on first access. The constructor is private, so this is the only way
            // to get an instance.
            get
            {
                if (_instance == null)
                {
                    _instance = new CPUDataAccess();
                }

                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// C#Singleton模式创建
        /// </summary>
        private CPUDataAccess()
        {
        }

        /// <summary>
        /// 初始化设置
        /// </summary>
        public override void ToGetData()
        {
            // Existing models are reused rather than replaced, so calling ToGetData again
            // refreshes them in place. References already held through CurrentInfo or DefaultInfo
            // stay valid.
            LogHelper.WriteWithMethod("Enter");

            if (_CurrentInfo == null)
            {
                _CurrentInfo = new CPUModel();
            }

            if (_DefaultInfo == null)
            {
                _DefaultInfo = new CPUModel();
            }

            if (this._CPUModeCOM == null)
            {
                _CPUModeCOM = App.MainFunctionCOM as ICPUMode;
            }

            // In user mode no hardware query is made: the tab becomes Support_Disable, and TabName
            // and the item fields keep whatever they held before.
            if (App.IsUserMode)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
                return;
            }

            // The ref argument starts as Support_Hide, so if the call returns without writing it,
            // the tab is treated as hidden.
            ENUM_COMMON_ITEM_SUPPORT currentSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _CPUModeCOM.GetTabCPUModeSupportType(ref currentSupport);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = currentSupport;
            }
            catch
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            //如果是下线宏控制的,返回Support_Hide
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;
            }
            else
            {
                _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.CPU;
            }

            STRUCT_COMMON_ITEM_INFOR currentSupportInfo = new STRUCT_COMMON_ITEM_INFOR();

            #region 获取初始化值 
            try
            {
                this._CPUModeCOM.GetCPUModeType(ref currentSupportInfo);
                _CurrentInfo.ItemCPUFrenquencyModeSupport = _DefaultInfo.ItemCPUFrenquencyModeSupport = currentSupportInfo.IsSupport;

                // Values, the reboot flag and the list are filled only for a non-hidden item. A
                // hidden item keeps the previous values.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemCPUFrenquencyModeSupport)
                {

                    _CurrentInfo.ItemCPUFrenquencyModeValue = (int)currentSupportInfo.CurrentSetting.CPUModeType;
                    _DefaultInfo.ItemCPUFrenquencyModeValue = (int)currentSupportInfo.DefaultSetting.CPUModeType;
                    _DefaultInfo.ItemCPUFrenquencyModeReboot = _CurrentInfo.ItemCPUFrenquencyModeReboot = (EnumTrueFalse)currentSupportInfo.bNeedReboot;

                    // Both lists are cleared before refilling, so repeated ToGetData calls do not
                    // pile up duplicate options.
                    _CurrentInfo.ItemCPUFrenquencyModeList.Clear();
                    _DefaultInfo.ItemCPUFrenquencyModeList.Clear();

                    // The same SettingModel instances are added to both lists, so changing an
                    // entry through one model shows in the other.
                    List<SettingModel> items = InitCPUFrenquencyList(currentSupportInfo.iSupportTypes);
                    items.ForEach(p =>
                    {
                        _CurrentInfo.ItemCPUFrenquencyModeList.Add(p);
                        _DefaultInfo.ItemCPUFrenquencyModeList.Add(p);
                    });
                }
            }
            catch
            {
                // Any exception in the block ends up here, including a missing string resource in
                // InitCPUFrenquencyList. Fields assigned before the throw keep their new values.
                _DefaultInfo.ItemCPUFrenquencyModeSupport = _CurrentInfo.ItemCPUFrenquencyModeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
            }

            // The tab has only this one item. If the item is hidden, the tab is still listed but
            // set to Support_Disable. For example, tab Show with item Hide ends as tab
            // Support_Disable.
            if (_CurrentInfo.ItemCPUFrenquencyModeSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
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

            // Rejects a model of another type, and any save while the tab is not Support_Show
            // (hidden, disabled or user mode), returning false without touching the hardware.
            if (!(infoModel is CPUModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            bool retValue = true;

            CPUModel userModel = infoModel as CPUModel;

            #region 保存设置
            // The write happens only when the item is shown and the value differs. If the values
            // are equal, nothing is sent and the method returns true.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemCPUFrenquencyModeSupport && userModel.ItemCPUFrenquencyModeValue != _CurrentInfo.ItemCPUFrenquencyModeValue)
            {
                try
                {
                    this._CPUModeCOM.SetCPUModeType((ENUM_CPUMODE_TYPE)userModel.ItemCPUFrenquencyModeValue);
                    _CurrentInfo.ItemCPUFrenquencyModeValue = userModel.ItemCPUFrenquencyModeValue;

                    // The restart flag is only ever raised here, never cleared. It is raised only
                    // when the item reported that it needs a reboot.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemCPUFrenquencyModeReboot && false == App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    // The caller's model is reset to the last stored value so it matches the
                    // hardware setting, and the method reports failure.
                    userModel.ItemCPUFrenquencyModeValue = _CurrentInfo.ItemCPUFrenquencyModeValue;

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
        /// 初始化CPU频率设置列表
        /// </summary>
        private List<SettingModel> InitCPUFrenquencyList(int iSupportTypes)
        {
            // Each enum flag found in iSupportTypes adds one option, always in the order High,
            // Low, Dynamic. For example, a mask with only the High and Dynamic flags yields [High,
            // Dynamic], and a zero mask yields an empty list.
            List<SettingModel> items = new List<SettingModel>();

            System.Windows.Application app = System.Windows.Application.Current;

            if ((iSupportTypes & (int)ENUM_CPUMODE_TYPE.CPUMode_Always_High) != 0)
            {
                items.Add(new SettingModel
                {
                    Text = (string)app.FindResource(ENUM_CPUMODE_TYPE.CPUMode_Always_High.ToString()),
                    Value = (int)ENUM_CPUMODE_TYPE.CPUMode_Always_High
                });
            }

            if ((iSupportTypes & (int)ENUM_CPUMODE_TYPE.CPUMode_Always_Low) != 0)
            {
                items.Add(new SettingModel
                {
                    Text = (string)app.FindResource(ENUM_CPUMODE_TYPE.CPUMode_Always_Low.ToString()),
                    Value = (int)ENUM_CPUMODE_TYPE.CPUMode_Always_Low
                });
            }

            if ((iSupportTypes & (int)ENUM_CPUMODE_TYPE.CPUMode_Dynamic_switch) != 0)
            {
                items.Add(new SettingModel
                {
                    Text = (string)app.FindResource(ENUM_CPUMODE_TYPE.CPUMode_Dynamic_switch.ToString()),
                    Value = (int)ENUM_CPUMODE_TYPE.CPUMode_Dynamic_switch
                });
            }


            return items;
        }

    }
}
