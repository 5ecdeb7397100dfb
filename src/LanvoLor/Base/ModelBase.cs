/*
 * Gives models change notification: both OnPropertyChanged overloads trim the name and raise
 * PropertyChanged, with this object or a caller-given sender, and do nothing while no handler is
 * attached.
 */
using System;
using System.ComponentModel;

namespace LanvoLor.Base
{
    /// <summary>
    /// INotifyPropertyChanged接口的默认实现
    /// <remarks>
    /// 模型的基类，用于通知客户端属性值的修改
    /// </remarks>
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public abstract class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // A null name throws here, since Trim is called before any check.
            this.OnPropertyChanged(this, propertyName.Trim());
        }

        protected void OnPropertyChanged(object sender, string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(sender, new PropertyChangedEventArgs(propertyName.Trim()));
            }
        }
    }
}
