/*
 * Keeps one XmlDocument in memory that ReadXml loads from a file under Utils.SoftPath and SaveXml
 * writes back. The file holds a BinaryFormatter byte array of the Unicode text passed through
 * Utils.Enlock or Utils.Unlock. The query methods find every element with a given tag name and
 * turn it into a DataTable row, with one column per descendant "str" element. Filtering, paging
 * and counting all start from the unfiltered XmlTable(tablename). Until ReadXml succeeds, DocXml
 * is empty and queries give empty tables. Errors are swallowed and reported as false, an empty
 * table or 0.
 */
using System;
using System.Data;
using System.Text;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Qualevel.Common;

namespace Qualevel.Data
{
    public class Xmldata
    {
        /// <summary>
        /// Shared by every query; ReadXml replaces it only after a successful parse.
        /// </summary>
        public static XmlDocument DocXml = new XmlDocument();

        public static bool ReadXml()
        {
            try
            {
                string path = Utils.SoftPath + "\\Users\\All Users\\data.db";
                // A missing file still returns true and leaves DocXml as it was.
                if (Utils.FileExists(path))
                {
                    FileStream fs = new FileStream(path, FileMode.Open);
                    BinaryFormatter serializer = new BinaryFormatter();
                    // The binder throws on any type lookup, so only data the formatter decodes
                    // without binding a type loads, such as the byte array SaveXml writes.
                    // Anything else ends in the catch and returns false.
                    serializer.Binder = new ByteArrayOnlyBinder();
                    // Anything other than a byte array becomes null here, and GetString then
                    // throws, so the method returns false.
                    byte[] strdata = serializer.Deserialize(fs) as byte[];
                    string xmlstr = Utils.Unlock(Encoding.Unicode.GetString(strdata));

                    XmlDocument xdoc = new XmlDocument();
                    // With no resolver, external entities and DTDs are not fetched while parsing.
                    xdoc.XmlResolver = null;
                    xdoc.LoadXml(xmlstr.Trim());
                    DocXml = xdoc;

                    fs.Close();
                }
                return true;
            }
            catch { return false; }
        }

        public static void SaveXml(string xmlstr)
        {
            try
            {
                // Empty input is replaced by a document holding an empty history under rootnode.
                if (Utils.isNull(xmlstr))
                {
                    xmlstr += "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                    xmlstr += "<rootnode><history>";
                    xmlstr += "</history></rootnode>";
                }

                string path = Utils.SoftPath + "\\Users\\All Users\\data.db";
                // SaveXml does not refresh DocXml, so ReadXml must run again to query the saved
                // text.
                byte[] data = Encoding.Unicode.GetBytes(Utils.Enlock(xmlstr));
                // FileMode.Create truncates any existing file.
                FileStream fsOut = new FileStream(path, FileMode.Create);
                BinaryFormatter serializer = new BinaryFormatter();
                serializer.Serialize(fsOut, data);
                fsOut.Close();
            }
            catch { }
        }

        /// <summary>
        /// 获取分页节点内容
        /// </summary>
        /// <param name="tablename">节点名称</param>
        /// <param name="seach">搜索条件</param>
        /// <param name="curpage">当前页面</param>
        /// <param name="pagesize">分页大小</param>
        public static DataTable XmlTable(string tablename, string seach, string order, int curpage, int pagesize)
        {
            try
            {
                if (curpage < 1)
                    curpage = 1;

                // Example: curpage 3 and pagesize 10 give minstart 20 and finish 30, so matches at
                // positions 20 to 29 are kept. A pagesize of 0 keeps nothing.
                int start = 0, finish = curpage * pagesize, minstart = (curpage - 1) * pagesize;

                DataTable mydt = XmlTable(tablename);
                // seach is a DataTable.Select filter and order a sort expression. An invalid
                // expression or an unknown column throws, and the method returns an empty table
                // with no columns.
                DataRow[] drlist = mydt.Select(seach, order);

                // Clone copies the columns but no rows.
                DataTable dt = mydt.Clone(); dt.Clear();
                foreach (DataRow row in drlist)
                {
                    if (start >= minstart && start < finish)
                    {
                        dt.ImportRow(row);
                    }
                    else if (start >= finish)
                    {
                        break;
                    }
                    start++;
                }

                return dt;
            }
            catch { return new DataTable(); }
        }

        /// <summary>
        /// 获取符合条件的节点内容
        /// </summary>
        /// <param name="tablename">节点名称</param>
        /// <param name="seach">搜索条件</param>  
        public static DataTable XmlTable(string tablename, string seach)
        {
            try
            {
                DataTable mydt = XmlTable(tablename);
                // Matches come back newest first by the id column. A table without id throws, so
                // the method returns an empty table.
                DataRow[] drlist = mydt.Select(seach,"[id] desc");

                DataTable dt = mydt.Clone(); dt.Clear();
                foreach (DataRow row in drlist)
                {
                    dt.ImportRow(row);
                }
                return dt;
            }
            catch { return new DataTable(); }
        }

        /// <summary>
        /// 获取符合条件节点数量
        /// </summary>
        /// <param name="tablename">节点名称</param>
        /// <param name="seach">搜索条件</param>
        public static int XmlNumber(string tablename, string seach)
        {
            try
            {
                // Returns 0 when the tag is absent, because the filter then names a column the
                // empty table lacks.
                DataRow[] drlist = XmlTable(tablename).Select(seach);
                return drlist.Length;
            }
            catch { return 0; }
        }


        /// <summary>
        /// 获取节点内容
        /// </summary>
        public static DataTable XmlTable(string tablename)
        {
            try
            {
                // The schema comes from the first matching element only. With no match,
                // CustomTable receives null, and the resulting exception makes the method return
                // an empty table.
                XmlNodeList nodelist = DocXml.GetElementsByTagName(tablename);
                DataTable dt = CustomTable(nodelist[0]);
                foreach (XmlNode n in nodelist)
                {
                    DataRow dr = dt.NewRow();
                    XmlDocument xdoc = new XmlDocument();
                    // Each element is parsed as its own document so the "str" search covers just
                    // that element's descendants.
                    xdoc.LoadXml(n.OuterXml.Trim());
                    XmlNodeList partnodelist = xdoc.GetElementsByTagName("str");
                    foreach (XmlNode pn in partnodelist)
                    {
                        // A name that the first element did not define throws, which discards the
                        // whole table. Columns missing from this element keep their default value.
                        dr["" + pn.Attributes["name"].Value + ""] = Utils.ReducXml(pn.InnerText);
                    }
                    dt.Rows.Add(dr);
                }
                return dt;
            }
            catch { return new DataTable(); }
        }

        /// <summary>
        /// 验证节点是否存在
        /// </summary>
        public static bool InXmlNode(XmlNode node, string strname, string checkstr)
        {
            try
            {
                bool bl = false;
                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(node.OuterXml.Trim());
                XmlNodeList partnodelist = xdoc.GetElementsByTagName("str");
                foreach (XmlNode pn in partnodelist)
                {
                    // The comparison is exact, with no trimming or case folding. A "str" element
                    // without a name attribute throws, so the method returns false.
                    if (pn.Attributes["name"].Value == strname && pn.InnerText == checkstr)
                    {
                        bl = true;
                        break;
                    }
                }
                return bl;
            }
            catch { return false; }
        }

        /// <summary>
        /// 生成DataTable架构
        /// </summary>
        public static DataTable CustomTable(XmlNode node)
        {
            // Exceptions are not caught here and reach the caller; a repeated column name throws
            // DuplicateNameException.
            DataTable dt = new DataTable("Names");
            XmlDocument xdoc = new XmlDocument();
            xdoc.LoadXml(node.OuterXml.Trim());
            XmlNodeList partnodelist = xdoc.GetElementsByTagName("str");
            foreach (XmlNode pn in partnodelist)
            {
                DataColumn dc = new DataColumn();
                dc.ColumnName = pn.Attributes["name"].Value;
                // The Type attribute must be a type name that Type.GetType can resolve.
                dc.DataType = System.Type.GetType(pn.Attributes["Type"].Value);
                dc.DefaultValue = getValue(pn.Attributes["Type"].Value);
                dt.Columns.Add(dc);
            }
            return dt;
        }
        /// <summary>
        /// Int32 columns default to 0, DateTime columns to the time the table is built, and any
        /// other type to null.
        /// </summary>
        public static object getValue(string TypeValue)
        {
            if (TypeValue == "System.Int32")
            {
                return 0;
            }
            else if (TypeValue == "System.DateTime")
            {
                return DateTime.Now;
            }
            return null;
        }

        /// <summary>
        /// Rejects every type name, so deserialization fails whenever the data needs one bound.
        /// </summary>
        private sealed class ByteArrayOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                throw new SerializationException("Unexpected type in data file: " + typeName);
            }
        }
    }
}
