using System.Linq;
using System.Windows.Input;
using Microsoft.Win32;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    public class ButtonSettingViewModel : BaseViewModel
    {
        #region MemberDeclare
        private OpenFileDialog _openFileDialog;

        /// <summary>
        /// Created on the first read of Instance, and that first read also builds the view.
        /// </summary>
        private static ButtonSettingViewModel _Instance = null;

        public static ButtonSettingViewModel Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new ButtonSettingViewModel();
                return _Instance;
            }
        }

        public ButtonSettingModel InfoModel { get; set; }

        #endregion

        #region Command

        private RelayCommand _browseCommand;

        public ICommand BrowseCommand
        {
            get
            {
                if (_browseCommand == null)
                {
                    // Created once and cached, so every binding that reads BrowseCommand gets the
                    // same command.
                    _browseCommand = new RelayCommand(
                        param =>
                        {
                            // The dialog result is not used here. The chosen file is applied by
                            // the FileOk handler attached in LoadFileDialog.
                            _openFileDialog.ShowDialog();
                        });
                }

                return _browseCommand;
            }
        }

        private RelayCommand _SOLVIMEXButtonDefaultCommand;

        public ICommand SOLVIMEXButtonDefaultCommand
        {
            get
            {
                if (_SOLVIMEXButtonDefaultCommand == null)
                {
                    _SOLVIMEXButtonDefaultCommand = new RelayCommand(
                        param =>
                        {
                            ToDoSOLVIMEXButtonDefault();
                        });
                }
                return _SOLVIMEXButtonDefaultCommand;
            }
        }

        private RelayCommand _HotkeySettingCommand;

        public ICommand HotkeySettingCommand
        {
            get
            {
                if (_HotkeySettingCommand == null)
                {
                    _HotkeySettingCommand = new RelayCommand(
                        param =>
                        {
                            ToDoLaunchHotkeySetting();
                        });
                }
                return _HotkeySettingCommand;
            }
        }

        #endregion

        #region Construct
        /// <summary>
        /// The dialog is prepared before the view is created, so it already exists when the view
        /// binds to BrowseCommand.
        /// </summary>
        private ButtonSettingViewModel()
        {
            LoadFileDialog();
            TabContent = new ButtonSettingControl() { DataContext = this };
        }

        #endregion

        /// <summary>
        /// Any exception during setup is caught and ignored, so the view model is still
        /// constructed.
        /// </summary>
        private void LoadFileDialog()
        {
            try
            {
                _openFileDialog = new OpenFileDialog();
                // With DereferenceLinks false, choosing a .lnk shortcut returns the shortcut
                // file's own path rather than its target.
                _openFileDialog.DereferenceLinks = false;
                _openFileDialog.Multiselect = false;
                _openFileDialog.InitialDirectory = @"C:\";
                // The filter string holds label and pattern pairs. FilterIndex is 1-based, so
                // setting it to 1 below selects the "EXE File" (*.exe) entry.
                _openFileDialog.Filter = "EXE File|*.exe|All files|*.*";
                _openFileDialog.RestoreDirectory = true;
                _openFileDialog.FilterIndex = 1;

                // FileOk fires only when the user confirms a file. The file is applied to the
                // button whose Value equals ItemSOLVIMEXButtonListValue, and if no button matches,
                // nothing changes.
                _openFileDialog.FileOk += (sender, e) =>
                    {
                        foreach (var item in InfoModel.ItemSOLVIMEXButtonList)
                        {
                            if (item.Value == InfoModel.ItemSOLVIMEXButtonListValue)
                            {
                                // SafeFileName is the name without its folder, used as the
                                // description, while FileName is the full path. For example,
                                // C:\Tools\app.exe gives "app.exe" and "C:\Tools\app.exe".
                                item.SOLVIMEXButtonDescription = _openFileDialog.SafeFileName;
                                item.SOLVIMEXButtonTargetPath = _openFileDialog.FileName;
                                // The parameters are cleared so the newly chosen program starts
                                // with no options.
                                item.SOLVIMEXButtonOption = string.Empty;
                                break;
                            }
                        }
                    };
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Pairs entries by position: the i-th default is copied into the i-th current entry. The
        /// loop runs over the default count, so if defaults have 3 entries and the model has 4, the
        /// first 3 are reset and the 4th is kept. A model with fewer entries than the defaults
        /// makes ElementAt throw. ToList copies the element references, so these writes reach the
        /// items inside InfoModel. Value and ItemSOLVIMEXButtonListValue are not reset.
        /// </summary>
        private void ToDoSOLVIMEXButtonDefault()
        {
            var tmpDefaultButtonList = ButtonSettingAccess.Instance.DefaultInfo.ItemSOLVIMEXButtonList.ToList();
            var tmpItemButtonList = InfoModel.ItemSOLVIMEXButtonList.ToList();
            for (int i = 0; i < tmpDefaultButtonList.Count; i++)
            {
                //SOLVIMEX Button
                tmpItemButtonList.ElementAt(i).DefaultFunctionListValue =
                    tmpDefaultButtonList.ElementAt(i).DefaultFunctionListValue;
                //SOLVIMEX Button OSD description
                tmpItemButtonList.ElementAt(i).SOLVIMEXButtonDescription =
                    tmpDefaultButtonList.ElementAt(i).SOLVIMEXButtonDescription;
                //SOLVIMEX Button Target Path
                tmpItemButtonList.ElementAt(i).SOLVIMEXButtonTargetPath =
                    tmpDefaultButtonList.ElementAt(i).SOLVIMEXButtonTargetPath;
                //SOLVIMEX Button parameters
                tmpItemButtonList.ElementAt(i).SOLVIMEXButtonOption =
                    tmpDefaultButtonList.ElementAt(i).SOLVIMEXButtonOption;
            }
        }

        /// <summary>
        /// Delegates entirely to the access layer.
        /// </summary>
        private void ToDoLaunchHotkeySetting()
        {
            ButtonSettingAccess.Instance.LaunchHotkeySetting();
        }

        #region OverWriteMethod
        /// <summary>
        /// InfoModel is created once and reused afterwards. When the tab support is Support_Hide,
        /// only TabSupportType is refreshed and every other field keeps its earlier value. Each
        /// item value is read only when its support flag is not Support_Hide.
        /// </summary>
        public override void ToGetData()
        {
	        if (InfoModel == null)
	        {
	            InfoModel = new ButtonSettingModel();
	        }
	        // The chained assignment sets both the base TabSupportType and the model's copy.
	        TabSupportType = InfoModel.TabSupportType = ButtonSettingAccess.Instance.CurrentInfo.TabSupportType;
	        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
	        {
	            TabName = InfoModel.TabName = ButtonSettingAccess.Instance.CurrentInfo.TabName;
	            TabLaunchName = InfoModel.TabLaunchName = ButtonSettingAccess.Instance.CurrentInfo.TabLaunchName;
	            InfoModel.ItemFunctionButtonEnableSupport = ButtonSettingAccess.Instance.CurrentInfo.ItemFunctionButtonEnableSupport;
	            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemFunctionButtonEnableSupport)
	            {
	                InfoModel.ItemFunctionButtonEnableValue =
	                        ButtonSettingAccess.Instance.CurrentInfo.ItemFunctionButtonEnableValue;
	            }
	            InfoModel.ItemFunctionButtonBeepSupport = ButtonSettingAccess.Instance.CurrentInfo.ItemFunctionButtonBeepSupport;
	            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemFunctionButtonBeepSupport)
	            {
	                InfoModel.ItemFunctionButtonBeepValue =
	                        ButtonSettingAccess.Instance.CurrentInfo.ItemFunctionButtonBeepValue;
	            }
	            InfoModel.ItemPowerButtonLampSupport = ButtonSettingAccess.Instance.CurrentInfo.ItemPowerButtonLampSupport;
	            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemPowerButtonLampSupport)
	            {
	                InfoModel.ItemPowerButtonLampValue = ButtonSettingAccess.Instance.CurrentInfo.ItemPowerButtonLampValue;
	            }
	            InfoModel.ItemSOLVIMEXButtonSupport = ButtonSettingAccess.Instance.CurrentInfo.ItemSOLVIMEXButtonSupport;
	            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemSOLVIMEXButtonSupport)
	            {
	                // The list is cleared first so that repeated ToGetData calls do not add
	                // duplicate entries. It is then refilled with each CurrentInfo entry's Clone
	                // result.
	                InfoModel.ItemSOLVIMEXButtonList.Clear();

	                ButtonSettingAccess.Instance.CurrentInfo.ItemSOLVIMEXButtonList.ToList()
	                    .ForEach(p => InfoModel.ItemSOLVIMEXButtonList.Add((SOLVIMEXButtonModel) p.Clone()));

	                // This value selects which list entry the FileOk handler writes to.
	                InfoModel.ItemSOLVIMEXButtonListValue = ButtonSettingAccess.Instance.CurrentInfo.ItemSOLVIMEXButtonListValue;
	                InfoModel.ItemDefaultFunctionSupport = ButtonSettingAccess.Instance.CurrentInfo.ItemDefaultFunctionSupport;
	            }
	        }
        }

        /// <summary>
        /// Only items whose support equals Support_Show are reset, while ToGetData loads every item
        /// that is not Support_Hide.
        /// </summary>
        public override void ToDoDefault()
        {
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemFunctionButtonEnableSupport)
            {
                InfoModel.ItemFunctionButtonEnableValue = ButtonSettingAccess.Instance.DefaultInfo.ItemFunctionButtonEnableValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemFunctionButtonBeepSupport)
            {
                InfoModel.ItemFunctionButtonBeepValue = ButtonSettingAccess.Instance.DefaultInfo.ItemFunctionButtonBeepValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemPowerButtonLampSupport)
            {
                InfoModel.ItemPowerButtonLampValue = ButtonSettingAccess.Instance.DefaultInfo.ItemPowerButtonLampValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSOLVIMEXButtonSupport)
            {
                ToDoSOLVIMEXButtonDefault();
            }
        }

        /// <summary>
        /// Passes the whole InfoModel and returns the access layer's result unchanged.
        /// </summary>
        public override bool ToSave()
        {
            return ButtonSettingAccess.Instance.ToSaveData(InfoModel);
        }

        #endregion

    }
}
