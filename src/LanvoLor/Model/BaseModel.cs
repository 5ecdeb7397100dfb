/*
 * Holds the tab settings shared by models and view models: whether the tab is shown, its name,
 * whether its default button shows, and a launch name. The first three setters store a new value
 * and raise change notification only when it differs from the old one; TabLaunchName is a plain
 * auto-property.
 */
using EltaLin;

namespace LanvoLor.Model
{
    public abstract class BaseModel: LanvoLor.Base.ModelBase
    {
        #region 属性
        /// <summary>
        /// Tabs and default buttons start as shown until a loader copies real values in.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
        public ENUM_COMMON_ITEM_SUPPORT TabSupportType
        {
            get { return _TabSupportType; }
            set
            {
                if (_TabSupportType != value)
                {
                    _TabSupportType = value;
                    OnPropertyChanged("TabSupportType");
                }
            }
        }
        private string _TabName = string.Empty;
        public string TabName
        {
            get { return _TabName; }
            set
            {
                if (_TabName != value)
                {
                    _TabName = value;
                    OnPropertyChanged("TabName");
                }
            }
        }
        private ENUM_COMMON_ITEM_SUPPORT _DefaultButtonIsDisplay = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
        public ENUM_COMMON_ITEM_SUPPORT DefaultButtonIsDisplay
        {
            get { return _DefaultButtonIsDisplay; }
            set
            {
                if (_DefaultButtonIsDisplay != value)
                {
                    _DefaultButtonIsDisplay = value;
                    OnPropertyChanged("DefaultButtonIsDisplay");
                }
            }
        }
        private string _TabLaunchName = string.Empty;
        /// <summary>
        /// Setting TabLaunchName raises no notification, so a bound view does not update when it
        /// changes.
        /// </summary>
        public string TabLaunchName
        {
            get;
            set;
        }
        #endregion
    }
}
