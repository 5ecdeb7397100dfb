/*
 * Reads keyboard firmware settings through a COM interface into two parallel models, one holding
 * current values and one holding defaults, and writes changed values back. Both public model
 * properties load lazily by calling ToGetData. ToGetData first checks user mode and overall tab
 * support, then queries the function-keys mode and the wake-on-keyboard item, each guarded so that
 * a failing COM call just hides that item. ToSaveData uses the cached current model to decide
 * which items are shown and changed, writes only those, and raises the application restart flag
 * when a written item needs a reboot.
 */
using System.Collections.Generic;
using EltaLin;
using LanvoLor.Model;
using LanvoLor.Base;
using ZenveLia;
namespace LanvoLor.DataAccess
{
    public class KeyboardDataAccess : BaseAccess
    {
        #region ==========资源空间...

        /// <summary>
        /// 与COM接口的句柄...
        /// </summary>
        private EltaLin.IKeyboard _KeyboardCOM;

        /// <summary>
        /// 记录当前的数据...
        /// </summary>
        private KeyboardModel _CurrentInfo;

        /// <summary>
        /// Reading this before any load triggers ToGetData. That method allocates both models at
        /// its very start, so later reads return the cached model without querying again, even if
        /// the query hid everything.
        /// </summary>
        public KeyboardModel CurrentInfo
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

        /// <summary>
        /// 记录Default的数据...
        /// </summary>
        private KeyboardModel _DefaultInfo;

        public KeyboardModel DefaultInfo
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

        #endregion ==========...资源空间


        #region ==========实例化...

        private static KeyboardDataAccess _instance;
        /// <summary>
        /// Created on first access and kept for the life of the process; the public constructor
        /// still allows separate instances.
        /// </summary>
        public static KeyboardDataAccess Instance
        {
            get
            {
                if (_instance == null) { _instance = new KeyboardDataAccess(); }
                return _instance;
            }
        }

        public KeyboardDataAccess()
        {
            
        }
        #endregion ==========...实例化

        #region ==========数据操作的函数实体...

        /// <summary>
        /// 获取数据...
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            //资源的内存空间先初始化...
            if (_CurrentInfo == null)
            {
                // Allocated before anything else so that after one call the lazy getters see
                // non-null fields and never call ToGetData again.
                _CurrentInfo = new KeyboardModel();
            }
            if (_DefaultInfo == null)
            {
                _DefaultInfo = new KeyboardModel();
            }
            //同时获取两个数据...
            if (_KeyboardCOM == null)
            {
                // The "as" cast yields null when the main COM object does not implement this
                // keyboard interface.
                _KeyboardCOM = App.MainFunctionCOM as EltaLin.IKeyboard;
            }
            // In user mode no COM query is made, and the whole tab is hidden in both models.
            if (App.IsUserMode)
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                return;
            }
            //获取TabSupportType数据
            ENUM_COMMON_ITEM_SUPPORT tabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _KeyboardCOM.GetTabKeyboardSupportType(ref tabSupportType);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = tabSupportType;
            }
            catch { _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide; }

            // A hidden tab ends the load here, so the item fields keep whatever the models already
            // held; TabName is set only for tabs that stay visible.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;
            }

            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.Keyboard;

            // One struct is passed by ref to both item queries below; each call fills IsSupport,
            // the current and default settings and the reboot flag.
            STRUCT_COMMON_ITEM_INFOR keyboardInfo = new STRUCT_COMMON_ITEM_INFOR();
            //获取Keyboard function keys mode
            try
            {
                _KeyboardCOM.GetKeyboardFunctionKeysType(ref keyboardInfo);
                _CurrentInfo.ItemFunctionKeysModeSupport = _DefaultInfo.ItemFunctionKeysModeSupport = keyboardInfo.IsSupport;
                // The values, reboot flag and choice list are read only for an item that is not
                // hidden.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemFunctionKeysModeSupport)
                {
                    _CurrentInfo.ItemFunctionKeysModeValue = (int)keyboardInfo.CurrentSetting.KeyboardFunctionKeysType;
                    _DefaultInfo.ItemFunctionKeysModeValue = (int)keyboardInfo.DefaultSetting.KeyboardFunctionKeysType;
                    // The reboot flag is cast from the struct's integer to EnumTrueFalse, and the
                    // same flag is stored in both models.
                    _CurrentInfo.ItemFunctionKeysModeReboot = _DefaultInfo.ItemFunctionKeysModeReboot = (EnumTrueFalse)keyboardInfo.bNeedReboot;
                
                    // Both lists are emptied first so that reloading does not duplicate entries;
                    // the same SettingModel objects are then added to both lists.
                    _CurrentInfo.ItemFunctionKeysModeList.Clear();
                    _DefaultInfo.ItemFunctionKeysModeList.Clear();
                    // The list is built inside this try, so a missing display-text resource also
                    // ends up hiding the function-keys item.
                    InitFunctionKeysModeList(keyboardInfo.iSupportTypes).ForEach(p =>
                    {
                        _CurrentInfo.ItemFunctionKeysModeList.Add(p);
                        _DefaultInfo.ItemFunctionKeysModeList.Add(p);
                    });
                }
                
            }
            catch { _DefaultInfo.ItemFunctionKeysModeSupport = _CurrentInfo.ItemFunctionKeysModeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide; };            
            
            ////***获取WakeupOnKeyboard设置信息
             try
            {
                // Same pattern as the function-keys query, but without a choice list; the stored
                // values are integers cast from the wake-up enum.
                _KeyboardCOM.GetKeyboardWakeUpType(ref keyboardInfo);
                _CurrentInfo.ItemWakeupOnKeyboardSupport = _DefaultInfo.ItemWakeupOnKeyboardSupport = keyboardInfo.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemWakeupOnKeyboardSupport)
                {
                    _CurrentInfo.ItemWakeupOnKeyboardValue = (int)keyboardInfo.CurrentSetting.KeyboardWakeUpType;
                    _DefaultInfo.ItemWakeupOnKeyboardValue = (int)keyboardInfo.DefaultSetting.KeyboardWakeUpType;
                    _DefaultInfo.ItemWakeupOnKeyboardReboot = _CurrentInfo.ItemWakeupOnKeyboardReboot = (EnumTrueFalse)keyboardInfo.bNeedReboot;                   
                }
                 
            }
            catch { _DefaultInfo.ItemWakeupOnKeyboardSupport = _CurrentInfo.ItemWakeupOnKeyboardSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide; };

            // If neither item survived, the tab itself is hidden; for example, a supported tab
            // whose two item queries both threw ends up as Support_Hide.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemFunctionKeysModeSupport && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemWakeupOnKeyboardSupport)
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }            
            
            LogHelper.WriteWithMethod("Return");
        }

        /// <summary>
        /// 保存数据...
        /// </summary>
        /// <param name="infoModel"></param>
        /// <returns></returns>
        public override bool ToSaveData(BaseModel infoModel)
        {
            // Stays true unless a write fails; one failing item does not stop the other from being
            // attempted.
            bool bSuccess = true;
            LogHelper.WriteWithMethod("Enter");
            if (!(infoModel is KeyboardModel)) { return false; }
            // Nothing is written unless the cached tab is exactly Support_Show; this reads
            // _CurrentInfo directly, so a load must have happened first.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType) { return false; }
            KeyboardModel userModel = infoModel as KeyboardModel;
            // Writes only when the item is shown and the user's value differs from the cached
            // current value; for example, user 2 against current 1 calls the setter with 2.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemFunctionKeysModeSupport && userModel.ItemFunctionKeysModeValue != _CurrentInfo.ItemFunctionKeysModeValue)
            {
                try
                {
                    _KeyboardCOM.SetKeyboardFunctionKeysType((ENUM_KEYBOARD_FUNCTION_KEYS_TYPE)userModel.ItemFunctionKeysModeValue);
                    // On success the cache takes the new value, so a later save with the same
                    // value is skipped.
                    _CurrentInfo.ItemFunctionKeysModeValue = userModel.ItemFunctionKeysModeValue;
                    // The restart flag is only ever raised here, never cleared.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemFunctionKeysModeReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    // On failure the user's model is rolled back to the cached value (1 in the
                    // example above), and the method will return false.
                    userModel.ItemFunctionKeysModeValue = _CurrentInfo.ItemFunctionKeysModeValue;
                    if (bSuccess) { bSuccess = false; }

                }
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemWakeupOnKeyboardSupport && userModel.ItemWakeupOnKeyboardValue != _CurrentInfo.ItemWakeupOnKeyboardValue)
            {
                try
                {
                    // The integer value is cast to ENUM_COMMON_ITEM_ENABLE for this setter.
                    _KeyboardCOM.SetKeyboardWakeUpType((ENUM_COMMON_ITEM_ENABLE)userModel.ItemWakeupOnKeyboardValue);
                    _CurrentInfo.ItemWakeupOnKeyboardValue = userModel.ItemWakeupOnKeyboardValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemWakeupOnKeyboardReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    // Same rollback as for function keys: the user's value reverts to the cached
                    // one.
                    userModel.ItemWakeupOnKeyboardValue = _CurrentInfo.ItemWakeupOnKeyboardValue;
                    if (bSuccess) { bSuccess = false; }
                }
            }
            LogHelper.WriteWithMethod("Return");
            return bSuccess;
        }

        #endregion ==========...数据操作的函数实体

        /// <summary>
        ///  初始化Keyboard function keys mode 选项内容
        /// </summary>
        /// <param name="iSupportTypes"></param>
        private List<SettingModel> InitFunctionKeysModeList(int iSupportTypes)
        {
            // Each bit of the support mask is tested in a fixed order, so special-function mode,
            // when supported, is always listed first. For example, a mask with both bits set gives
            // two entries, and a mask with only the standard bit gives one.
            var items = new List<SettingModel>();
            var app = System.Windows.Application.Current;
            //先添Keyboard_Special_Function_Mode...
            if ((iSupportTypes & (int)ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Special_Function_Mode) != 0)
            {
                // The display text is the application resource whose key is the enum member's
                // name; WPF's FindResource throws if no such resource exists.
                items.Add(new SettingModel()
                {
                    Text = (string)app.FindResource(ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Special_Function_Mode.ToString()),
                    Value = (int)ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Special_Function_Mode
                });
            }

            //再添加Keyboard_Standard_F1_F12_Mode...
            if ((iSupportTypes & (int)ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Standard_F1_F12_Mode) != 0)
            {
                items.Add(new SettingModel()
                {
                    Text = (string)app.FindResource(ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Standard_F1_F12_Mode.ToString()),
                    Value = (int)ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Standard_F1_F12_Mode
                });
            }
            // An empty list is returned when neither bit is set.
            return items;
        }

    }
}
