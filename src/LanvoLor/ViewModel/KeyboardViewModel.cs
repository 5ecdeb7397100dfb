using EltaLin;
using LanvoLor.Model;
using System.Windows.Controls;
using LanvoLor.View;
using LanvoLor.DataAccess;
using ZenveLia;


namespace LanvoLor.ViewModel
{
    public class KeyboardViewModel : BaseViewModel
    {

        #region ==========界面上的数据资源...

        public KeyboardModel InfoModel { get; set; }

        #endregion ==========...界面上的数据资源

        #region ==========实例化和构造函数...

        private static KeyboardViewModel _Instance;
        public static KeyboardViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new KeyboardViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// The view is created once with this object as its DataContext, so bindings resolve
        /// against InfoModel and the tab properties here.
        /// </summary>
        public KeyboardViewModel() 
        {
            //自己的datacontext设置为自己，自己作为viewmodel传值给view显示...
            TabContent = new KeyboardControl() { DataContext = this };
        }

        #endregion ==========...实例化和构造函数
        #region ==========各个功能实现函数的区域...

        /// <summary>
        /// 获取数据...
        /// </summary>
        public override void ToGetData()
        {
            //先确保数据资源存在...
            if (InfoModel == null)
            {
                InfoModel = new KeyboardModel();
            }
            // Reading CurrentInfo triggers the data-access load on first use; the tab flag is
            // stored both on this view model and on the model.
            TabSupportType = InfoModel.TabSupportType = KeyboardDataAccess.Instance.CurrentInfo.TabSupportType;
            
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = KeyboardDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = KeyboardDataAccess.Instance.CurrentInfo.TabLaunchName;
                

                InfoModel.ItemFunctionKeysModeSupport = KeyboardDataAccess.Instance.CurrentInfo.ItemFunctionKeysModeSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemFunctionKeysModeSupport)
                {
                    // Assigns the same list object, not a copy, so the view binds directly to the
                    // data-access layer's list.
                    InfoModel.ItemFunctionKeysModeList = KeyboardDataAccess.Instance.CurrentInfo.ItemFunctionKeysModeList; //bind
                    InfoModel.ItemFunctionKeysModeValue = KeyboardDataAccess.Instance.CurrentInfo.ItemFunctionKeysModeValue;
                }
                
                InfoModel.ItemWakeupOnKeyboardSupport = KeyboardDataAccess.Instance.CurrentInfo.ItemWakeupOnKeyboardSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemWakeupOnKeyboardSupport)
                {
                    InfoModel.ItemWakeupOnKeyboardValue = KeyboardDataAccess.Instance.CurrentInfo.ItemWakeupOnKeyboardValue;
                }
            }
        }

        /// <summary>
        /// 实际保存数据的函数...
        /// </summary>
        /// <returns></returns>
        public override bool ToSave()
        {
            // If a write fails, the data-access layer rolls InfoModel's value back to the cached
            // one, and this returns false.
            return KeyboardDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// 做Default的事情...
        /// </summary>
        public override void ToDoDefault()
        {
            // Items that are hidden, or in any state other than Support_Show, keep their current
            // value.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemFunctionKeysModeSupport)
            {
                InfoModel.ItemFunctionKeysModeValue = KeyboardDataAccess.Instance.DefaultInfo.ItemFunctionKeysModeValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemWakeupOnKeyboardSupport)
            {
                InfoModel.ItemWakeupOnKeyboardValue = KeyboardDataAccess.Instance.DefaultInfo.ItemWakeupOnKeyboardValue;
            }
        }
        #endregion ==========...各个功能实现函数的区域
    }
}
