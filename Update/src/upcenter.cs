/*
 * Runs as an invisible form that reads the installed version from the current user's registry and
 * downloads a comma-separated version list. For each version after the installed one, it downloads
 * that version's catalog and listed files into its own update subfolder, then appends a completion
 * marker to the catalog. When every later version is marked and a working connection string can be
 * built from encrypted registry values, it asks the user and ends the main program's processes. It
 * then applies the versions in order, running sql.txt scripts against the database and copying
 * other files over the application folder. All work after Form_Load runs on a background thread,
 * and CreaThread sets Version and Curlen before FileRepeat reads them.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Threading;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Update
{
	public class upcenter : System.Windows.Forms.Form
	{
		public upcenter()
		{
			InitializeComponent();
		}


		//Form は、Dispose をオーバーライドしてコンポーネント一覧をクリーンアップします。
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (!(components == null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//必要なデザイナ変数です。
		private System.ComponentModel.IContainer components = null;

		//メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
		//Windows フォーム デザイナを使用して変更してください。  
		//コード エディタを使って変更しないでください。
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//upcenter
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(351, 132);
			this.Name = "upcenter";
			this.Opacity = 0;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "升级程序";
			this.Load += new System.EventHandler(this.Form_Load);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Index of the installed version in Version, or -1 when it is not listed, in which case
		/// every listed version is processed; e.g. list "1.0,1.1,1.2" with installed "1.1" gives 1,
		/// so only index 2 is fetched.
		/// </summary>
		private int Curlen;//升级起始点
		private string edition = "";
		/// <summary>
		/// Relative paths such as "Version.txt" and "&lt;version&gt;/catalog.txt" are appended
		/// directly, so this base must end with a slash.
		/// </summary>
		private string TargetSite = "http://soft.welnero.example/update/";
		/// <summary>
		/// Both this and strKey are reassigned from decrypted registry values each time Conns is
		/// read.
		/// </summary>
		private string prefix = "lscxc_";
		private string strKey = "";
		private string SoftPath = Application.StartupPath;//应用程序路径
		private string Conn = "Server=192.168.1.100;Initial Catalog=cxcnet;User ID=sa;Password=your_password";
		private System.Threading.Thread DownThread;
		private string[] Version;
		/// <summary>
		/// OpenSubKey returns null for a missing key, so a missing key or edition value makes this
		/// handler throw before any download starts.
		/// </summary>
		private void Form_Load(System.Object sender, System.EventArgs e)
		{
			//检查用户更新版本
			RegistryKey rCU = Registry.CurrentUser;
            RegistryKey rsubSub = rCU.OpenSubKey("SOFTWARE",true);
            RegistryKey subrKey = rsubSub.OpenSubKey("Qualevel");
			edition = subrKey.GetValue("edition", null).ToString();
            //开始升级
            //检查文件夹update是否存在
            if (FileExists(SoftPath + @"\update") == false)
            {
                Directory.CreateDirectory(SoftPath + @"\update");
            }
            // Running the download on its own thread lets the load handler return; message boxes
            // and Application.Exit are then called from that thread.
            DownThread = new Thread(new ThreadStart(CreaThread));
            DownThread.Start();
        }
        private void CreaThread()
        {
			string fromPath = TargetSite + @"Version.txt";
			string downPath = SoftPath + @"\update\Version.txt";
			// Without the version list nothing can be compared, so the updater quits.
			if (!softdown(fromPath, downPath))
			{
				Application.Exit();
				return;
			}
			Version = SplitString(File.ReadAllText(downPath), ",");//所有版本
			Curlen = GetInArrayID(edition, Version);//用户当前版本所在版本数组中的位置
			FileRepeat();
		}
		//下载文件
		private void FileRepeat()
		{

			bool isup = true;//是否可以升级
			for (int i = Curlen + 1; i < Version.Length; i++)
			{//更新文件列表
				// Version names from the server that resolve outside the update folder are skipped
				// rather than used as paths.
				if (!IsUnder(SoftPath + @"\update", SoftPath + @"\update\" + Version[i]))
				{
					continue;
				}
				string fromPath = TargetSite + Version[i] + @"/catalog.txt";
				string downPath = SoftPath + @"\update\" + Version[i] + @"\catalog.txt";
				//检查目录是否存在
				if (FileExists(SoftPath + @"\update\" + Version[i]) == true)
				{
					if (FileExists(downPath))
					{
						loadFiles(File.ReadAllText(downPath), Version[i]);
						//检查缺失文件
					}
					else if (softdown(fromPath, downPath))
					{//重新下载
						loadFiles(File.ReadAllText(downPath), Version[i]);
					}
				}
				else
				{
					Directory.CreateDirectory(SoftPath + @"\update\" + Version[i]);
					//开始下载
					if (softdown(fromPath, downPath))
					{
						// loadFiles fetches each listed file and appends the completion marker
						// only when all downloads succeed.
						loadFiles(File.ReadAllText(downPath), Version[i]);
					}
				}
			}
			//文件更新完毕
			//检查文件下载完成，检查更新文件列表
			for (int i = Curlen + 1; i < Version.Length; i++)
			{
				if (!IsUnder(SoftPath + @"\update", SoftPath + @"\update\" + Version[i]))
				{
					isup = false;
					break;
				}
				string downPath = SoftPath + @"\update\" + Version[i] + @"\catalog.txt";
				if (FileExists(downPath))
				{
					string strt = File.ReadAllText(downPath);
					if (!isNull(strt))
					{
						string[] verStr = SplitString(strt, ",");
						if (verStr[verStr.Length - 1] == @"下载完成")
						{

						}
						else
						{
							isup = false;
							break;
						}
					}
					else
					{
						isup = false;
						break;
					}
				}
				else
				{
					isup = false;
					break;
				}
			}
			// True when nothing follows the installed version, e.g. length 3 and Curlen 2 gives 4
			// > 3; Curlen -1 gives 1, so any list of two or more entries still counts as an
			// update.
			if (Curlen + 2 > Version.Length)
			{//没有更新的版本，则不显示更新
				isup = false;
			}
			// Conns is null when registry values are missing, fail to decrypt or the test
			// connection fails, which blocks installing.
			if (isup == true && isNull(Conns) == false)
			{
				if (MessageBox.Show("更新程序已准备好！确定现在更新吗？更新程序需要关闭当前程序！", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					//关闭当前应用程序
					try
					{
						// Kills the first matching process and waits; KillProc then removes any
						// that remain.
						Process[] pro = Process.GetProcesses();
						foreach (Process p in pro)
						{
							if (p.ProcessName == "Qualevel")
							{
								p.Kill();
								p.Dispose();
								break;
							}
						}
						Thread.Sleep(3000);
						KillProc();
						//执行安装程序
						for (int j = Curlen + 1; j < Version.Length; j++)
						{
							//更新文件
							string[] verStr = SplitString(File.ReadAllText(SoftPath + @"\update\" + Version[j] + @"\catalog.txt"), ",");
							// Stops before the last field, which is the completion marker rather
							// than a file name.
							for (int a = 0; a < verStr.Length - 1; a++)
							{
								// An entry is applied only if it resolves inside both this
								// version's folder and the application folder.
								if (!IsUnder(SoftPath + @"\update\" + Version[j], SoftPath + @"\update\" + Version[j] + @"\" + verStr[a])
									|| !IsUnder(SoftPath, SoftPath + @"\" + verStr[a]))
								{
									continue;
								}
								if (verStr[a].EndsWith("sql.txt"))
								{
									//更新数据库
                                    foreach (string strSql in SplitString(File.ReadAllText(SoftPath + @"\update\" + Version[j] + @"\" + verStr[a]), "[mypage]"))
									{
										if (isNull(strSql))
										{
											continue;
										}
										//执行此命令
										using (SqlConnection sqlConn = new SqlConnection(Conns))
										{
											sqlConn.Open();
											SqlCommand myCmd = new SqlCommand(strSql, sqlConn);
											myCmd.ExecuteNonQuery();
										}
									}
								}
								else
								{
									//更新文件
									File.Copy(SoftPath + @"\update\" + Version[j] + @"\" + verStr[a], SoftPath + @"\" + verStr[a], true);
								}
							}
							//删除文件夹内的临时文件




							Dispose();
							// Deleting the catalog here means a later run will not treat this
							// version as ready.
							foreach (string fse in Directory.GetFileSystemEntries(SoftPath + @"\update\" + Version[j]))
							{
								File.Delete(fse);
							}



							//修改注册表中的版本为新的版本
							RegistryKey rCU = Registry.CurrentUser;
							RegistryKey rsubSub = rCU.OpenSubKey("SOFTWARE",true);
							RegistryKey subrKey = rsubSub.OpenSubKey("Qualevel",true);

							// Written after each version, so if a later version throws, the
							// registry holds the last one fully applied.
							subrKey.SetValue("edition", Version[j]);
						}
						Process.Start(Path.Combine(System.Windows.Forms.Application.StartupPath, "Qualevel.exe"));
						Application.Exit();
					}
					catch (Exception es)
					{
						MessageBox.Show(es.Message + "请从官方网站下载最新安装包安装。");
						
								Process.Start(Path.Combine(System.Windows.Forms.Application.StartupPath, "Qualevel.exe"));
                        Application.Exit();
			
					}
				}
				else
				{
					Application.Exit();
					return;
				}
			}
			else
			{
				Application.Exit();
			}
		}
		//结束主程序进程
		private void KillProc()
		{
			Process[] pro = Process.GetProcesses();
			foreach (Process p in pro)
			{
				if (p.ProcessName == "Qualevel")
				{
					p.Kill();
					p.Dispose();
					KillProc();
					break;
				}
			}
			Thread.Sleep(3000);
		}

		//Conns 数据链接
		private string Conns
		{
			get
			{
				try
				{
					//解析加密的注册表值
					RegistryKey rCU = Registry.CurrentUser;
					RegistryKey rsubSub = rCU.OpenSubKey("SOFTWARE", true);
					RegistryKey subrKey = rsubSub.OpenSubKey("Qualevel");
					prefix = Unlock(subrKey.GetValue("prefix", null).ToString());
					strKey = Unlock(subrKey.GetValue("strkey", null).ToString());
					string dataip = Unlock(subrKey.GetValue("dataip", null).ToString());
					string dataname = Unlock(subrKey.GetValue("dataname", null).ToString());
					string username = Unlock(subrKey.GetValue("username", null).ToString());
					string userpass = Unlock(subrKey.GetValue("userpass", null).ToString());
					//执行数据连接
					string connStr = "Server=" + dataip + "; Initial Catalog=" + dataname + ";User ID=" + username + ";Password='" + userpass + "'";
					SqlConnection Conn = new SqlConnection(connStr);
					Conn.Open();
					Conn.Close();
					return connStr;
				}
				catch
				{
					return null;
				}

			}
		}
		//安全文件解锁
		private string Unlock(string strDecrypt)
		{
			try
			{
				byte[] keyArray = UTF8Encoding.UTF8.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(@"YOUR_KEY_PASSPHRASE", "md5"));
				byte[] toDecryptArray = Convert.FromBase64String(strDecrypt);
				byte[] resultArray = null;
				using (RijndaelManaged rDel = new RijndaelManaged())
				{
					rDel.Key = keyArray;
					rDel.Mode = CipherMode.ECB;
					rDel.Padding = PaddingMode.PKCS7;
					ICryptoTransform cTransform = rDel.CreateDecryptor();
					resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
				}
				return UTF8Encoding.UTF8.GetString(resultArray);
			}
			catch
			{
				return null;
			}
		}

		//检查文件是否存在
		private bool FileExists(string filename)
		{
			return File.Exists(filename);
		}
		//检查路径是否位于指定目录之内
		private bool IsUnder(string baseDir, string path)
		{
			try
			{
				string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
				string full = Path.GetFullPath(path);
				return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}
		//字符串的分割
		private string[] SplitString(string strContent, string strSplit)
		{
			if (!isNull(strContent))
			{
				if (strContent.IndexOf(strSplit) < 0)
				{
					string[] individual = { strContent };
					return individual;
				}
				else
				{
					return Regex.Split(strContent, Regex.Escape(strSplit), RegexOptions.IgnoreCase);

				}
			}
			else
			{
				return new string[] { }; ;
			}
		}
		//搜索数组位置
		private int GetInArrayID(string strSearch, string[] stringArray)
		{
			// Case-insensitive linear search returning the first match, or -1.
			for (int i = 0; i < stringArray.Length; i++)
			{
				if (strSearch.ToLower() == stringArray[i].ToLower())
				{
					return i;
				}
			}
			return -1;
		}
		//判断字符串是为为空
		private bool isNull(string str)
		{
			// Whitespace-only strings count as empty.
			if ((str == null) || (str.Trim() == ""))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		//批量更新文件
		private void loadFiles(string verstxt, string verspath)
		{
			if (isNull(verstxt) == false)
			{
				string[] verStr = SplitString(verstxt, ",");
				if (verStr[verStr.Length - 1] != @"下载完成")
				{
					for (int i = 0; i < verStr.Length; i++)
					{
						string fromPath = TargetSite + verspath + @"/" + verStr[i];
						string downPath = SoftPath + @"\update\" + verspath + @"\" + verStr[i];
						if (!IsUnder(SoftPath + @"\update\" + verspath, downPath))
						{
							continue;
						}
						if (!softdown(fromPath, downPath))
						{//未下载完成的版本不标记完成
							return;
						}
					}
					File.AppendAllText(SoftPath + @"\update\" + verspath + @"\catalog.txt", @",下载完成");
				}
			}
		}
		//http下载程序，失败时删除不完整的文件并返回false
		private bool softdown(string fromPath, string downPath)
		{
			try
			{
				HttpWebRequest Myrq = (HttpWebRequest)WebRequest.Create(new Uri(fromPath, UriKind.Absolute));
				Myrq.Credentials = CredentialCache.DefaultCredentials;
				using (HttpWebResponse myrp = (HttpWebResponse)Myrq.GetResponse())
				using (Stream st = myrp.GetResponseStream())
				{
					//下载文件
					int byteSize;
					// ContentLength is -1 when the server sends no length, so unknown or zero
					// lengths fall back to a 4096-byte buffer.
					byteSize = int.Parse(myrp.ContentLength.ToString());
					if (byteSize <= 0)
					{
						byteSize = 4096;
					}
					byte[] bytes = new byte[byteSize];
					// FileMode.Create truncates any earlier copy, so a retry always starts from an
					// empty file.
					using (FileStream fs = File.Open(downPath, FileMode.Create, FileAccess.Write))
					{
						int downloadSzie = st.Read(bytes, 0, byteSize);
						long totalDownloadSize = downloadSzie;
						while (downloadSzie > 0)
						{
							fs.Write(bytes, 0, downloadSzie);
							downloadSzie = st.Read(bytes, 0, byteSize);
							totalDownloadSize += downloadSzie;
						}
					}
				}
				return true;
			}
			catch (WebException error)
			{//对错误的处理
				MessageBox.Show(error.Message);
			}
			catch (IOException error)
			{
				MessageBox.Show(error.Message);
			}
			// Only web and I/O errors reach here; the partial file is removed so it cannot be
			// taken for a finished download.
			File.Delete(downPath);
			return false;
		}
	}


}
