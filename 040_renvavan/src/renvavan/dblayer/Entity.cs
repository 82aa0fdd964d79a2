/*
 * Maps a database table row onto the public properties of a derived class by matching column names
 * to property names without regard to case, and builds MySQL insert, update and delete statements
 * as strings from those properties. Constructors either fetch an empty row carrying only the
 * table's schema or take a supplied row; load copies row values into properties. The insert and
 * update methods walk the row's columns in ordinal order and read each value back from the
 * matching property. The statements are returned, not run; every query this class does run goes
 * through CreateDataTable.FillTable with IdConfig, and the index field names the key column that
 * receives the current maximum plus one.
 */
using System;
using System.Reflection;
using System.Data;
using renvavan.dblayer.config;
using renvavan.dblayer.utility;
using System.Text;
using System.Collections.Generic;
namespace renvavan.dblayer
{
    [System.Serializable]
    public class Entity : IEntity
    {
        /// <summary>
        /// Configuration id passed to every FillTable call in this class.
        /// </summary>
        public string IdConfig { get { return idconfig; } set { idconfig = value; } }
        /// <summary>
        /// Field initializers run before any constructor body, so the schema queries in the first
        /// two constructors always use this initial value.
        /// </summary>
        protected string idconfig = "serviziomasterdb";
        /// <summary>
        /// Filled only by loadAll; createDataRow needs it to build a new row.
        /// </summary>
        protected DataTable dt = null;
        /// <summary>
        /// Because the row is not serialized, it is null after deserialization, which is why the
        /// insert and update methods call createDataRow when it is missing.
        /// </summary>
        [NonSerialized]
        protected DataRow dr = null;
        protected string tableName = "";
        /// <summary>
        /// Name of the key column and of the property that setNewCod fills; empty unless a
        /// constructor sets it, in which case setNewCod matches no property and runs no query.
        /// </summary>
        protected string index = "";
        public Entity(string tableName)
        {
            // The always-false condition returns no rows but still yields the column schema, so
            // the new row has every column and all values null.
            DataTable relationTable = utility.CreateDataTable.FillTable("select * from " + tableName + " where 1=0", IdConfig);
            if (relationTable != null)
            {
                dr = relationTable.NewRow();
            }
            this.tableName = tableName;
        }

        public Entity(string tableName, string index)
        {
            this.index = index;
            DataTable relationTable = utility.CreateDataTable.FillTable("select * from " + tableName + " where 1=0", IdConfig);
            if (relationTable != null)
            {
                dr = relationTable.NewRow();
            }
            this.tableName = tableName;
        }

        /// <summary>
        /// Wraps an existing row and copies its values into the derived class's properties straight
        /// away.
        /// </summary>
        public Entity(DataRow dr, string tableName)
        {
            this.dr = dr;
            this.tableName = tableName;
            load();
        }

        public Entity(DataRow dr, string tableName, string index)
        {
            this.index = index;
            this.dr = dr;
            this.tableName = tableName;
            load();
        }

        public void loadAll()
        {
            dt = CreateDataTable.FillTable("select * from " + tableName, IdConfig);
        }

        /// <summary>
        /// Each property is paired with every column of equal name (ignoring case), and non-null
        /// values are converted to the property type. Any exception, such as a failed conversion or
        /// a read-only property, is discarded, so that property keeps its previous value.
        /// </summary>
        public void load()
        {
            Type tip = this.GetType();
            PropertyInfo[] pi = tip.GetProperties();
            pi = tip.GetProperties();
            foreach (PropertyInfo property in pi)
                foreach (DataColumn col in dr.Table.Columns)
                {
                    try
                    {
                        if (col.ColumnName.Equals(property.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!dr.IsNull(col.ColumnName))
                                property.SetValue(this, Convert.ChangeType(dr[col.ToString()], property.PropertyType), null);
                        }
                    }
                    catch (Exception) { }
                }
        }

        /// <summary>
        /// Loads the row that matches a raw SQL condition, which is inserted into the query
        /// unchanged.
        /// </summary>
        public void load(string condition)
        {
            string query = "select * from " + tableName + " where " + condition;
            DataTable dt = CreateDataTable.FillTable(query, IdConfig);
            // If the query returns several rows, the loop leaves the last one in dr. If it returns
            // none, dr stays this blank row, whose null columns set no properties.
            dr = dt.NewRow();
            if (dt != null)
                foreach (DataRow d in dt.Rows)
                {
                    dr = d;
                }

            Type tip = this.GetType();
            PropertyInfo[] pi = tip.GetProperties();

            // Unlike load(), there is no try/catch here, so a value that cannot be converted to
            // its property type throws to the caller.
            foreach (PropertyInfo property in pi)
            {
                if(dr!=null)
                foreach (DataColumn col in dr.Table.Columns)
                {
                    if (col.ColumnName.Equals(property.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (!dr.IsNull(col.ColumnName))
                            property.SetValue(this, Convert.ChangeType(dr[col.ToString()], property.PropertyType), null);
                    }
                }
            }
        }

        /// <summary>
        /// The key property is always set to a new code first. Each column's value then comes from
        /// its matching property, and the last column by ordinal closes the column list with ") ",
        /// giving "Insert into T(A,B) Values(...".
        /// </summary>
        public string insert()
        {
            if (dr == null)
                createDataRow();
            StringBuilder insertInto = new StringBuilder();
            insertInto.Append("Insert into " + tableName + "(");
            setNewCod();
            string values = "Values(";
            foreach (DataColumn column in dr.Table.Columns)
            {
                if(column.Ordinal.Equals(dr.Table.Columns.Count - 1))
                {
                    insertInto.Append(column.ColumnName + ") ");
                    values = MakeInsertInto.addInsertObject(values.ToString(), getValue(column.ColumnName), true, TypeOfDB.MySql);
                }
                else
                {
                    insertInto.Append(column.ColumnName + ",");
                    values = MakeInsertInto.addInsertObject(values.ToString(), getValue(column.ColumnName), false, TypeOfDB.MySql);
                }
            }
            return insertInto.Append(values).ToString();            
        }

        /// <summary>
        /// A column whose property is null, or that has no matching property, is written as MySQL's
        /// DEFAULT(column) through addInsertNumb instead of addInsertObject, so the server supplies
        /// its default.
        /// </summary>
        public string insert(bool autoIncr)
        {
            if (dr == null)
                createDataRow();
            // createDataRow builds a row only after loadAll has filled dt; without one there is no
            // schema, and an empty string is returned.
            if (dr == null)
                return "";
            StringBuilder insertInto = new StringBuilder();
            insertInto.Append("Insert into " + tableName + "(");
            if (autoIncr)
            {
                setNewCod();
            }
            string values = "Values(";

            foreach (DataColumn column in dr.Table.Columns)
            {
                if (column.Ordinal.Equals(dr.Table.Columns.Count - 1))
                {
                    insertInto.Append(column.ColumnName + ") ");
                    Object value = getValue(column.ColumnName);
                    if (value == null)
                    {
                        value = "Default(" + column.ColumnName + ")";
                        values = MakeInsertInto.addInsertNumb(values.ToString(), value.ToString(), true);
                    }
                    else
                    {
                    values = MakeInsertInto.addInsertObject(values.ToString(), value, true, TypeOfDB.MySql);
                    }
                }
                else
                {
                    insertInto.Append(column.ColumnName + ",");
                    Object value = getValue(column.ColumnName);
                    if (value == null)
                    {
                        value = "Default(" + column.ColumnName + ")";
                        values = MakeInsertInto.addInsertNumb(values.ToString(), value.ToString(), false);
                    }
                    else
                    {
                        values = MakeInsertInto.addInsertObject(values.ToString(), value, false, TypeOfDB.MySql);
                    }
                }
            }
            return insertInto.Append(values).ToString();
        }

        /// <summary>
        /// A null or empty list delegates to insert(autoIncr). The key is still generated when
        /// autoIncr is true, even if the key column is excluded.
        /// </summary>
        public string insert(bool autoIncr, List<string> exclude)
        {
            if (exclude == null)
            {
                return insert(autoIncr);
            }
            if (exclude.Count == 0)
            {
                return insert(autoIncr);
            }
            if (dr == null)
                createDataRow();
            if (dr == null)
                return "";
            StringBuilder insertInto = new StringBuilder();
            insertInto.Append("Insert into " + tableName + "(");
            if (autoIncr)
            {
                setNewCod();
            }
            string values = "Values(";

            foreach (DataColumn column in dr.Table.Columns)
            {
                // Excluded columns add nothing to either list. Only when the excluded column is
                // the last one do both strings need closing here, because no later column will
                // close them.
                if (checkIfExclude(column.ColumnName, exclude))
                {
                    if (column.Ordinal.Equals(dr.Table.Columns.Count - 1))
                    {
                        // Removes the separator left after the previous column, e.g. columns A,B,C
                        // with C excluded turn "T(A,B," into "T(A,B)" and "Values(a,b," into
                        // "Values(a,b)". If every column is excluded the result is "T()" and
                        // "Values()".
                        if (values.ToString().EndsWith(","))
                        {
                            values = values.Remove(values.ToString().LastIndexOf(","), 1);
                        }
                        values += ")";
                        if (insertInto.ToString().EndsWith(","))
                        {
                            StringBuilder newInsert = new StringBuilder();
                            newInsert.Append(insertInto.ToString().Remove(insertInto.ToString().LastIndexOf(","), 1));
                            newInsert.Append(")");
                            insertInto = newInsert;
                        }
                        else
                        {
                            insertInto.Append(")");
                        }
                        return insertInto.Append(values).ToString();
                    }
                }
                else
                {
                    if (column.Ordinal.Equals(dr.Table.Columns.Count - 1))
                    {
                        insertInto.Append(column.ColumnName + ") ");
                        Object value = getValue(column.ColumnName);
                        if (value == null)
                        {
                            value = "Default(" + column.ColumnName + ")";
                            values = MakeInsertInto.addInsertNumb(values.ToString(), value.ToString(), true);
                        }
                        else
                        {
                            values = MakeInsertInto.addInsertObject(values.ToString(), value, true, TypeOfDB.MySql);
                        }
                    }
                    else
                    {
                        insertInto.Append(column.ColumnName + ",");
                        Object value = getValue(column.ColumnName);
                        if (value == null)
                        {
                            value = "Default(" + column.ColumnName + ")";
                            values = MakeInsertInto.addInsertNumb(values.ToString(), value.ToString(), false);
                        }
                        else
                        {
                            values = MakeInsertInto.addInsertObject(values.ToString(), value, false, TypeOfDB.MySql);
                        }
                    }
                }
            }
            return insertInto.Append(values).ToString();
        }

        /// <summary>
        /// Every column is set from its property in ordinal order, and the raw condition is
        /// appended after the last column.
        /// </summary>
        public string update(string condition)
        {
            if (dr == null)
                createDataRow();
            StringBuilder updateInto = new StringBuilder();
            updateInto.Append("update " + tableName + " set ");
            foreach (DataColumn column in dr.Table.Columns)
            {
                if (column.Ordinal.Equals(dr.Table.Columns.Count - 1))
                {
                    updateInto.Append(column.ColumnName + "=" + MakeInsertInto.getUpdateObject(getValue(column.ColumnName), true, TypeOfDB.MySql) + " where " + condition);
                }
                else
                {
                    updateInto.Append(column.ColumnName + "=" + MakeInsertInto.getUpdateObject(getValue(column.ColumnName), false, TypeOfDB.MySql));
                }
            }
            return updateInto.ToString();
        }

        public string update(List<string> fieldsToUp, string condition)
        {
            if (dr == null)
                createDataRow();
            // The requested names are uppercased so they can be compared with uppercased column
            // names; duplicates do not matter because only membership is tested.
            List<string> lowerFields = new List<string>();
            foreach (string s in fieldsToUp)
                lowerFields.Add(s.ToUpper());

            StringBuilder updateInto = new StringBuilder();
            updateInto.Append("update " + tableName + " set ");
            int counter = 0;
            int matched = 0;
            // First pass counts matching columns so the second pass knows which match is last. For
            // columns ID,NAME,AGE and fields ["name","age"], matched is 2 and AGE (counter 1)
            // receives the where clause. With no matches the result is just "update T set ".
            foreach (DataColumn col in dr.Table.Columns)
                if (lowerFields.Contains(col.ColumnName.ToUpper()))
                    matched++;
            foreach (DataColumn column in dr.Table.Columns)
            {
                if (lowerFields.Contains(column.ColumnName.ToUpper()))
                {
                    if (counter.Equals(matched - 1))
                    {
                        updateInto.Append(column + "=" + MakeInsertInto.getUpdateObject(getValue(column.ColumnName), true, TypeOfDB.MySql) + " where " + condition);
                    }
                    else
                    {
                        updateInto.Append(column + "=" + MakeInsertInto.getUpdateObject(getValue(column.ColumnName), false, TypeOfDB.MySql));
                    }
                    counter++;
                }
            }
            return updateInto.ToString();
        }


        /// <summary>
        /// The condition is used verbatim, and nothing is run here.
        /// </summary>
        public string delete(string condition)
        {
            string delete = "delete from " + tableName + " where " + condition ;
            return delete;
        }

        /// <summary>
        /// Returns the index column's maximum plus one. On an empty table MAX is null, its text is
        /// empty, TryParse yields 0, and the result is 1. A null table or a result with no rows
        /// returns 0. A maximum outside int range also fails TryParse and gives 1.
        /// </summary>
        public long getNewCod()
        {
            int max = 0;
            string query = "select max(" + index + ") as max from " + tableName;
            DataTable dt = CreateDataTable.FillTable(query, IdConfig);
            if (dt != null)
                if (dt.Rows.Count > 0)
                {
                    int.TryParse(dt.Rows[0][0].ToString(), out max);
                    max++;
                }
            return max;
        }

        /// <summary>
        /// Same computation as getNewCod(), but for a named column instead of index.
        /// </summary>
        public long getNewCod(string indexName)
        {
            int max = 0;
            string query = "select max(" + indexName + ") as max from " + tableName;
            DataTable dt = CreateDataTable.FillTable(query, IdConfig);
            if (dt != null)
                if (dt.Rows.Count > 0)
                {
                    int.TryParse(dt.Rows[0][0].ToString(), out max);
                    max++;
                }
            return max;
        }

        /// <summary>
        /// Writes the new code into every property whose name equals index (ignoring case),
        /// converted to that property's type.
        /// </summary>
        private void setNewCod()
        {
            Type tip = this.GetType();
            PropertyInfo[] pi = tip.GetProperties();
            pi = tip.GetProperties();

            foreach (PropertyInfo property in pi)
            {
                if (index.Equals(property.Name, StringComparison.InvariantCultureIgnoreCase))
                {
                    property.SetValue(this, Convert.ChangeType(getNewCod(), property.PropertyType), null);
                }
            }
        }

        /// <summary>
        /// Returns the first property whose name matches the column, ignoring case. It returns null
        /// both when no property matches and when the property's value is null, and the insert
        /// methods treat the two cases the same way.
        /// </summary>
        private Object getValue(string columnName)
        {
            Type tip = this.GetType();
            PropertyInfo[] pi = tip.GetProperties();
            pi = tip.GetProperties();

            foreach (PropertyInfo property in pi)
            {
                if (columnName.Equals(property.Name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return property.GetValue(this, null);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a fresh row from dt's schema. A column is copied from its property only when the
        /// new row already holds a non-null value for it. If dt is null, dr is left unchanged.
        /// </summary>
        public void createDataRow()
        {
            if (dt != null)
            {
                dr = dt.NewRow();
                Type tip = this.GetType();
                PropertyInfo[] pi = tip.GetProperties();
                pi = tip.GetProperties();

                foreach (PropertyInfo property in pi)
                    foreach (DataColumn col in dr.Table.Columns)
                    {
                        if (col.ColumnName.Equals(property.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!dr.IsNull(col.ColumnName))
                                dr[col.ColumnName] = property.GetValue(this, null);
                        }
                    }
            }
        }

        /// <summary>
        /// Case-insensitive test for whether the column appears in the exclusion list.
        /// </summary>
        private bool checkIfExclude(string column, List<string> exclude)
        {
            bool exc = false;
            foreach (string excl in exclude)
            {
                if (excl.Equals(column,StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return exc;
        }
    }
}
