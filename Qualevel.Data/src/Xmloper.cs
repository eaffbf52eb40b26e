/*
 * Turns DataTable rows into XML text and edits an XmlDocument in which each record is an element
 * named after its table, holding one str child per column with name and Type attributes. AddXmlStr
 * and ModiXmlStr only return fragments, while ModiXml and DelXml change the document passed in,
 * finding the target record through Xmldata.InXmlNode on its id. XmlTime, XmlId and XmlScalar read
 * one row back through Xmldata.XmlTable and fall back to "" or 0 when it is empty. Nothing here
 * saves the document, so the caller must persist it.
 */
using System;
using System.Xml;
using System.Data;

namespace Qualevel.Data
{
    /// <summary>
    /// Xml文档数据操作公共类
    /// </summary>
    public class Xmloper {

        /// <summary>
        /// 根据需要追加表记录到XML字符串
        /// </summary>
        /// <param name="mylist">表记录对象</param>
        /// <param name="tablename">追加XML表名</param>
        public static  string AddXmlStr(DataTable mylist, string tablename) {
            // Builds the result by concatenation; an empty table, or one whose every id is already
            // stored, returns "".
            string strList =""; string strTypeCode;
            foreach (DataRow mylist_rows in mylist.Rows) {
                // 条件：如果XML文件中已经存在该记录，则不新增记录
                if (Xmldata.XmlNumber(tablename, "id=" + mylist_rows["id"].ToString()) <= 0) {
                    // Reached only when XmlNumber reports no stored record with this id; the row
                    // needs an id column or the indexer above throws. Each new row is wrapped in
                    // an element named after tablename.
                    strList = strList + "<" + tablename + ">";
                    for (int n = 0; n < mylist.Columns.Count; n++) {
                        // The Type attribute records the cell's runtime type name, such as
                        // System.Int32 for an int cell.
                        strTypeCode = mylist_rows[n].GetType().ToString();
                        if (mylist_rows[n].GetType().ToString() == "System.DBNull") {
                            // A null cell has type System.DBNull; it is written as System.String,
                            // and its text is empty because DBNull.ToString() returns "".
                            strTypeCode = "System.String";
                        }
                        // Example: tablename city and a row with id 5 and a null name give
                        // <city><str name="id" Type="System.Int32">…</str><str name="name"
                        // Type="System.String">…</str></city>, each value being FilterXml applied
                        // to the cell text.
                        strList = strList + "<str name=\"" + mylist.Columns[n].ColumnName + "\" Type=\"" + strTypeCode + "\">" + Qualevel.Common.Utils.FilterXml(mylist_rows[n].ToString()) + "</str>";
                    }
                    strList = strList + "</" + tablename + ">";
                }
            }
            return strList;
        }
        /// <summary>
        /// 根据需要修改XML字符串中的记录(要求：XML字符串存储节点名为tablename)
        /// </summary>
        /// <param name="mylist">表记录对象</param>
        public static string ModiXmlStr(DataTable mylist) {
            string strList = ""; string strTypeCode;
            // 只取第一条记录进行存储
            foreach (DataRow mylist_rows in mylist.Rows) {
                // Unlike AddXmlStr there is no wrapping element and no id check: the result holds
                // only str children, the shape ModiXml writes as a node's InnerXml.
                for (int n = 0; n < mylist.Columns.Count; n++) {
                    strTypeCode = mylist_rows[n].GetType().ToString();
                    if (mylist_rows[n].GetType().ToString() == "System.DBNull") {
                        strTypeCode = "System.String";
                    }
                    strList = strList + "<str name=\"" + mylist.Columns[n].ColumnName + "\" Type=\"" + strTypeCode + "\">" + Qualevel.Common.Utils.FilterXml(mylist_rows[n].ToString()) + "</str>";
                }
                // Stops after the first row, so any further rows are ignored; an empty table
                // returns "".
                break;
            }
            return strList;
        } 
        /// <summary>
        /// 根据需要修改XML文件中的记录
        /// </summary>
        /// <param name="XmlStr">XML文档对象</param>
        /// <param name="mylist">表记录对象</param>
        /// <param name="tablename">修改记录表名</param>
        /// <param name="strValue">修改记录标识</param>
        public static void ModiXml(XmlDocument XmlStr, DataTable mylist, string tablename, string strValue) {
            // 获取表名对应的所有节点，并筛选出所要修改的记录
            string strList = ""; string strTypeCode;
            // Returns every element named tablename at any depth of the document, in document
            // order.
            XmlNodeList xn = XmlStr.GetElementsByTagName(tablename);

            // There is no break here, so with several rows every row's str elements are
            // concatenated into the one replacement.
            foreach (DataRow mylist_rows in mylist.Rows) {
                for (int n = 0; n < mylist.Columns.Count; n++) {
                    strTypeCode = mylist_rows[n].GetType().ToString();
                    if (mylist_rows[n].GetType().ToString() == "System.DBNull") {
                        strTypeCode = "System.String";
                    }
                    strList = strList + "<str name=\"" + mylist.Columns[n].ColumnName + "\" Type=\"" + strTypeCode + "\">" + Qualevel.Common.Utils.FilterXml(mylist_rows[n].ToString()) + "</str>";
                }
            }
            foreach(XmlNode node in xn) {
                if (Xmldata.InXmlNode(node, "id", strValue)) {
                    // 将XML中的节点替换为从数据库中检索的记录
                    node.InnerXml =strList;
                    // Only the first record with this id is updated, and the loop over the live
                    // node list ends once the document has changed.
                    break;
                }
            }
        }
        /// <summary>
        /// 根据需要删除XML文件中的记录
        /// </summary>
        /// <param name="XmlStr">XML文档对象</param>
        /// <param name="tablename">删除记录表名</param>
        /// <param name="strValue">删除记录标识</param>
        public static void DelXml(XmlDocument XmlStr, string tablename, string strValue) {
            // 获取表名对应的所有节点，并筛选出所要删除的记录
            XmlNodeList xn = XmlStr.GetElementsByTagName(tablename);
            // Each element named tablename is tested in document order; InXmlNode decides whether
            // its id matches strValue.
            foreach(XmlNode node in xn) {
                if (Xmldata.InXmlNode(node, "id", strValue)) {
                    // 移除从XML中查询到的ID记录
                    node.ParentNode.RemoveChild(node);
                    // Only the first matching record is removed, and the loop ends right after the
                    // removal changes the live list it is enumerating.
                    break;
                }
            }
        }
        /// <summary>
        /// 检索表变更版本号（存储于XML节点：history)
        /// </summary>
        public static string XmlTime() {
            // Reads the history records through Xmldata.XmlTable; only the first row of the
            // default view is used.
            DataTable mylisttab = Xmldata.XmlTable("history");
            if (mylisttab.Rows.Count > 0) {
                DataRowView rowView = mylisttab.DefaultView[0];
                return rowView["times"].ToString();
            } 
            else {
                // An empty history yields "" rather than null.
                return "";
            }
        }
        /// <summary>
        /// 检索表变更编号（存储于XML节点：history)
        /// </summary>
        public static int XmlId() {
            DataTable mylisttab = Xmldata.XmlTable("history");
            if (mylisttab.Rows.Count > 0) {
                DataRowView rowView = mylisttab.DefaultView[0];
                // int.Parse throws FormatException when the stored id text is not an integer; an
                // empty history returns 0 instead.
                return int.Parse(rowView["id"].ToString());
            } 
            else {
                return 0;
            }
        }
        /// <summary>
        /// XML文件指定节点按标识倒序排列取第一笔值
        /// </summary>
        public static int XmlScalar(string tablename) {
            // Asks XmlTable for the tablename records with the sort "[id] desc" and takes the
            // first row of the result.
            DataTable mylisttab = Xmldata.XmlTable(tablename, "", "[id] desc", 0, 1);
            if (mylisttab.Rows.Count > 0) {
                DataRowView rowView = mylisttab.DefaultView[0];
                return int.Parse(rowView["id"].ToString());
            } 
            else {
                // 0 is returned both when there are no records and when the top id is 0, so
                // callers cannot tell these apart.
                return 0;
            }
        }
    }
}
