/*
 * Holds the shared state for a window that picks source vouchers. The constructor hands in the
 * owner form, the picking form, the table alias, the main-voucher grid and the query panel once,
 * and they are exposed read-only, alongside a few settable properties for subclasses. The picking
 * form and the two voucher grids go on to SFRootUIC, so the base class's grid and query helpers
 * work on them. GeneratePhraseCodeCondition maps a list of integers through
 * MAService.FindPhraseCode into a SQL condition on the PHRASECODE column.
 * InitializeCascadeSelectUIC binds a cascade-select helper to a tree.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.DataChoose;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.UIControl;
using LANDANEX.SF.UI.BasicUIC;
using Infragistics.Win.UltraWinTree;
using FarPoint.Win.Spread;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using System.Collections;




namespace LANDANEX.SF.UI.BasicForm
{
    class SFSelectSourceVoucherBaseUIC : SFRootUIC
    {
        private SFRootForm ownerForm;

        /// <summary>
        /// 制单页面控事件
        /// </summary>
        protected SFRootForm OwnerForm
        {
            get { return ownerForm; }
        }

        private SFSelectForm selectSourceVoucherForm;
        /// <summary>
        /// 当前页面
        /// </summary>
        internal SFSelectForm SelectSourceVoucherForm
        {
            get { return selectSourceVoucherForm; }
        }

        private int menuId;

        protected int MenuId
        {
            get { return menuId; }
        }

        private string tableAliaseName;
        protected string TableAliaseName
        {
            get { return tableAliaseName; }
        }

        private string ctrlFieldName;

        /// <summary>
        /// 业务主表与业务单据主表的公共字段
        /// </summary>
        public string CtrlFieldName
        {
            // The key column is looked up from the voucher main table's definition and cached. Any
            // failure of the lookup is swallowed, so the getter can return null or an empty
            // string, and it tries again on the next call.
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(ctrlFieldName))
                    {
                        ctrlFieldName = DCService.GetSingleTable(VoucherMainTableDefine.TableID).KeyColumn;
                    }
                }
                catch { }
                return ctrlFieldName;
            }
        }

        private CascadeSelectUIC cascadeSelectUIC;
        protected CascadeSelectUIC CascadeSelectUIC
        {
            get { return cascadeSelectUIC; }
            set { cascadeSelectUIC = value; }
        }


        /// <summary>
        ///业务主表与业务表体的FarPoint表格控件样式
        /// </summary>
        private FpSpreadStyle gridStyleUIC;
        internal FpSpreadStyle GridStyleUIC
        {
            get { return gridStyleUIC; }
            set { gridStyleUIC = value; }
        }

        private TableLayoutPanel queryDomain;

        protected TableLayoutPanel QueryDomain
        {
            get { return queryDomain; }
        }

        private List<int> preWFDesc;

        internal List<int> PreWFDesc
        {
            get { return preWFDesc; }
            set { preWFDesc = value; }
        }

        private string dataRight;

        protected string DataRight
        {
            get { return dataRight; }
            set { dataRight = value; }
        }

        public int GroupCount
        {
            get { return 3; }
        }

        private FpSpread voucherMainDataGrid;


        protected FpSpread VoucherMainDataGrid
        {
            get { return voucherMainDataGrid; }
        }

        private int voucherCurrentRowIndex;

        protected int VoucherCurrentRowIndex
        {
            get { return voucherCurrentRowIndex; }
            set { voucherCurrentRowIndex = value; }
        }

        private bool filterColumnsReadonly;

        protected bool FilterColumnsReadonly
        {
            get { return filterColumnsReadonly; }
            set { filterColumnsReadonly = value; }
        }

        /// <summary>
        /// The picking form and both voucher grids go to the base constructor. The menu id is
        /// copied from ownerForm here, so a null ownerForm makes the constructor throw, and a later
        /// change to the owner's MenuID is not seen.
        /// </summary>
        internal SFSelectSourceVoucherBaseUIC(SFRootForm ownerForm, SFSelectForm selectVoucherForm,
            string tableAliaseName, FpSpread fpMainVoucher, FpSpread fpDetailVoucher, TableLayoutPanel queryDomain, FpSpread voucherMainDataGrid)
            : base(selectVoucherForm, fpMainVoucher, fpDetailVoucher)
        {
            try
            {
                this.ownerForm = ownerForm;
                this.selectSourceVoucherForm = selectVoucherForm;
                this.tableAliaseName = tableAliaseName;
                this.voucherMainDataGrid = voucherMainDataGrid;
                this.menuId = ownerForm.MenuID;
                this.queryDomain = queryDomain;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        internal string GeneratePhraseCodeCondition(List<int> preWFDesc, string tableAliaseName)
        {
            try
            {
                // The Hashtable drops duplicate phrase codes, because several entries of preWFDesc
                // can map to the same code and each code should appear once. Its key order is not
                // insertion order, so the order of values in the IN list can vary, which SQL
                // ignores.
                Hashtable hash = new Hashtable();
                int temp = -1;
                for (int i = 0; i < preWFDesc.Count; i++)
                {
                    temp = MAService.FindPhraseCode(preWFDesc[i]);
                    if (!hash.ContainsKey(temp))
                    {
                        hash.Add(temp, temp);
                    }
                }
                StringBuilder sqlBuilder = new StringBuilder();
                sqlBuilder.Append("(");
                sqlBuilder.Append(tableAliaseName);
                sqlBuilder.Append(".PHRASECODE");
                // Example with alias "a": codes {2} give "(a.PHRASECODE=2)". Codes {2, 3} give
                // "(a.PHRASECODE IN (2,3))", where the comma after the last value is removed
                // before the closing brackets.
                if (hash.Count == 1)
                {
                    sqlBuilder.Append("=");
                    foreach (int key in hash.Keys)
                    {
                        sqlBuilder.Append(key);
                    }
                    sqlBuilder.Append(")");
                }
                else
                {
                    sqlBuilder.Append(" IN (");
                    foreach (int key in hash.Keys)
                    {
                        sqlBuilder.Append(key);
                        sqlBuilder.Append(",");
                    }
                    sqlBuilder.Remove(sqlBuilder.Length - 1, 1);
                    sqlBuilder.Append("))");
                }
                return sqlBuilder.ToString();
            }
            catch (Exception e)
            {
                // Only the alias is recorded on the exception before it is rethrown. A null list
                // fails on its Count and also ends up here.
                AddExceptionData(this, e, "tableAliaseName", tableAliaseName);
                throw e;
            }
        }

        protected void InitializeCascadeSelectUIC(UltraTree treeControl)
        {
            // Each call replaces any earlier helper with a new one bound to the given tree.
            // CancelCascadeSelect is called on it straight away, before it is handed out through
            // CascadeSelectUIC.
            this.CascadeSelectUIC = new CascadeSelectUIC(treeControl);
            this.CascadeSelectUIC.CancelCascadeSelect();
        }

        protected delegate void SetCellText(string text, object tag);
    }
}
