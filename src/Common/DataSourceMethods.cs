using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Common
{
    public static class DataSourceMethods
    {
        // [COLUMN] in a filter stands for the value of that column
        private static readonly Regex ColumnPattern = new Regex(@"\[([^\[\]]+)\]");

        /// <summary>
        /// Text of a label or bar code: the columns named in the filter are replaced by the row's values
        /// </summary>
        /// <param name="filter">text with column names in square brackets, e.g. "[NAME] [SURNAME]"</param>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public static string GetDataFromDataSourceFilterForTextObjects(string filter, Dictionary<string, object> dataRow)
        {
            return ColumnPattern.Replace(filter, match =>
            {
                object value;
                if (!dataRow.TryGetValue(match.Groups[1].Value, out value) || value == null || value == DBNull.Value)
                {
                    return string.Empty;
                }
                return value.ToString();
            });
        }
    }
}
