/*
 * Keeps one user's records as an XML document in memory and persists it to a per-user file, with a
 * few string-array helpers and backup file writers alongside. ReadXml loads
 * SoftPath\Users\<id>\data.db into the shared static DataXml, and SaveXml writes a document back
 * and then calls ReadXml, so after a save DataXml is the reparsed file. Records are elements named
 * after their table, each holding String children with a name attribute. A master element keeps
 * one nodename counter per table, which AddXml uses to hand out artid values. AddXml, ModiXml and
 * DelXml edit DataXml and then save, while the table, count and lookup methods only read DataXml,
 * so ReadXml must run before them.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Text;
using Qualevel.Common;

namespace Qualevel.Data
{
    /// <summary>
    /// 数据处理类
    /// </summary>
    public class Sqlser
    {
        /// <summary>
        /// Shared by every XML method in this class and replaced wholesale by each successful load.
        /// Before any load it is an empty document, in which lookups find no records.
        /// </summary>
        public static XmlDocument DataXml = new XmlDocument();

        /// <summary>
        /// Returns a new array one element shorter, with the element at aid left out and later
        /// elements shifted down by one: ["a","b","c"] with aid 1 gives ["a","c"]. An empty array,
        /// or an aid at or past the end, returns the same array instance unchanged.
        /// </summary>
        public static string[] DelArray(string[] stringArray, int aid)
        {
            if (stringArray.Length > 0 && aid < stringArray.Length)
            {
                string[] newArray = new string[stringArray.Length - 1];
                for (int i = 0; i < aid; i++)
                {
                    newArray[i] = stringArray[i];
                }
                for (int i = aid + 1; i < stringArray.Length; i++)
                {
                    newArray[i - 1] = stringArray[i];
                }
                return newArray;
            }
            else
            {
                return stringArray;
            }
        }
        /// <summary>
        /// Removes each value listed in str from allarray, at most one element per entry of str, at
        /// the index Utils.GetArrayID reports. Returns null when allarray is empty or when str has
        /// as many elements as allarray or more, and returns allarray itself when str is empty. For
        /// example, ["a","b","c"] less ["b"] gives ["a","c"], but less ["a","b","c"] gives null.
        /// </summary>
        public static string[] DelArr(string[] allarray, string[] str)
        {
            string[] returnarray = allarray;
            if (allarray.Length > 0 && str.Length > 0)
            {
                if (str.Length >= allarray.Length)
                { returnarray = null; }//数组超出
                else
                {
                    for (int i = 0; i < str.Length; i++)
                    {
                        // Lookup and removal both run on the current, already shrunk array, so an
                        // index is never taken from the old layout.
                        if (Utils.InArray(str[i], returnarray) == true)
                        { returnarray = Sqlser.DelArray(returnarray, Utils.GetArrayID(str[i], returnarray)); }
                    }
                }
            }
            else if (allarray.Length <= 0)
            { returnarray = null; }//数组超出
            else
            { returnarray = allarray; }
            return returnarray;
        }
        /// <summary>
        /// Overwrites the element at aid in place and returns the same array, so the caller's array
        /// changes too. An aid below 0 or past the end leaves it untouched.
        /// </summary>
        public static string[] ModiArray(string[] stringArray, string str, int aid)
        {
            Utils.GetInArrayID(str, stringArray);
            if (aid >= 0 && aid < stringArray.Length)
            {
                stringArray[aid] = str;
                return stringArray;
            }
            else
            {
                return stringArray;
            }
        }
        /// <summary>
        /// Puts str in front of the existing elements in a new array: ["b","c"] plus "a" gives
        /// ["a","b","c"]. When Utils.IsArrays rejects the input, the result is a one-element array
        /// holding only str.
        /// </summary>
        public static string[] AddArray(string[] stringArray, string str)
        {
            if (Utils.IsArrays(stringArray) == true)
            {
                string[] newArray = new string[stringArray.Length + 1];
                newArray[0] = str;
                for (int i = 1; i <= stringArray.Length; i++)
                {
                    newArray[i] = stringArray[i - 1];
                }
                return newArray;
            }
            else
            {
                string[] newArray = new string[1];
                newArray[0] = str;
                return newArray;
            }
        }
        /// <summary>
        /// 写入数据备份
        /// </summary>
        /// <param name="stringArray"></param>
        /// <param name="Folder"></param>
        public static void FileWrite(string[] stringArray, string Folder, string Fileload)
        {
            // Each array element becomes one UTF-8 line in SoftPath\Users\<Folder>\<Fileload>.db,
            // replacing any file already there. The folder must already exist, or
            // File.WriteAllLines throws.
            File.WriteAllLines(Utils.SoftPath + "\\Users\\" + Folder + "\\" + Fileload + ".db", stringArray, Encoding.UTF8);
        }
        /// <summary>
        /// 获取数据备份时间
        /// </summary>
        public static string Filedate()
        {
            // The last write time of the All Users 1.bak file serves as the backup time;
            // Directory.GetLastWriteTime also accepts a file path. Without that file, a fixed
            // message string is returned instead of a date.
            string path = Utils.SoftPath + "\\Users\\All Users\\1.bak";
            if (Utils.FileExists(path))
            {
                return Directory.GetLastWriteTime(path).ToString();
            }
            else
            {
                return "从未备份过";
            }
        }
        /// <summary>
        /// 读取XMl文件内容
        /// </summary>
        public static void ReadXml(string userid)
        {
            // Loads in this order: open data.db, unwrap the byte record, decode it as UTF-16, pass
            // it through Utils.Unlock, parse it, and only then replace DataXml. A missing file is
            // created through SaveXml(userid, ""), which writes the empty skeleton and calls back
            // here to load it. Any failure along the way, including a null record from
            // ReadByteRecord, leaves DataXml as a new empty document.
            try
            {
                string existsxml = Utils.SoftPath + "\\Users\\" + userid + "\\data.db";
                if (Utils.FileExists(existsxml))
                {
                    FileStream fs = new FileStream(existsxml, FileMode.Open);
                    byte[] o = ReadByteRecord(fs);
                    string str = Utils.Unlock(Encoding.Unicode.GetString(o));
                    XmlDocument xd = new XmlDocument();
                    // Trim removes whitespace around the text, because LoadXml rejects anything
                    // before the XML declaration.
                    xd.LoadXml(str.Trim());
                    DataXml = xd;
                    fs.Close();
                }
                else { SaveXml(userid, ""); }
            }
            catch { DataXml = new XmlDocument(); }
        }
        /// <summary>
        /// 保存XML文件内容
        /// </summary>
        public static void SaveXml(string userid, string xmlstr)
        {
            // Saves for the given user id rather than Utils.myid. When Utils.isNull accepts
            // xmlstr, the skeleton document with an empty master element is written instead.
            // Errors are swallowed, so the caller gets no signal that the save failed.
            try
            {
                if (Utils.isNull(xmlstr))
                {
                    xmlstr += "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";//utf-8编码必须，否则读取到的字符分割不正确。
                    xmlstr += "<rootnode><master>";
                    xmlstr += "</master></rootnode>";
                }
                string existsxml = Utils.SoftPath + "\\Users\\" + userid + "\\data.db";
                // The text goes through Utils.Enlock first and is then encoded as UTF-16, the
                // reverse of the load order in ReadXml.
                byte[] str = Encoding.Unicode.GetBytes(Utils.Enlock(xmlstr));
                // FileMode.Create truncates an existing data.db, so every save rewrites the whole
                // document.
                FileStream fs = new FileStream(existsxml, FileMode.Create);
                WriteByteRecord(fs, str);
                fs.Close();
                // Reloading after the write makes DataXml the parsed file contents. For a missing
                // file, the ReadXml, SaveXml, ReadXml cycle ends here because the file now exists.
                ReadXml(userid);
            }
            catch { }
        }
        /// <summary>
        /// 读取XMl文件内容
        /// </summary>
        public static void ReadXml()
        {
            // Same loading order, but for Utils.myid, with the stream closed by the using block.
            // Unlike the overload above, every failure here, including an unreadable record or bad
            // XML, calls SaveXml("") and so overwrites data.db with the empty skeleton.
            try
            {
                string existsxml = Utils.SoftPath + "\\Users\\" + Utils.myid + "\\data.db";
                if (Utils.FileExists(existsxml))
                {
                    using (FileStream fs = new FileStream(existsxml, FileMode.Open))
                    {
                        byte[] o = ReadByteRecord(fs);
                        string str = Utils.Unlock(Encoding.Unicode.GetString(o));
                        XmlDocument xd = new XmlDocument();
                        xd.LoadXml(str.Trim());
                        DataXml = xd;
                    }
                }
                else { SaveXml(""); }
            }
            catch { SaveXml(""); }
        }
        /// <summary>
        /// 保存XML文件内容
        /// </summary>
        public static void SaveXml(string xmlstr)
        {
            // Writes for Utils.myid and then reloads; unlike the user-id overload, exceptions are
            // rethrown to the caller. If the reload fails, ReadXml replaces the file with the
            // empty skeleton, so a document that cannot be read back does not stay on disk.
            try
            {
                if (Utils.isNull(xmlstr))
                {
                    xmlstr += "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";//utf-8编码必须，否则读取到的字符分割不正确。
                    xmlstr += "<rootnode><master>";
                    xmlstr += "</master></rootnode>";
                }
                string existsxml = Utils.SoftPath + "\\Users\\" + Utils.myid + "\\data.db";
                byte[] str = Encoding.Unicode.GetBytes(Utils.Enlock(xmlstr));
                FileStream fs = new FileStream(existsxml, FileMode.Create);
                WriteByteRecord(fs, str);
                fs.Close();
                ReadXml();
            }
            catch { throw; }
        }
        /// <summary>
        /// 读取数据文件中的字节数组记录（与原有文件格式兼容）
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static byte[] ReadByteRecord(Stream stream)
        {
            // Reads the layout that WriteByteRecord writes: a 0 byte, 16 skipped bytes, a 15 byte,
            // a skipped Int32, the Int32 payload length, a 2 byte, then the payload; the trailing
            // 11 byte is left unread. For a 10-byte payload, the length sits at offset 22 and the
            // payload at offsets 27 to 36. A marker mismatch, a negative length or a short payload
            // returns null. The reader is not disposed, so the stream stays open for the caller to
            // close.
            BinaryReader reader = new BinaryReader(stream);
            if (reader.ReadByte() != 0) { return null; }//文件头
            reader.ReadBytes(16);
            if (reader.ReadByte() != 15) { return null; }//字节数组记录
            reader.ReadInt32();
            int length = reader.ReadInt32();
            if (reader.ReadByte() != 2 || length < 0) { return null; }
            byte[] data = reader.ReadBytes(length);
            return data.Length == length ? data : null;
        }
        /// <summary>
        /// 写入数据文件中的字节数组记录（与原有文件格式兼容）
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="data"></param>
        private static void WriteByteRecord(Stream stream, byte[] data)
        {
            // Writes the header as 1 + 16 + 1 + 4 + 4 + 1 bytes, then the payload, then a closing
            // 11 byte; BinaryWriter writes each Int32 little-endian. So a 10-byte payload makes a
            // 38-byte file. The four header Int32 values, and the Int32 after the 15 byte, are
            // only skipped on read. Flush pushes everything into the FileStream before the caller
            // closes it.
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write((byte)0);
            writer.Write(1);
            writer.Write(-1);
            writer.Write(1);
            writer.Write(0);
            writer.Write((byte)15);
            writer.Write(1);
            writer.Write(data.Length);
            writer.Write((byte)2);
            writer.Write(data);
            writer.Write((byte)11);
            writer.Flush();
        }
        /// <summary>
        /// 添加一个XML节点
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="xmlstr"></param>
        public static void AddXml(string tablename, string xmlstr)
        {
            // Adds a record to tablename with the next id. If the master counter for "guests"
            // reads 4, the new record is <guests><String
            // name="artid">5</String>...xmlstr...</guests> and the counter becomes 5. xmlstr is
            // pasted in as text, so it must be well-formed String elements. The counter is updated
            // in DataXml first; then the whole document is serialized and the record is spliced in
            // as text before the save.
            int artid = GetTableId(tablename) + 1;//自动分配新的ID
            // newnode ends with the opening rootnode tag followed by the record, so the Replace
            // below makes the record the first child of rootnode.
            string newnode = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode><" + tablename + ">";
            newnode += "<String name=\"artid\">" + artid + "</String>";// 核心数据
            newnode += xmlstr;// 核心数据
            newnode += "</" + tablename + ">";
            // Only the first master element is handled, because every branch below ends with
            // break.
            XmlNodeList masterlist = DataXml.GetElementsByTagName("master");
            foreach (XmlNode xn in masterlist)
            {
                XmlDocument doc = new XmlDocument();
                // A copy of master is parsed on its own so that the nodename search looks only
                // inside it, while edits go to the live xn.
                doc.LoadXml(xn.OuterXml.Trim());
                XmlNodeList nodelist = doc.GetElementsByTagName("nodename");
                if (nodelist.Count <= 0)
                {
                    // When master has no counters yet, the new nodename element goes at the front
                    // of master.
                    xn.InnerXml = "<nodename name=\"" + tablename + "\">" + artid + "</nodename>" + xn.InnerXml;
                    break;
                }
                else
                {
                    int numb = 0;
                    foreach (XmlNode nd in nodelist)
                    {
                        if (nd.Attributes["name"].Value == tablename)
                        {
                            // The counter is raised by replacing the exact element text that holds
                            // artid - 1; for example <nodename name="guests">4</nodename> becomes
                            // 5. It only changes if the stored text is written exactly that way.
                            xn.InnerXml = xn.InnerXml.Replace("<nodename name=\"" + tablename + "\">" + (artid - 1) + "</nodename>", "<nodename name=\"" + tablename + "\">" + artid + "</nodename>");
                            numb = 1;
                            break;
                        }
                    }
                    if (numb > 0)
                    { break; }
                    else
                    {
                        // This table has no counter yet, so one starting at artid is added in
                        // front of the others.
                        xn.InnerXml = "<nodename name=\"" + tablename + "\">" + artid + "</nodename>" + xn.InnerXml;
                        break;
                    }
                }
            }
            string savenode = DataXml.OuterXml;
            // Splicing depends on the serialized document containing the declaration and
            // <rootnode> exactly as written here, with nothing between them. If that text is
            // absent, Replace changes nothing and only the counter update is saved.
            savenode = savenode.Replace("<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode>", newnode);// 核心数据
            SaveXml(savenode);
        }
        /// <summary>
        /// 更新节点
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="xmlstr"></param>
        public static void ModiXml(string tablename, string strname, string strValue, string xmlstr)
        {
            // Finds the first tablename record whose String field strname holds exactly strValue
            // and replaces all of its inner XML with xmlstr. So xmlstr must repeat every field
            // that should remain, including artid. The document is saved even when no record
            // matched.
            XmlNodeList xm = DataXml.GetElementsByTagName(tablename);
            foreach (XmlNode node in xm)
            {
                if (InXmlNode(node, strname, strValue))
                {
                    node.InnerXml = xmlstr;
                    break;
                }
            }
            SaveXml(DataXml.OuterXml);
        }
        /// <summary>
        /// 修改节点
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="strValue"></param>
        /// <param name="xmlstr"></param>
        public static void ModiXml(string tablename, string strValue, string xmlstr)
        {
            // Same as the overload above, with the match fixed to the artid field.
            XmlNodeList xm = DataXml.GetElementsByTagName(tablename);
            foreach (XmlNode node in xm)
            {
                if (InXmlNode(node, "artid", strValue))
                {
                    node.InnerXml = xmlstr;
                    break;
                }
            }
            SaveXml(DataXml.OuterXml);
        }
        /// <summary>
        /// 删除一个XML节点
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="artid"></param>
        public static void DelXml(string tablename, string artid)
        {
            // Deletes the first tablename record whose artid field equals artid. The match is
            // found on a parsed copy, but RemoveChild acts on the live xn, so the change lands in
            // DataXml. The master counter is not lowered, so AddXml does not hand out a deleted id
            // again.
            int numb = 0;
            XmlNodeList elemList = DataXml.GetElementsByTagName(tablename);
            foreach (XmlNode xn in elemList)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xn.OuterXml.Trim());
                XmlNodeList xdd = doc.GetElementsByTagName("String");
                foreach (XmlNode xnn in xdd)
                {
                    if (xnn.Attributes["name"].Value == "artid" && xnn.InnerText == artid)
                    {
                        numb = 1;
                        xn.ParentNode.RemoveChild(xn);
                        break;
                    }
                }
                // The outer loop is left right after a removal, because the live XmlNodeList
                // shrinks as the node leaves the document.
                if (numb == 1)
                { break; }
            }
            SaveXml(DataXml.OuterXml);
        }
        /// <summary>
        /// 删除一个XML节点
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="artid"></param>
        public static void DelXml(string tablename, string strname, string artid)
        {
            // Same deletion, but matched on any named field; only the first matching record is
            // removed, even if several share the value.
            int numb = 0;
            XmlNodeList elemList = DataXml.GetElementsByTagName(tablename);
            foreach (XmlNode xn in elemList)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xn.OuterXml.Trim());
                XmlNodeList xdd = doc.GetElementsByTagName("String");
                foreach (XmlNode xnn in xdd)
                {
                    if (xnn.Attributes["name"].Value == strname && xnn.InnerText == artid)
                    {
                        numb = 1;
                        xn.ParentNode.RemoveChild(xn);
                        break;
                    }
                }
                if (numb == 1)
                { break; }
            }
            SaveXml(DataXml.OuterXml);
        }
        /// <summary>
        /// 生成一个表格
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="curpage"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public static DataTable XmlTable(string tablename, int curpage, int pagesize)
        {
            // Returns page curpage of the tablename records, pagesize rows per page, with columns
            // taken from the first record. ilen counts records, and only those with an index in
            // [mlen, xlen) become rows: curpage 2 with pagesize 10 gives indexes 10 to 19, the
            // 11th to 20th records. If there are no records, or a record has a field missing from
            // the first record's columns, the call throws inside and returns an empty DataTable.
            try
            {
                if (curpage < 1) { curpage = 1; }
                int ilen = 0;
                int xlen = curpage * pagesize;
                int mlen = (curpage - 1) * pagesize;
                XmlNodeList xm = DataXml.GetElementsByTagName(tablename);
                DataTable nametable = Sqlser.CustomTable(xm[0]);
                DataRow rownewline = null;
                foreach (XmlNode tnode in xm)
                {
                    if (ilen >= mlen && ilen < xlen)
                    {
                        rownewline = nametable.NewRow();
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(tnode.OuterXml.Trim());
                        foreach (XmlNode node in doc.GetElementsByTagName("String"))
                        {
                            // Each value is first tried through Utils.Decrypt; when Utils.isNull
                            // rejects that result, the stored text is used instead. Either way,
                            // Utils.ReducXml is applied.
                            if (!Utils.isNull(Utils.Decrypt(node.InnerText)))
                            {
                                rownewline["" + node.Attributes["name"].Value + ""] = Utils.ReducXml(Utils.Decrypt(node.InnerText));
                            }
                            else
                            {
                                rownewline["" + node.Attributes["name"].Value + ""] = Utils.ReducXml(node.InnerText);
                            }
                        }
                        nametable.Rows.Add(rownewline);
                    }
                    else if (ilen >= xlen) { break; }
                    // ilen counts every record scanned, so page positions follow document order.
                    ilen++;
                }
                return nametable;
            }
            catch { return new DataTable(); }
        }
        /// <summary>
        /// 生成一个带条件的表格
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="curpage"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public static DataTable XmlTable(string tablename, string strname, string strValue, int curpage, int pagesize)
        {
            // Paged like the overload above, but ilen advances only for records where strname
            // equals strValue, so pages count matches: with pagesize 10, page 2 holds the 11th to
            // 20th matching records. Columns still come from the table's first record, whether it
            // matches or not.
            try
            {
                if (curpage < 1) { curpage = 1; }
                int ilen = 0;
                int xlen = curpage * pagesize;
                int mlen = (curpage - 1) * pagesize;
                XmlNodeList xm = DataXml.GetElementsByTagName(tablename);
                DataTable nametable = Sqlser.CustomTable(xm[0]);
                DataRow rownewline = null;
                foreach (XmlNode tnode in xm)
                {
                    if (InXmlNode(tnode, strname, strValue))
                    {
                        if (ilen >= mlen && ilen < xlen)
                        {
                            rownewline = nametable.NewRow();
                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(tnode.OuterXml.Trim());
                            foreach (XmlNode node in doc.GetElementsByTagName("String"))
                            {
                                if (!Utils.isNull(Utils.Decrypt(node.InnerText)))
                                {
                                    rownewline["" + node.Attributes["name"].Value + ""] = Utils.ReducXml(Utils.Decrypt(node.InnerText));
                                }
                                else
                                {
                                    rownewline["" + node.Attributes["name"].Value + ""] = Utils.ReducXml(node.InnerText);
                                }
                            }
                            nametable.Rows.Add(rownewline);
                        }
                        else if (ilen >= xlen) { break; }
                        ilen++;
                    }
                }
                return nametable;
            }
            catch { return new DataTable(); }
        }
        /// <summary>
        /// 生成一个表格
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static DataTable IdXmlTable(string tablename, string strname, string artid)
        {
            // Returns every tablename record whose strname field exactly equals artid, with no
            // paging. The comparison is on the stored text, before any decryption.
            try
            {
                XmlNodeList xm = DataXml.GetElementsByTagName(tablename);
                DataTable nametable = Sqlser.CustomTable(xm[0]);
                DataRow rownewline = null;
                foreach (XmlNode tnode in xm)
                {
                    if (InXmlNode(tnode, strname, artid))
                    {
                        rownewline = nametable.NewRow();
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(tnode.OuterXml.Trim());
                        foreach (XmlNode node in doc.GetElementsByTagName("String"))
                        {
                            if (!Utils.isNull(Utils.Decrypt(node.InnerText)))
                            {
                                rownewline["" + node.Attributes["name"].Value + ""] = Utils.ReducXml(Utils.Decrypt(node.InnerText));
                            }
                            else
                            {
                                rownewline["" + node.Attributes["name"].Value + ""] = Utils.ReducXml(node.InnerText);
                            }
                        }
                        nametable.Rows.Add(rownewline);
                    }
                }
                return nametable;
            }
            catch { return new DataTable(); }
        }
        /// <summary>
        /// 生成一个表格
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static DataTable IdXmlTable(string tablename, string artid)
        {
            // Same as above, with the field fixed to artid.
            try
            {
                XmlNodeList xm = DataXml.GetElementsByTagName(tablename);
                DataTable nametable = Sqlser.CustomTable(xm[0]);
                DataRow rownewline = null;
                foreach (XmlNode tnode in xm)
                {
                    if (InXmlNode(tnode, "artid", artid))
                    {
                        rownewline = nametable.NewRow();
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(tnode.OuterXml.Trim());
                        foreach (XmlNode node in doc.GetElementsByTagName("String"))
                        {
                            if (!Utils.isNull(Utils.Decrypt(node.InnerText)))
                            {
                                rownewline["" + node.Attributes["name"].Value + ""] = Utils.ReducXml(Utils.Decrypt(node.InnerText));
                            }
                            else
                            {
                                rownewline["" + node.Attributes["name"].Value + ""] = Utils.ReducXml(node.InnerText);
                            }
                        }
                        nametable.Rows.Add(rownewline);
                    }
                }
                return nametable;
            }
            catch { return new DataTable(); }
        }
        /// <summary>
        /// 读取节点数
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="strname"></param>
        /// <returns></returns>
        public static int ReadXmlNumber(string tablename, string strname, string strValue)
        {
            // Counts records whose strname field equals strValue, using InXmlNode, which treats
            // any error on a record as no match.
            try
            {
                int arrays = 0;
                XmlNodeList xm = DataXml.GetElementsByTagName(tablename);
                foreach (XmlNode node in xm)
                {
                    if (InXmlNode(node, strname, strValue))
                    {
                        arrays += 1;
                    }
                }
                return arrays;
            }
            catch { return 0; }
        }
        /// <summary>
        /// 读取节点数
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static int ReadXmlNumber(string tablename)
        {
            // GetElementsByTagName searches the whole document at every depth, so every element
            // with this name is counted, not only children of rootnode.
            try
            {
                XmlNodeList xm = DataXml.GetElementsByTagName(tablename);
                return xm.Count;
            }
            catch { return 0; }
        }
        /// <summary>
        /// 获得节点数
        /// </summary>
        /// <returns></returns>
        public static int GetTableId(string tablename)
        {
            // Reads the id counter for tablename from the first master element, converted by
            // Utils.Maths. With no master, or no counter for that table, the result is 0, so the
            // first AddXml gives artid 1.
            int arrays = 0;
            XmlNodeList masterlist = DataXml.GetElementsByTagName("master");
            foreach (XmlNode xn in masterlist)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xn.OuterXml.Trim());
                XmlNodeList nodelist = doc.GetElementsByTagName("nodename");
                foreach (XmlNode nd in nodelist)
                {
                    if (nd.Attributes["name"].Value == tablename)
                    {
                        arrays = Utils.Maths(nd.InnerText);
                        break;
                    }
                }
                break;
            }
            return arrays;
        }
        /// <summary>
        /// 读取是否存在XML
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="strname"></param>
        /// <param name="checkstr"></param>
        /// <returns></returns>
        public static bool InXml(string tablename, string strname, string checkstr)
        {
            // True when any tablename record has a String field strname whose raw text equals
            // checkstr. The inner break ends only the scan of one record; the outer loop keeps
            // going without changing the result.
            try
            {
                bool nameb = false;
                XmlNodeList xm = DataXml.GetElementsByTagName(tablename);
                foreach (XmlNode xn in xm)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xn.OuterXml.Trim());
                    foreach (XmlNode node in doc.GetElementsByTagName("String"))
                    {
                        if (node.Attributes["name"].Value == strname && node.InnerText == checkstr)
                        {
                            nameb = true;
                            break;
                        }
                    }
                }
                return nameb;
            }
            catch { return false; }
        }
        /// <summary>
        /// 读取是否存在XML
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static bool InXml(string tablename, string strnamea, string checkstra, string strnameb, string checkstrb)
        {
            // Both conditions must hold on the same record; returns true at the first record that
            // satisfies both.
            try
            {
                bool nameb = false;
                XmlNodeList xm = DataXml.GetElementsByTagName(tablename);
                foreach (XmlNode node in xm)
                {
                    if (InXmlNode(node, strnamea, checkstra) && InXmlNode(node, strnameb, checkstrb))
                    {
                        nameb = true;
                        break;
                    }
                }
                return nameb;
            }
            catch { return false; }
        }
        /// <summary>
        /// 读取是否存在XML节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="strname"></param>
        /// <param name="checkstr"></param>
        /// <returns></returns>
        public static bool InXmlNode(XmlNode node, string strname, string checkstr)
        {
            // Tests one record by parsing a copy of it and checking its String descendants for
            // name strname and text exactly checkstr. Text is compared as stored, not through
            // Utils.Decrypt as the table methods do, so a value kept encrypted must be passed in
            // its stored form. A null node, or a String without a name attribute, returns false.
            try
            {
                bool nameb = false;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(node.OuterXml.Trim());
                foreach (XmlNode xnode in doc.GetElementsByTagName("String"))
                {
                    if (xnode.Attributes["name"].Value == strname && xnode.InnerText == checkstr)
                    {
                        nameb = true;
                        break;
                    }
                }
                return nameb;
            }
            catch { return false; }
        }
        /// <summary>
        /// 自动生成内存表
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static DataTable CustomTable(XmlNode node)
        {
            // Builds an empty table with one string column per String child of node, in document
            // order, each named by its name attribute and defaulting to "". A null node throws,
            // which the table methods catch. A repeated name makes Columns.Add throw
            // DuplicateNameException.
            DataTable nametable = new DataTable("Names");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(node.OuterXml.Trim());
            foreach (XmlNode xnode in doc.GetElementsByTagName("String"))
            {
                DataColumn column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");//指定获取字符串类型的列    
                column.ColumnName = xnode.Attributes["name"].Value;//指定列名称
                column.DefaultValue = "";//指定列默认值
                nametable.Columns.Add(column);
            }
            return nametable;
        }
    }
}
