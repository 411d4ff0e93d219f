/*
 * Holds the table designer's data in two DataTables built in code: a list of type ids with their
 * descriptions, and one row per column with its key, name, type, size, null, default, index and
 * validation settings. Each table overrides GetRowType and NewRowFromBuilder, so NewRow yields its
 * typed row class, whose properties read and write the cells by column name. The column table also
 * turns the standard row changing, changed and deleting notifications into typed events that carry
 * the row and its DataRowAction.
 */
using System;
using System.Data;

namespace AccessDBGenerator
{
    /// <summary>
    /// Typed DataSet behind the table designer grid: the list of column types and one row per
    /// table column. A new row's flags read false and its texts "".
    /// </summary>
    public class ColumnsTemplateDs : DataSet
    {
        /// <summary>
        /// Both tables are created first and then registered in Tables, so they belong to this
        /// DataSet and can be reached through the properties or by table name.
        /// </summary>
        public ColumnsTemplateDs()
        {
            ColDataTypesTable = new ColDataTypesTableDataTable();
            DataColumsTable = new DataColumsTableDataTable();
            Tables.Add(ColDataTypesTable);
            Tables.Add(DataColumsTable);
        }

        public ColDataTypesTableDataTable ColDataTypesTable { get; private set; }

        public DataColumsTableDataTable DataColumsTable { get; private set; }

        /// <summary>
        /// Signature shared by the three typed events of DataColumsTableDataTable; it is declared
        /// on the DataSet, so handlers refer to it as
        /// ColumnsTemplateDs.DataColumsTableRowChangeEventHandler.
        /// </summary>
        public delegate void DataColumsTableRowChangeEventHandler(object sender, DataColumsTableRowChangeEvent e);

        public class ColDataTypesTableDataTable : DataTable
        {
            public ColDataTypesTableDataTable() : base("ColDataTypesTable")
            {
                // TypeId and TypeDesc get no default, so a new row holds DBNull in both, and the
                // typed getters below throw InvalidCastException until a value is set.
                Columns.Add("TypeId", typeof(int));
                Columns.Add("TypeDesc", typeof(string));
            }

            public ColDataTypesTableRow NewColDataTypesTableRow()
            {
                // NewRow calls NewRowFromBuilder below, so the cast to the typed row always
                // succeeds.
                return (ColDataTypesTableRow)NewRow();
            }

            public void AddColDataTypesTableRow(ColDataTypesTableRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// Must name the same class that NewRowFromBuilder creates, because the DataTable uses
            /// this type when it builds arrays of its rows.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ColDataTypesTableRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ColDataTypesTableRow(builder);
            }
        }

        public class ColDataTypesTableRow : DataRow
        {
            internal ColDataTypesTableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int TypeId
            {
                get { return (int)this["TypeId"]; }
                set { this["TypeId"] = value; }
            }

            public string TypeDesc
            {
                get { return (string)this["TypeDesc"]; }
                set { this["TypeDesc"] = value; }
            }
        }

        public class DataColumsTableDataTable : DataTable
        {
            public DataColumsTableDataTable() : base("DataColumsTable")
            {
                // These defaults make each new row read false for the three flags and an empty
                // string for the four texts, so their getters work before the user fills anything
                // in.
                Columns.Add("PK", typeof(bool)).DefaultValue = false;
                Columns.Add("ColName", typeof(string)).DefaultValue = "";
                ColDataTypeColumn = Columns.Add("ColDataType", typeof(string));
                ColDataTypeColumn.DefaultValue = "";
                // ColDataSize is the one column without a default, so a fresh row reads DBNull
                // there and the ColDataSize getter throws until a size is stored.
                ColDataSizeColumn = Columns.Add("ColDataSize", typeof(int));
                Columns.Add("AllowNull", typeof(bool)).DefaultValue = false;
                Columns.Add("DefaultValue", typeof(string)).DefaultValue = "";
                Columns.Add("Indexed", typeof(bool)).DefaultValue = false;
                Columns.Add("ValidationRule", typeof(string)).DefaultValue = "";
            }

            public DataColumn ColDataTypeColumn { get; private set; }

            public DataColumn ColDataSizeColumn { get; private set; }

            public event DataColumsTableRowChangeEventHandler DataColumsTableRowChanging;

            public event DataColumsTableRowChangeEventHandler DataColumsTableRowChanged;

            public event DataColumsTableRowChangeEventHandler DataColumsTableRowDeleting;

            public DataColumsTableRow NewDataColumsTableRow()
            {
                return (DataColumsTableRow)NewRow();
            }

            public void AddDataColumsTableRow(DataColumsTableRow row)
            {
                Rows.Add(row);
            }

            protected override Type GetRowType()
            {
                return typeof(DataColumsTableRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DataColumsTableRow(builder);
            }

            /// <summary>
            /// The base call comes first, so subscribers of the untyped RowChanging event run
            /// before the typed DataColumsTableRowChanging handlers; an exception from either
            /// propagates to the code that changed the row.
            /// </summary>
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                Raise(DataColumsTableRowChanging, e);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                Raise(DataColumsTableRowChanged, e);
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                Raise(DataColumsTableRowDeleting, e);
            }

            /// <summary>
            /// Wraps the untyped arguments in a DataColumsTableRowChangeEvent; the cast of e.Row
            /// holds because NewRowFromBuilder gives this table only DataColumsTableRow rows. With
            /// no subscriber, no wrapper is built.
            /// </summary>
            private void Raise(DataColumsTableRowChangeEventHandler handler, DataRowChangeEventArgs e)
            {
                if (handler != null)
                {
                    handler(this, new DataColumsTableRowChangeEvent((DataColumsTableRow)e.Row, e.Action));
                }
            }
        }

        public class DataColumsTableRow : DataRow
        {
            internal DataColumsTableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public bool PK
            {
                get { return (bool)this["PK"]; }
                set { this["PK"] = value; }
            }

            public string ColName
            {
                get { return (string)this["ColName"]; }
                set { this["ColName"] = value; }
            }

            public string ColDataType
            {
                get { return (string)this["ColDataType"]; }
                set { this["ColDataType"] = value; }
            }

            public int ColDataSize
            {
                get { return (int)this["ColDataSize"]; }
                set { this["ColDataSize"] = value; }
            }

            public bool AllowNull
            {
                get { return (bool)this["AllowNull"]; }
                set { this["AllowNull"] = value; }
            }

            public string DefaultValue
            {
                get { return (string)this["DefaultValue"]; }
                set { this["DefaultValue"] = value; }
            }

            public bool Indexed
            {
                get { return (bool)this["Indexed"]; }
                set { this["Indexed"] = value; }
            }

            public string ValidationRule
            {
                get { return (string)this["ValidationRule"]; }
                set { this["ValidationRule"] = value; }
            }
        }

        /// <summary>
        /// Carries the typed row and the DataRowAction, for example Add for a newly added row,
        /// Change for an edit and Delete for a removal.
        /// </summary>
        public class DataColumsTableRowChangeEvent : EventArgs
        {
            public DataColumsTableRowChangeEvent(DataColumsTableRow row, DataRowAction action)
            {
                Row = row;
                Action = action;
            }

            public DataColumsTableRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }
    }
}
