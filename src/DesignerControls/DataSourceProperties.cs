/*
 * Defines a typed DataSet with a single table of image-source settings keyed by an integer id,
 * which ImageControl.DataSourceFilter2 refers to. The nested table class creates its five columns
 * and overrides GetRowType and NewRowFromBuilder. Because of that, rows made by NewRow or Rows.Add
 * are TBL_ImagePropertiesRow instances with typed read-only accessors.
 */
using System;
using System.Data;

namespace DesignerControls
{
    /// <summary>
    /// Where the images of a template take their data from
    /// </summary>
    public class DataSourceProperties : DataSet
    {
        private readonly TBL_ImagePropertiesDataTable tableImageProperties = new TBL_ImagePropertiesDataTable();

        public DataSourceProperties()
        {
            DataSetName = "DataSourceProperties";
            // The table is added to the set so that it belongs to this DataSet.
            Tables.Add(tableImageProperties);
        }

        public TBL_ImagePropertiesDataTable TBL_ImageProperties
        {
            get { return tableImageProperties; }
        }

        public class TBL_ImagePropertiesDataTable : DataTable
        {
            public TBL_ImagePropertiesDataTable() : base("TBL_ImageProperties")
            {
                DataColumn id = Columns.Add("id", typeof(int));
                Columns.Add("DS_COLUMN_NAME", typeof(string));
                Columns.Add("DS_COLUMN_TYPE", typeof(int));
                Columns.Add("DS_INIT_PATH", typeof(string));
                Columns.Add("ED_SAVE_FULL_PATH", typeof(bool));
                // With id as primary key, adding a second row with the same id throws a
                // ConstraintException.
                PrimaryKey = new DataColumn[] { id };
            }

            protected override Type GetRowType()
            {
                return typeof(TBL_ImagePropertiesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TBL_ImagePropertiesRow(builder);
            }
        }

        public class TBL_ImagePropertiesRow : DataRow
        {
            internal TBL_ImagePropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Column of the data row that holds the image
            /// </summary>
            public string DS_COLUMN_NAME
            {
                // Each accessor casts the stored value directly, so a field left null (DBNull)
                // throws InvalidCastException when read.
                get { return (string)this["DS_COLUMN_NAME"]; }
            }

            /// <summary>
            /// A Common.Enums.ImageColumnType
            /// </summary>
            public int DS_COLUMN_TYPE
            {
                // Holds a Common.Enums.ImageColumnType stored as int: 0 for a path string, 1 for
                // bytes.
                get { return (int)this["DS_COLUMN_TYPE"]; }
            }

            /// <summary>
            /// Folder of the image files
            /// </summary>
            public string DS_INIT_PATH
            {
                get { return (string)this["DS_INIT_PATH"]; }
            }

            /// <summary>
            /// The column holds the image file's full path
            /// </summary>
            public bool ED_SAVE_FULL_PATH
            {
                get { return (bool)this["ED_SAVE_FULL_PATH"]; }
            }
        }
    }
}
