/*
 * Reads SATA-related firmware settings through the ISATA object taken from App.MainFunctionCOM and
 * writes changed ones back. ToGetData fills two SATAModel instances, CurrentInfo and DefaultInfo,
 * with the support state, current and default values and reboot flag of the eSATA item and the
 * SATA interface item. It hides the whole tab when neither item is available. Both properties call
 * ToGetData lazily on first read, and that call also resolves the COM object ToSaveData uses.
 * ToSaveData compares an edited model with CurrentInfo, writes only the shown items that differ,
 * and raises App.IsNeedRestart when a written item needs a reboot.
 */
using System.Collections.Generic;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// SATA数据访问类
    /// </summary>
    public class SATADataAccess : BaseAccess
    {
        /// <summary>
        /// Resolved once in ToGetData and reused by ToSaveData for every write.
        /// </summary>
        private ISATA _SATACOM;

        /// <summary>
        /// Model
        /// </summary>
        private SATAModel _CurrentInfo;
        /// <summary>
        /// Holds the firmware defaults; ToSaveData never touches it, so it keeps the fetched
        /// defaults while CurrentInfo follows successful writes.
        /// </summary>
        private SATAModel _DefaultInfo;
        /// <summary>
        /// ToGetData creates both models together, so reading either CurrentInfo or DefaultInfo
        /// before any fetch fills both.
        /// </summary>
        public SATAModel CurrentInfo
        {
            get
            {
                if (null == _CurrentInfo)
                {
                    ToGetData();
                }

                return _CurrentInfo;
            }
        }

        public SATAModel DefaultInfo
        {
            get
            {
                if (null == _DefaultInfo)
                {
                    ToGetData();
                }

                return _DefaultInfo;
            }
        }

        #region Instance
        /// <summary>
        /// Created on first access. The private constructor leaves every field null, so nothing is
        /// fetched until CurrentInfo, DefaultInfo or ToGetData is used.
        /// </summary>
        public static SATADataAccess Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new SATADataAccess();
                }

                return _instance;
            }
        }
        private static SATADataAccess _instance = null;
        #endregion

        /// the constructor
        private SATADataAccess()
        {
        }

        #region Get Data

        /// <summary>
        /// Existing model objects are kept and only their fields are overwritten, so anything bound
        /// to CurrentInfo keeps the same instance across repeated fetches.
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");

            if (null == _CurrentInfo)
            {
                _CurrentInfo = new SATAModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new SATAModel();
            }
            if (null == _SATACOM)
            {
                _SATACOM = App.MainFunctionCOM as ISATA;
            }

            // In user mode the tab is hidden without calling the COM object, TabName is not set,
            // and item fields keep whatever they held before.
            if (App.IsUserMode)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                return;
            }

            // An exception from the support query hides the tab instead of propagating to the
            // caller.
            try
            {
                ENUM_COMMON_ITEM_SUPPORT eSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                _SATACOM.GetTabSATASupportType(ref eSupport);

                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = eSupport;
            }
            catch
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // A hidden tab returns before TabName and the two items are filled.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;
            }

            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.SATA;

            #region eSATA
            // The same struct is passed by ref to both item queries, so any field the second call
            // does not write still holds the eSATA result.
            STRUCT_COMMON_ITEM_INFOR structInfo = new STRUCT_COMMON_ITEM_INFOR();
            try
            {
                _SATACOM.GetESATAType(ref structInfo);

                _CurrentInfo.ItemESATASupport = _DefaultInfo.ItemESATASupport = structInfo.IsSupport;
                // Values and the reboot flag are copied only for a visible item; a hidden item
                // keeps its earlier values.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemESATASupport)
                {
                    _CurrentInfo.ItemESATAValue = (int)structInfo.CurrentSetting.SATAeSATAType;
                    _DefaultInfo.ItemESATAValue = (int)structInfo.DefaultSetting.SATAeSATAType;
                    // The one bNeedReboot value is cast to EnumTrueFalse and stored in both
                    // models.
                    _CurrentInfo.ItemESATAReboot = _DefaultInfo.ItemESATAReboot = (EnumTrueFalse)(structInfo.bNeedReboot);
                }
            }
            catch
            {
                _CurrentInfo.ItemESATASupport = _DefaultInfo.ItemESATASupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            #endregion

            #region SATA Interface
            try
            {
                _SATACOM.GetSATAInterfaceSettingType(ref structInfo);

                _CurrentInfo.ItemSATAInterfaceSupport = _DefaultInfo.ItemSATAInterfaceSupport = structInfo.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSATAInterfaceSupport)
                {
                    _CurrentInfo.ItemSATAInterfaceValue = (int)structInfo.CurrentSetting.SATAInterfaceSettingType;
                    _DefaultInfo.ItemSATAInterfaceValue = (int)structInfo.DefaultSetting.SATAInterfaceSettingType;
                    _CurrentInfo.ItemSATAInterfaceReboot = _DefaultInfo.ItemSATAInterfaceReboot = (EnumTrueFalse)(structInfo.bNeedReboot);

                    // Both lists are cleared before refilling so repeated fetches do not pile up
                    // entries; the same SettingModel objects are then added to each list.
                    _CurrentInfo.ItemSATAInterfaceList.Clear();
                    _DefaultInfo.ItemSATAInterfaceList.Clear();
                    InitSATAInterfaceSettingList(structInfo.iSupportTypes).ForEach(p =>
                    {
                        _CurrentInfo.ItemSATAInterfaceList.Add(p);
                        _DefaultInfo.ItemSATAInterfaceList.Add(p);
                    });
                }
            }
            catch
            {
                // This catch also covers InitSATAInterfaceSettingList. FindResource throws when a
                // resource key is missing, so a missing option text hides only the interface item
                // and leaves eSATA as fetched.
                _CurrentInfo.ItemSATAInterfaceSupport = _DefaultInfo.ItemSATAInterfaceSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            #endregion

            #region delete null
            // When both items are hidden the tab is hidden as well, even though TabName has
            // already been set.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemESATASupport
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSATAInterfaceSupport)
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            #endregion

            LogHelper.WriteWithMethod("Return");
        }

        /// <summary>
        /// Turns the firmware's bit mask into selectable options, Battery Life first and then
        /// Performance. Each option's Text is the WPF resource keyed by the enum member's name, and
        /// its Value is the enum value. A mask with both bits set gives two entries; a mask with
        /// neither gives an empty list.
        /// </summary>
        private List<SettingModel> InitSATAInterfaceSettingList(int iSupportTypes)
        {
            List<SettingModel> retList = new List<SettingModel>();
            System.Windows.Application app = System.Windows.Application.Current;

            if ((iSupportTypes & (int)ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Battery_Life) != 0)
            {
                retList.Add(new SettingModel()
                {
                    Text = app.FindResource(ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Battery_Life.ToString()) as string,
                    Value = (int)ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Battery_Life
                });
            }
            if ((iSupportTypes & (int)ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Performance) != 0)
            {
                retList.Add(new SettingModel()
                {
                    Text = app.FindResource(ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Performance.ToString()) as string,
                    Value = (int)ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Performance
                });
            }

            return retList;
        }
        #endregion

        #region 数据更新
        /// <summary>
        /// Returns false without writing when infoModel is not a SATAModel or the tab is not
        /// Support_Show. Each item that is Support_Show and differs from CurrentInfo goes to its
        /// COM setter. A failed write copies the CurrentInfo value back into infoModel and makes
        /// the result false, but the next item is still tried. Passing CurrentInfo itself writes
        /// nothing, because no value can differ.
        /// </summary>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            bool retFlg = true;
            if (!(infoModel is SATAModel)
                || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            SATAModel satamodel = infoModel as SATAModel;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemESATASupport
                && satamodel.ItemESATAValue != _CurrentInfo.ItemESATAValue)
            {
                //setting
                try
                {
                    _SATACOM.SetESATAType((ENUM_COMMON_ITEM_ENABLE)satamodel.ItemESATAValue);
                    // CurrentInfo changes only after the setter returns, so it matches what was
                    // actually written.
                    _CurrentInfo.ItemESATAValue = satamodel.ItemESATAValue;
                    // The restart flag is only ever raised here, never cleared, so an earlier
                    // restart request survives later saves.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemESATAReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    satamodel.ItemESATAValue = _CurrentInfo.ItemESATAValue;
                    if (retFlg)
                    {
                        retFlg = false;
                    }
                }
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemSATAInterfaceSupport
                && satamodel.ItemSATAInterfaceValue != _CurrentInfo.ItemSATAInterfaceValue)
            {
                //setting
                try
                {
                    _SATACOM.SetSATAInterfaceSettingType((ENUM_SATA_TYPE)satamodel.ItemSATAInterfaceValue);
                    // Same rule as the eSATA item: on success CurrentInfo takes the new value and
                    // a reboot-flagged item raises the restart flag.
                    _CurrentInfo.ItemSATAInterfaceValue = satamodel.ItemSATAInterfaceValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSATAInterfaceReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                }
                catch
                {
                    // The rollback lets the caller's model show the value still in effect after a
                    // failed write.
                    satamodel.ItemSATAInterfaceValue = _CurrentInfo.ItemSATAInterfaceValue;
                    if (retFlg)
                    {
                        retFlg = false;
                    }
                }
            }
            LogHelper.WriteWithMethod("Return");
            return retFlg;
        }
        #endregion
    }
}
