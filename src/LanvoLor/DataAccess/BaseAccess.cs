/*
 * Base for data sources: the constructor calls ToGetData, so a subclass loads on creation, before
 * its own constructor body runs; ToSaveData writes a model back and returns whether that worked.
 */
using LanvoLor.Model;

namespace LanvoLor.DataAccess
{
    public abstract class BaseAccess
    {
        public BaseAccess() 
        {
            ToGetData();
        }
        /// <summary>
        /// 加载
        /// </summary>
        public bool IsLoadSuccess { get; set; }
        /// <summary>
        /// 获取数据
        /// </summary>
        public abstract void ToGetData();
        /// <summary>
        /// 保存数据
        /// </summary>
        public abstract bool ToSaveData(BaseModel infoModel);
    }
}
