/*
 * Treats one XML document as a small database kept on disk in wrapped form. SaveXml passes the
 * text through Utils.Enlock, encodes it as UTF-16 and writes the bytes with BinaryFormatter;
 * ReadXml reverses those steps. The document has a rootnode with a master element, whose nodename
 * children hold the last issued id per table, plus record elements named after their table, each
 * with String children keyed by a name attribute. Callers load the document with ReadXml and pass
 * it to the add, modify or delete methods, which save it back to the path. The table, count and
 * lookup methods query it in memory.
 */
using System;
using System.Data;
using System.Xml;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Qualevel.Common;

namespace Qualevel.Data
{
	/// <summary>
	/// 用XML模拟数据库
	/// </summary>
	public class Xmlsql
	{
		#region 读取XML文档
		/// <summary>
		/// Reverses SaveXml: deserialize a byte array, decode it as UTF-16, pass it through
		/// Utils.Unlock, then parse. Any failure, including a missing file, rewrites the file with
		/// an empty skeleton and returns that skeleton (an empty XmlDocument if it cannot be written).
		/// </summary>
		public static XmlDocument ReadXml(string FilePath) 
		{
			try 
			{
				using (FileStream filestr = new FileStream(FilePath, FileMode.Open))
				{
					BinaryFormatter binaryformatter = new BinaryFormatter();
					binaryformatter.Binder = new ByteArrayBinder();
					byte[] objstr = ((byte[])binaryformatter.Deserialize(filestr));
					// The order mirrors SaveXml: the bytes are decoded as UTF-16 first and only
					// then passed to Unlock, because SaveXml applies Enlock before encoding.
					string xmlstr = Utils.Unlock(Encoding.Unicode.GetString(objstr));
					XmlDocument xmlpara = new XmlDocument();
					xmlpara.LoadXml(xmlstr.Trim());
					filestr.Close();
					return xmlpara;
				}
			}
			catch 
			{
				return SaveXml(FilePath, "") ? ReadXml(FilePath) : new XmlDocument();
			}
		}

		/// <summary>
		/// 只允许反序列化字节数组
		/// </summary>
		private sealed class ByteArrayBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Only a type name equal to the full name of byte[] is accepted. Any other type in
				// the stream raises SerializationException, which ReadXml's catch turns into a
				// rewrite of the file.
				if (typeName == typeof(byte[]).FullName)
				{
					return typeof(byte[]);
				}
				throw new SerializationException("不允许的类型: " + typeName);
			}
		}
		#endregion
		#region 保存XML文档
		/// <summary>
		/// Returns true once the bytes are written and false on any exception. The add, modify and
		/// delete methods ignore this result.
		/// </summary>
		public static bool SaveXml(string FilePath, string xmlstr) 
		{
			try 
			{
				// An input that Utils.isNull treats as empty is replaced by a skeleton with only
				// rootnode and an empty master element.
				if(Utils.isNull(xmlstr))	// 创建XML文档
				{
					xmlstr += "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
					xmlstr += "<rootnode><master>";
					xmlstr += "</master></rootnode>";
				}
				byte[] str = Encoding.Unicode.GetBytes(Utils.Enlock(xmlstr));
				// FileMode.Create truncates an existing file, so every save replaces the whole
				// content.
				FileStream filestr = new FileStream(FilePath, FileMode.Create);
				BinaryFormatter binaryformatter = new BinaryFormatter();
				binaryformatter.Serialize(filestr,str);
				filestr.Close();
				return true;
			}
			catch 
			{
				return false;
			}
		}
		#endregion
		#region 往XML添加记录(增)
		/// <summary>
		/// 添加一条记录
		/// </summary>		
		public static void AddXml(XmlDocument ParamXml, string FilePath, string tablename, string xmlstr) 
		{
			// Example: if master has a nodename for this table holding 5, the new record gets
			// artid 6 and the counter becomes 6. With no entry, GetTableId gives 0 and the first
			// id is 1.
			int id = (GetTableId(ParamXml, tablename))+1;	// 添加时取得ID
			string astr = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode><" + tablename + ">";
			astr += "<String name=\"artid\">" + id + "</String>";
			astr += xmlstr;
			astr += "</" + tablename + ">";
			
			// 修改XML文档ID值
			XmlNodeList xmlNodeList = ParamXml.GetElementsByTagName("master");
			// Only the first master element is handled, since every branch below ends in break.
			// Setting InnerXml changes ParamXml itself, so the caller's document gains the counter
			// update.
			foreach(XmlNode xmlNode in xmlNodeList)
			{
				// The master is copied into its own document so that the nodename search runs only
				// inside it.
				XmlDocument xmlparam = new XmlDocument();
				xmlparam.LoadXml(xmlNode.OuterXml.Trim());
				XmlNodeList xmlparamList = xmlparam.GetElementsByTagName("nodename");	// 查询根元素

				if(xmlparamList.Count <= 0)		// 创建根元素
				{							
					xmlNode.InnerXml = "<nodename name=\"" + tablename + "\">" + id + "</nodename>" + xmlNode.InnerXml;
					break;
				}
				
				int f = 0;
				foreach(XmlNode node in xmlparamList) 
				{
					if (node.Attributes["name"].Value == tablename) 
					{
						// The old counter is found by text match on id - 1, the value GetTableId
						// just read, and rewritten as id.
						xmlNode.InnerXml = (xmlNode.InnerXml).Replace("<nodename name=\"" + tablename + "\">" + (id - 1) + "</nodename>", "<nodename name=\"" + tablename + "\">" + id + "</nodename>");
						f = 1;
						break;
					}
				}
				if(f == 1) {break;}
				xmlNode.InnerXml = "<nodename name=\"" + tablename + "\">" + id + "</nodename>" + xmlNode.InnerXml;	// 存储ID		
				break;
			}
			string newxml = ParamXml.OuterXml;
			// The record is spliced in right after the opening rootnode by text replacement, so it
			// becomes the first record. This requires OuterXml to begin with exactly this
			// declaration and tag; otherwise Replace changes nothing. ParamXml itself never holds
			// the new record, only the saved file does.
			newxml = newxml.Replace("<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode>", astr);
			SaveXml(FilePath, newxml);
		}
		#endregion
		#region 往XML里修改新数据
		/// <summary>
		/// 修改一行记录
		/// </summary>		
		public static void ModiXml(XmlDocument ParamXml, string FilePath, string tablename, string strname, string strValue, string xmlstr) 
		{
			// Only the first record whose String child matches strname and strValue changes. Its
			// entire content is replaced by xmlstr, so xmlstr must carry every String child to
			// keep, including artid. The file is saved even when nothing matched.
			XmlNodeList xmlNodeList = ParamXml.GetElementsByTagName(tablename);	// 修改XML文档
			foreach(XmlNode node in xmlNodeList) 
			{
				if(InXmlNode(node, strname, strValue)) 
				{
					node.InnerXml = xmlstr;
					break;
				}
			}
			SaveXml(FilePath, ParamXml.OuterXml);
		}
		#endregion
		#region 往XML里删除数据
		/// <summary>
		/// 删除一行记录
		/// </summary>
		public static void DelXml(XmlDocument ParamXml, string FilePath, string tablename, string strname, string artid) 
		{
			// Removes only the first matching record and leaves the master counter alone, so later
			// AddXml ids keep rising and deleted ids are not reused.
			XmlNodeList xmlNodeList = ParamXml.GetElementsByTagName(tablename);	// 修改XML文档
			foreach(XmlNode node in xmlNodeList) 
			{
				if(InXmlNode(node, strname, artid)) 
				{
					node.ParentNode.RemoveChild(node);
					break;
				}
			}
			SaveXml(FilePath, ParamXml.OuterXml);
		}
		#endregion
		#region Xml文档数据导入数据表
		public static DataTable XmlTable(XmlDocument ParamXml, string tablename, int curpage, int pagesize) 
		{
			try 
			{
				// Pages are 1-based, and a curpage below 1 is treated as 1. Example: curpage 3
				// with pagesize 10 gives snum 20 and fnum 30, so records at zero-based positions
				// 20 to 29 become rows.
				if(curpage<1)
				{
					curpage=1;
				}
				int num = 0;
				int fnum = curpage * pagesize;	// 获取结尾ID
				int snum = (curpage - 1) * pagesize;	// 获取开始ID
				XmlNodeList xmlNodeList = ParamXml.GetElementsByTagName(tablename);
				DataTable tempTable;
				// Columns come from Sqlser.CustomTable applied to the first record. Any exception
				// in this block, such as a String name with no matching column, makes the method
				// return an empty DataTable.
				tempTable = Sqlser.CustomTable(xmlNodeList[0]);
				DataRow tempRow = null;
				foreach(XmlNode node in xmlNodeList) 
				{
					if(num >= snum && num < fnum) 
					{									
						tempRow = tempTable.NewRow();
						XmlDocument xmlparam = new XmlDocument();
						xmlparam.LoadXml(node.OuterXml.Trim());
						XmlNodeList xmlparamList = xmlparam.GetElementsByTagName("String");
						foreach(XmlNode newNodes in xmlparamList)
						{
							// When Utils.isNull judges the Utils.Decrypt result empty, the raw
							// text is stored instead; otherwise the decrypted text is used.
							if(!Utils.isNull(Utils.Decrypt(newNodes.InnerText))) 
							{
								tempRow[newNodes.Attributes["name"].Value.ToString()] = Utils.Decrypt(newNodes.InnerText);
							}
							else 
							{							
								tempRow[newNodes.Attributes["name"].Value.ToString()] = newNodes.InnerText;
							}
						}	
						tempTable.Rows.Add(tempRow);
					}
					else if(num >= fnum) 
					{
						break;
					}
					num++;
				}
				return tempTable;
			}
			catch
			{
				return new DataTable();
			}
		}
		#endregion
		#region Xml文档导入数据表(增)
		public static DataTable IdXmlTable(XmlDocument ParamXml, string tablename, string strname, string artid)
		{
			try 
			{
				XmlNodeList xmlNodeList = ParamXml.GetElementsByTagName(tablename);
				DataTable tempTable; 
				tempTable = Sqlser.CustomTable(xmlNodeList[0]);
				DataRow tempRow = null;
				foreach(XmlNode xmlNode in xmlNodeList) 
				{
					// No paging and no early stop here: every record matching strname and artid
					// becomes a row, so a repeated value yields several rows.
					if (InXmlNode(xmlNode, strname, artid)) 
					{
						tempRow = tempTable.NewRow();
						XmlDocument xmlparam = new XmlDocument();
						xmlparam.LoadXml(xmlNode.OuterXml.Trim());
						XmlNodeList xmlparamNodeList = xmlparam.GetElementsByTagName("String");
						foreach(XmlNode newNodes in xmlparamNodeList) 
						{
							if(!Utils.isNull(Utils.Decrypt(newNodes.InnerText)))
							{
								tempRow[newNodes.Attributes["name"].Value.ToString()] = Utils.Decrypt(newNodes.InnerText);
							}
							else 
							{							
								tempRow[newNodes.Attributes["name"].Value.ToString()] = newNodes.InnerText;
							}
						}	
						tempTable.Rows.Add(tempRow);
					}
				}
				return tempTable;
			}
			catch
			{
				return new DataTable();
			}
		}
		#endregion
		/// <summary>
		/// 读取符合条件的XML记录数目
		/// </summary>
		#region 读取XML文档中记录数量
		public static int ReadXmlNumber(XmlDocument ParamXml, string tablename, string strname, string strValue) 
		{
			try
			{
				int num = 0;
				XmlNodeList xmlNodeList = ParamXml.GetElementsByTagName(tablename);
				foreach(XmlNode node in xmlNodeList) 
				{
					// Matches by exact stored text through InXmlNode, which returns false on
					// errors, so a malformed record is simply not counted.
					if(InXmlNode(node, strname, strValue)) 
					{
						num++;
					}
				}
				return num;
			}
			catch
			{
				return 0;
			}
		}
		#endregion
		/// <summary>
		/// 读取整个XML记录数
		/// </summary>
		#region 读取XML文档中记录数量
		public static int ReadXmlNumber(XmlDocument ParamXml, string tablename) 
		{
			try
			{
				// Counts every element named tablename anywhere in the document, with no filter.
				XmlNodeList xmlNodeList = ParamXml.GetElementsByTagName(tablename);	
				return xmlNodeList.Count;
			}
			catch
			{
				return 0;
			}
		}
		#endregion
		#region 读取ID值(增)
		/// <summary>
		/// Returns the counter in the first master's nodename entry for tablename, converted by
		/// Utils.Maths. It returns 0 when there is no master element or no entry for that table.
		/// </summary>
		public static int GetTableId(XmlDocument ParamXml, string tablename) 
		{
			int id = 0;
			XmlNodeList xmlNodeList = ParamXml.GetElementsByTagName("master");
			foreach(XmlNode node in xmlNodeList) 
			{
				XmlDocument xmlparam = new XmlDocument();
				xmlparam.LoadXml(node.OuterXml.Trim());
				XmlNodeList xmlparamList=xmlparam.GetElementsByTagName("nodename");
				foreach(XmlNode newnode in xmlparamList) 
				{
					if (newnode.Attributes["name"].Value == tablename) 
					{
						id=Utils.Maths(newnode.InnerText);
						break;
					}
				}
				break;
			}
			return id;
		}
		#endregion
		#region 检测XmlNode是否存在查询对像(增)
		/// <summary>
		/// Returns true when any String descendant of node has a name attribute equal to strname
		/// and inner text equal to checkstr. The comparison is case-sensitive and uses the stored
		/// text, not the Utils.Decrypt result that XmlTable shows. Any exception, such as a String
		/// without a name attribute, gives false.
		/// </summary>
		public static bool InXmlNode(XmlNode node, string strname, string checkstr) 
		{
			try
			{
				bool arelt = false;
				XmlDocument xmlparam = new XmlDocument();
				xmlparam.LoadXml(node.OuterXml.Trim());
				XmlNodeList xmlparamList = xmlparam.GetElementsByTagName("String");

				foreach(XmlNode newnode in xmlparamList)
				{
					if (newnode.Attributes["name"].Value == strname && newnode.InnerText == checkstr) 
					{
						arelt=true;
						break;
					}
				}
				return arelt;
			}
			catch
			{
				return false;
			}
		}
		#endregion
	}
}
