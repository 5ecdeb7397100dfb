using System.Windows.Input;
using LanvoLor.Base;
using LanvoLor.Model;

namespace LanvoLor.ViewModel
{
    public abstract class BaseViewModel : BaseModel
    {
        private RelayCommand _DefaultCommand;
        private RelayCommand _SaveCommand;

        /// <summary>
        /// This runs before a subclass constructor body, so ToGetData cannot rely on anything that
        /// body sets up.
        /// </summary>
        public BaseViewModel()
        {
            ToGetData();
        }

        public abstract void ToGetData();

        public abstract bool ToSave();

        public abstract void ToDoDefault();

        public System.Windows.Controls.UserControl TabContent
        {
            get;
            set;
        }

        public ICommand DefaultCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command object.
                if (_DefaultCommand == null)
                {
                    _DefaultCommand = new RelayCommand((p) =>
                    {
                        // 执行操作
                        ToDoDefault();
                    });
                }
                return _DefaultCommand;
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                if (_SaveCommand == null)
                {
                    _SaveCommand = new RelayCommand((p) =>
                    {
                        // 执行操作
                        ToSave();
                    });
                }
                return _SaveCommand;
            }
        }

        /// <summary>
        /// No default; stays null unless some caller assigns a command.
        /// </summary>
        public ICommand DoCommand { get; set; }
    }
}
