using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.MyForm;

namespace Qualevel.Soft
{
	/// <summary>
	/// Entry and edit form for one listing: houses for sale or rent (houser, modules 1 and 2) and
	/// shops for sale or rent (retail, modules 3 and 4). addhr, addrs and addrr pick another
	/// module through the protected constructor; modihouse and its kin open it in edit mode;
	/// reghouse/regretail and modisohou change only the host, the source and the steps after the
	/// save. The values are kept by column name without the table prefix ("title" for
	/// house_title / retail_title), so both tables share the rows below.
	/// </summary>
	public class addhouse : Form
	{
		private AddControl MyAdd = new AddControl();
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// Overlay and progress area that house.AddTable fills; only the edit forms of modules 1
		/// to 4 add them to the form.
		/// </summary>
		private TableLayoutPanel tableLayoutPanel2;
		private Panel jdtable;
		private house hs = new house();
		/// <summary>
		/// 1 to 4 as in main; 35 and 36 are the website registrations (houser and retail).
		/// </summary>
		protected int module;
		protected bool modi;
		protected bool retail;
		/// <summary>
		/// Record being edited: Utils.artid from main, WebSite.Curid for the registrations.
		/// </summary>
		protected int recid = Utils.artid;
		private string pre;
		/// <summary>
		/// Current values, and in edit mode the values as loaded (for the change log).
		/// </summary>
		private Dictionary<string, string> val = new Dictionary<string, string>();
		private Dictionary<string, string> old = new Dictionary<string, string>();
		/// <summary>
		/// Text boxes built by the last layout (read back by Collect) and the caption of every
		/// edited column.
		/// </summary>
		private List<string> texts = new List<string>();
		private Dictionary<string, string> caps = new Dictionary<string, string>();
		/// <summary>
		/// Set by 看业主; until then owner name, contact, deed number and tel stay hidden in edit mode.
		/// </summary>
		private bool seen;
		private StrHou owner;
		private static string[] chain = { "fiid", "scid", "esid", "buid" };

		public addhouse() : this(1, false)
		{
		}

		protected addhouse(int mod, bool ismodi)
		{
			module = mod;
			modi = ismodi;
			retail = mod == 3 || mod == 4 || mod == 36;
			pre = retail ? "retail_" : "house_";
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				// house.zhutable is one panel shared by every edit form: it leaves with the form
				// instead of being disposed with it, so the next edit form can show it again.
				this.Controls.Remove(house.zhutable);
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.jdtable = new Panel();
			this.SuspendLayout();
			this.tableLayoutPanel1.BackColor = Color.White;
			this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel1.Location = new Point(1, 1);
			this.tableLayoutPanel1.Margin = new Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
			this.tableLayoutPanel1.Size = new Size(790, 35);
			this.tableLayoutPanel1.TabIndex = 0;
			this.tableLayoutPanel2.BackColor = Color.White;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.Visible = false;
			this.jdtable.BackgroundImage = global::Qualevel.Soft.Properties.Resources.jdbg;
			this.jdtable.Location = new Point(257, 171);
			this.jdtable.Margin = new Padding(0);
			this.jdtable.Name = "jdtable";
			this.jdtable.Size = new Size(320, 21);
			this.jdtable.Visible = false;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.ClientSize = new Size(794, 515);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Location = new Point(25, 104);
			this.Name = "addhouse";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "addhouse";
			this.Load += new EventHandler(this.Form_Load);
			this.ResumeLayout(false);
		}

		private void Form_Load(object sender, EventArgs e)
		{
			if (modi)
			{
				DataTable dt = Dataoper.IdTable(module, recid);
				if (dt.Rows.Count <= 0)
				{
					MessageBox.Show("您需要查看的信息不存在!");
					retClick(sender, e);
					return;
				}
				foreach (DataColumn c in dt.Columns)
				{
					if (c.ColumnName.StartsWith(pre))
					{
						val[c.ColumnName.Substring(pre.Length)] = dt.Rows[0][c].ToString();
					}
				}
				old = new Dictionary<string, string>(val);
				if (module <= 4)
				{
					// The same record as DbDelete.Delall tests, so the scope rule reads the same data.
					owner = retail ? Struser.GetStrRet(recid) : Struser.GetStrHou(recid);
					// Shown only once the calculator opens it.
					house.zhutable.Visible = false;
					foreach (Control c in new Control[] { tableLayoutPanel2, jdtable, house.zhutable })
					{
						this.Controls.Add(c);
						c.BringToFront();
					}
				}
			}
			else
			{
				val["type"] = (module == 2 || module == 4) ? "3" : "0";
				val["userid"] = Utils.myid.ToString();
				val["stores"] = Struser.userinfo.stores.ToString();
				val["pricetype"] = val["wpricetype"] = List("pricetype")[0][0];
				Prefill();
			}
			this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, new MouseEventHandler(this.subClick));
			Lay();
		}

		/// <summary>
		/// Builds every row from the current values. 看业主 calls it again to show the owner row.
		/// </summary>
		private void Lay()
		{
			bool bar = modi && module <= 4;
			List<int> rows = new List<int> { 0 };
			if (bar)
			{
				rows.Add(13);
			}
			for (int i = 1; i <= 10; i++)
			{
				rows.Add(i);
			}
			if (bar)
			{
				rows.Add(11);
			}
			rows.Add(12);
			rows.Add(20);
			texts.Clear();
			tableLayoutPanel1.Controls.Clear();
			tableLayoutPanel1.RowStyles.Clear();
			int row = 0;
			int height = 0;
			foreach (int t in rows)
			{
				TableLayoutPanel p = AddTable(t);
				// Read before the add: a docked row shrinks to the outer panel's size when added.
				int h = p.Height;
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, h));
				tableLayoutPanel1.Controls.Add(p, 0, row);
				row++;
				height += h;
			}
			tableLayoutPanel1.RowCount = row;
			tableLayoutPanel1.Size = new Size(791, height);
		}

		/// <summary>
		/// Types 0 to 12 are the title and field rows, 13 the action bar of house.AddTable, any
		/// other value the save/cancel row.
		/// </summary>
		private TableLayoutPanel AddTable(int types)
		{
			if (types == 13)
			{
				return hs.AddTable(tableLayoutPanel2, jdtable, I("esid"), new MouseEventHandler(this.yzClick));
			}
			TableLayoutPanel p = new TableLayoutPanel();
			p.Width = 791;
			p.Height = 30;
			p.Margin = new Padding(0);
			p.Padding = new Padding(0);
			p.Dock = DockStyle.Fill;
			p.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
			p.ColumnCount = 0;
			bool rent = I("type") > 2;
			if (types == 0)
			{
				string[] names = { "住房出售", "住房出租", "商业出售", "商业出租" };
				p.ColumnCount = 1;
				p.Height = 35;
				p.BackColor = Color.FromArgb(247, 247, 240);
				p.Controls.Add(MyAdd.Addlabels((module > 4 ? (retail ? "登记商业" : "登记住房") : names[module - 1]) + (modi ? "修改" : "录入")), 0, 0);
			}
			else if (types == 1)
			{
				Pick(p, "所在片区:", "fiid", 120);
				Pick(p, "所在路段:", "scid", 120);
				Pick(p, "所在小区:", "esid", 120);
				Pick(p, "所在栋号:", "buid", 120);
			}
			else if (types == 2)
			{
				Box(p, "编号:", "thisno", 120, true);
				Box(p, "标题:", "title", 120, true);
				Box(p, "房源地址:", "address", 120, Vis(0));
				Box(p, "楼号:", "lot", 120, Vis(0));
			}
			else if (types == 3)
			{
				Box(p, "单元:", "unit", 120, Vis(0));
				Box(p, "房号:", "roomno", 120, Vis(0));
				Box(p, "所在楼层:", "floor", 35, true);
				Unit(p, "楼/", 25);
				Box(p, null, "allfloor", 35, true);
				Unit(p, "层", 20);
				Box(p, "面积:", "area", 97, true);
				Unit(p, "㎡", 23);
			}
			else if (types == 4)
			{
				if (retail)
				{
					Box(p, "开间:", "bay", 80, true);
					Unit(p, "米", 20);
					Box(p, "进深:", "intodeep", 80, true);
					Unit(p, "米", 20);
				}
				else
				{
					Box(p, "户型:", "spartroom", 30, true);
					Unit(p, "室", 20);
					Box(p, null, "sparthall", 30, true);
					Unit(p, "厅", 20);
					Box(p, null, "bath", 30, true);
					Unit(p, "卫", 20);
					Box(p, null, "balcony", 30, true);
					Unit(p, "阳台", 30);
				}
				Pick(p, "装修程度:", "decor", 120);
				Pick(p, "朝向:", "toward", 120);
			}
			else if (types == 5)
			{
				Box(p, rent ? "租金:" : "售价:", "price", 60, true);
				Pick(p, null, "pricetype", 57);
				Box(p, "底价:", "wprice", 60, Vis(5));
				if (Vis(5))
				{
					Pick(p, null, "wpricetype", 57);
				}
				Pick(p, "付款方式:", "payme", 120);
				Box(p, "佣金:", "commiss", 97, true);
			}
			else if (types == 6)
			{
				if (retail)
				{
					Pick(p, "商业类型:", "commer", 120);
					Box(p, "经营行业:", "business", 120, true);
					Box(p, "抵押情况:", "mortgage", 120, true);
					Box(p, "转让费:", "rentmoney", 60, true);
					Box(p, null, "rentype", 50, true);
				}
				else
				{
					Pick(p, "物业类型:", "protype", 120);
					Pick(p, "房屋结构:", "constru", 120);
					Pick(p, "区位:", "differ", 120);
					Pick(p, "物业性质:", "pronat", 120);
				}
			}
			else if (types == 7)
			{
				Pick(p, "产权状态:", "propertype", 120);
				Box(p, "建筑年代:", "addate", 97, true);
				Unit(p, "年", 23);
				Box(p, "双证年限:", "sztime", 97, true);
				Unit(p, "年", 23);
				Box(p, "税费承担:", "tranfees", 97, true);
			}
			else if (types == 8)
			{
				Pick(p, "物业管理:", "proadm", 120);
				Box(p, "物管费:", "proice", 60, true);
				Pick(p, null, "proicetype", 57);
				Box(p, "配套设施:", "infra", 120, true);
				Box(p, "房屋现状:", "status", 120, true);
			}
			else if (types == 9)
			{
				Box(p, "看房方式:", "seehou", 120, true);
				Box(p, "钥匙位置:", "keyloca", 120, true);
				Pick(p, "是否推荐:", "rec", 120);
			}
			else if (types == 10)
			{
				Box(p, "业主姓名:", "property", 120, Vis(1));
				Box(p, "联系人:", "contact", 120, Vis(1));
				Box(p, "联系电话:", "tel", 120, Vis(2));
				Box(p, "产权证号:", "prono", 120, Vis(1));
			}
			else if (types == 11)
			{
				Pick(p, "房源状态:", "type", 120);
				Pick(p, "公私盘:", "licit", 120);
			}
			else if (types == 12)
			{
				p.Height = 60;
				Box(p, "房源描述:", "detail", 318, true);
				Box(p, "内部备注:", "wdetail", 318, true);
			}
			else
			{
				p.ColumnCount = 4;
				p.Controls.Add(MyAdd.Addlabel("", 275, 30), 0, 0);
				p.Controls.Add((Control)this.AcceptButton, 1, 0);
				p.Controls.Add(MyAdd.Addlabel("", 75, 30), 2, 0);
				p.Controls.Add(MyAdd.Addbutton("ret", "取消", 50, 25, 3, new MouseEventHandler(this.retClick)), 3, 0);
			}
			return p;
		}

		/// <summary>
		/// A caption (none when cap is null) and a text box named after the column; a field the
		/// user may not see gets asterisks and keeps its stored value.
		/// </summary>
		private void Box(TableLayoutPanel p, string cap, string k, int w, bool vis)
		{
			if (cap != null)
			{
				caps[k] = cap.TrimEnd(':');
				p.ColumnCount++;
				p.Controls.Add(MyAdd.newlabel(cap, 70, p.Height));
			}
			p.ColumnCount++;
			if (!vis)
			{
				p.Controls.Add(MyAdd.Addlabel("******", w + 6, 30));
				return;
			}
			texts.Add(k);
			if (p.Height > 30)
			{
				p.Controls.Add(MyAdd.AddTextBox(k, S(k), w, p.Height - 9));
			}
			else
			{
				p.Controls.Add(MyAdd.AddTextBox(k, S(k), w, 24, HorizontalAlignment.Left));
			}
		}

		/// <summary>
		/// A picker box named column + "s"; clicking it opens the list in TextBoxClick.
		/// </summary>
		private void Pick(TableLayoutPanel p, string cap, string k, int w)
		{
			if (cap != null)
			{
				caps[k] = cap.TrimEnd(':');
				p.ColumnCount++;
				p.Controls.Add(MyAdd.newlabel(cap, 70, 30));
			}
			p.ColumnCount++;
			p.Controls.Add(MyAdd.AddTextBox(k + "s", Shown(k), w, 24, 3, new MouseEventHandler(this.TextBoxClick)));
		}

		private void Unit(TableLayoutPanel p, string text, int w)
		{
			p.ColumnCount++;
			p.Controls.Add(MyAdd.Addlabel(text, w, 30));
		}

		/// <summary>
		/// Fixed lists: stored values first, captions second (the captions seach.cs, addbuilds.cs
		/// and modiestate.cs use).
		/// </summary>
		private string[][] List(string k)
		{
			bool rent = I("type") > 2;
			switch (k)
			{
				case "decor": return L("毛坯房", "简装房", "中档房", "精装房", "豪装房");
				case "toward": return L("向东", "向西", "向北", "向南");
				case "protype": return L("纯多层", "小高层", "电梯", "别墅", "其他");
				case "constru": return L("平层", "错层", "跃层", "独栋");
				case "differ": return L("正对中庭", "临街", "临江", "临广场");
				case "pronat": return L("商品房", "单位房", "还房", "自建房", "私房", "公房");
				case "propertype": return L("双证齐全", "有房产证", "未办证", "未交房");
				case "proadm": return L("有", "无");
				case "proicetype": return L("元/㎡", "元/月");
				case "commer": return L("临大街门市", "临小街门市", "商铺", "写字楼", "其他");
				case "pricetype":
				case "wpricetype": return rent ? L("元/月", "元/㎡") : L("万", "元/㎡");
				case "payme": return rent ? new string[][] { new string[] { "0", "1", "2", "3", "4" }, new string[] { "协商", "月付", "季付", "半年付", "年付" } } : new string[][] { new string[] { "0", "1", "2" }, new string[] { "一次付清", "可按揭", "分期" } };
				case "rec": return new string[][] { new string[] { "0", "1", "2" }, new string[] { "不推荐", "推荐到分类页", "推荐到首页" } };
				case "type": return rent ? new string[][] { new string[] { "3", "4", "5" }, new string[] { "未租", "停租", "已租" } } : new string[][] { new string[] { "0", "1", "2" }, new string[] { "未售", "停售", "已售" } };
				case "licit": return new string[][] { new string[] { "0", "1" }, new string[] { "公盘", "私盘" } };
			}
			return L();
		}

		private static string[][] L(params string[] a)
		{
			return new string[][] { a, a };
		}

		/// <summary>
		/// Text a picker box shows for the current value.
		/// </summary>
		private string Shown(string k)
		{
			if (k == "fiid") return Strtext.filmname(I(k));
			if (k == "scid") return Strtext.secname(S(k));
			if (k == "esid") return Strtext.estatestr(I(k));
			if (k == "buid")
			{
				StrBui b = Struser.GetStrBui(I(k));
				return b == null ? "" : b.name;
			}
			string[][] l = List(k);
			int i = Array.IndexOf(l[0], S(k));
			return i < 0 ? S(k) : l[1][i];
		}

		private void TextBoxClick(object sender, EventArgs e)
		{
			TextBox box = (TextBox)sender;
			string k = box.Name.Remove(box.Name.Length - 1);
			int n = Array.IndexOf(chain, k);
			if (n < 0)
			{
				string[][] l = List(k);
				box.Controls.Add(MyAdd.AddComboBoxs(k, l[0], l[1], new EventHandler(this.MyComboBox)));
				return;
			}
			// District → road → estate → building, each list filtered by the level above it.
			string[] tables = { "filmer", "sectio", "estate", "builds" };
			string[] shows = { "film_name", "section_name", "estate_name", "build_name" };
			string[] filters = { "[film_city]=", "[section_filmid]=", "[estate_secid]=", "[build_esid]=" };
			string[] names = { "", "片区", "路段", "小区" };
			int up = n == 0 ? Struser.userinfo.city : I(chain[n - 1]);
			if (n > 0 && up <= 0)
			{
				MessageBox.Show("请先选择" + names[n] + "！");
				return;
			}
			box.Controls.Add(MyAdd.AddComboBoxs(k, "id", shows[n], Xmldata.XmlTable(tables[n], filters[n] + up), new EventHandler(this.MyComboBox)));
		}

		private void MyComboBox(object sender, EventArgs e)
		{
			ComboBox c = (ComboBox)sender;
			int n = Array.IndexOf(chain, c.Name);
			if (n < 0)
			{
				val[c.Name] = ((ComValue)c.SelectedItem).selectValue;
				return;
			}
			val[c.Name] = Utils.Maths(c.SelectedValue.ToString()).ToString();
			// A new level makes the levels below it invalid.
			for (int j = n + 1; j < chain.Length; j++)
			{
				Fill(chain[j], "0");
			}
			if (n == 2)
			{
				Estate(I("esid"));
			}
			else if (n == 3)
			{
				Bui(I("buid"));
			}
		}

		/// <summary>
		/// Sets a value and, when its box is on screen, shows it there (closing an open list).
		/// </summary>
		protected void Fill(string k, string v)
		{
			if (S(k) == v)
			{
				return;
			}
			val[k] = v;
			foreach (Control c in tableLayoutPanel1.Controls.Find(k + "s", true))
			{
				c.Controls.Clear();
				c.Text = Shown(k);
			}
			foreach (Control c in tableLayoutPanel1.Controls.Find(k, true))
			{
				if (c is TextBox)
				{
					c.Text = v;
				}
			}
		}

		/// <summary>
		/// Location and estate details from the estate record.
		/// </summary>
		protected void Estate(int id)
		{
			StrTate t = Struser.GetStrTate(id);
			if (t == null)
			{
				return;
			}
			Fill("fiid", t.filmer.ToString());
			Fill("scid", t.secid.ToString());
			Fill("esid", id.ToString());
			Fill("pronat", t.pronat);
			Fill("proadm", t.proadm);
			Fill("addate", t.addate.ToString());
			val["perip"] = t.perip;
			val["nearby"] = t.nearby.ToString();
		}

		/// <summary>
		/// Building details from the building record (and its estate when that differs).
		/// </summary>
		protected void Bui(int id)
		{
			StrBui b = Struser.GetStrBui(id);
			if (b == null)
			{
				return;
			}
			if (I("esid") != b.esid)
			{
				Estate(b.esid);
			}
			Fill("buid", id.ToString());
			Fill("protype", b.protype);
			Fill("proice", b.proice);
			Fill("proicetype", b.proicetype);
			Fill("propertype", b.propertype);
			Fill("toward", b.toward);
			Fill("differ", b.differ);
			Fill("allfloor", b.allfloor.ToString());
		}

		/// <summary>
		/// A list opened from an estate (Esinhou) or building view starts on that estate or building.
		/// </summary>
		protected virtual void Prefill()
		{
			if (Utils.MyTypes == 7 && Utils.Twosel > 0)
			{
				Estate(Utils.Twosel);
			}
			else if (Utils.MyTypes == 8 && Utils.Twosel > 0)
			{
				Bui(Utils.Twosel);
			}
		}

		protected string S(string k)
		{
			string s;
			return val.TryGetValue(k, out s) ? s : "";
		}

		private string O(string k)
		{
			string s;
			return old.TryGetValue(k, out s) ? s : "";
		}

		protected int I(string k)
		{
			return Utils.Maths(S(k));
		}

		private decimal D(string k)
		{
			return Utils.strtoble(S(k));
		}

		/// <summary>
		/// Scope levels, 看业主 quota, modify and floor-price flags of the module:
		/// { ckadd, ckcon, cktel, views, modi, resprice }.
		/// </summary>
		private int[] Perm()
		{
			StrPerm p = Struser.strperm;
			if (module == 1) return new int[] { p.hsckadd, p.hsckcon, p.hscktel, p.hsviews, p.hsmodi ? 1 : 0, p.hsresprice ? 1 : 0 };
			if (module == 2) return new int[] { p.hrckadd, p.hrckcon, p.hrcktel, p.hrviews, p.hrmodi ? 1 : 0, p.hrresprice ? 1 : 0 };
			if (module == 3) return new int[] { p.rsckadd, p.rsckcon, p.rscktel, p.rsviews, p.rsmodi ? 1 : 0, p.rsresprice ? 1 : 0 };
			return new int[] { p.rrckadd, p.rrckcon, p.rrcktel, p.rrviews, p.rrmodi ? 1 : 0, p.rrresprice ? 1 : 0 };
		}

		/// <summary>
		/// The scope test of DbDelete.Delall: 0 none, 1 own, 2 store, 3 district, 4 city, above all.
		/// </summary>
		private bool Scope(int level)
		{
			UserInfo u = Struser.userinfo;
			return level != 0 && !(level == 4 && owner.city != u.city) && !(level == 3 && owner.fiid != u.filmer) && !(level == 2 && owner.stores != u.stores) && !(level == 1 && owner.userid != Utils.myid);
		}

		/// <summary>
		/// Whether the address (0), owner (1), tel (2) or floor price (5) is shown. Only the edit
		/// forms of main restrict them; owner and tel also wait for 看业主.
		/// </summary>
		private bool Vis(int k)
		{
			if (!modi || module > 4)
			{
				return true;
			}
			int[] pm = Perm();
			if (k == 5)
			{
				return pm[5] == 1;
			}
			return Scope(pm[k]) && (k == 0 || seen);
		}

		/// <summary>
		/// 看业主: needs the owner or tel scope, a 看业主 follow-up today when Config.cktel is set,
		/// and a view left in today's quota (0 = no limit); each view is counted on the user.
		/// </summary>
		private void yzClick(object sender, EventArgs e)
		{
			int[] pm = Perm();
			if (!Scope(pm[1]) && !Scope(pm[2]))
			{
				MessageBox.Show("您的权限不足！");
				return;
			}
			if (Struser.Config.cktel && DbSelect.commentel(Utils.myid, recid, retail ? 1 : 0, "看业主") <= 0)
			{
				MessageBox.Show("请先写跟进（看业主）后再查看业主信息！");
				return;
			}
			UserInfo u = Struser.userinfo;
			int[] ck = { u.cktelhs, u.cktelhr, u.cktelrs, u.cktelrr };
			if (pm[3] > 0 && ck[module - 1] >= pm[3])
			{
				MessageBox.Show("您今天查看业主信息的次数已用完！");
				return;
			}
			ck[module - 1]++;
			DbUpdate.updateadm(ck[0], ck[1], ck[2], ck[3], Utils.myid);
			seen = true;
			Collect();
			Lay();
		}

		private void Collect()
		{
			foreach (string k in texts)
			{
				val[k] = MyAdd.Request(k, tableLayoutPanel1);
			}
		}

		/// <summary>
		/// Edit forms of main: the modify flag and all three scopes (a field the user cannot see
		/// blocks the save), 停售/已售 listings need susmodi/hasmodi, a 公私盘 change needs houlic.
		/// </summary>
		protected virtual bool Allowed()
		{
			if (!modi)
			{
				return true;
			}
			int[] pm = Perm();
			StrPerm p = Struser.strperm;
			int t = Utils.Maths(O("type")) % 3;
			return pm[4] == 1 && Scope(pm[0]) && Scope(pm[1]) && Scope(pm[2]) && (t != 1 || p.susmodi) && (t != 2 || p.hasmodi) && (O("licit") == S("licit") || p.houlic);
		}

		/// <summary>
		/// Duplicate check of a new listing on the keys ticked in the settings (楼盘, 栋号, 单元号,
		/// 楼号, 房号, 业主电话), among all listings, the district's or the store's.
		/// </summary>
		private bool Repeat()
		{
			StrCon cfg = Struser.Config;
			string f = "";
			if (cfg.repeata) f += " and [" + pre + "esid]=" + I("esid");
			if (cfg.repeatb) f += " and [" + pre + "buid]=" + I("buid");
			if (cfg.repeatc) f += " and [" + pre + "unit]='" + S("unit").Replace("'", "''") + "'";
			if (cfg.repeatd) f += " and [" + pre + "lot]='" + S("lot").Replace("'", "''") + "'";
			if (cfg.repeate) f += " and [" + pre + "roomno]='" + S("roomno").Replace("'", "''") + "'";
			if (cfg.repeatf) f += " and [" + pre + "tel]='" + S("tel").Replace("'", "''") + "'";
			if (f == "")
			{
				return false;
			}
			if (cfg.reprange == 1) f += " and [" + pre + "fiid]=" + I("fiid");
			else if (cfg.reprange == 2) f += " and [" + pre + "stores]=" + Struser.userinfo.stores;
			return Xmldata.XmlNumber(retail ? "retail" : "houser", "[" + pre + "type]" + (I("type") > 2 ? ">2" : "<3") + f) > 0;
		}

		private void subClick(object sender, EventArgs e)
		{
			Collect();
			if (I("fiid") <= 0 || I("scid") <= 0 || I("esid") <= 0 || !Allowed())
			{
				MessageBox.Show("片区、路段、小区不能为空！或者您的权限不足！");
				return;
			}
			if (!modi)
			{
				if (Repeat())
				{
					MessageBox.Show("该房源已经存在，请勿重复录入！");
					return;
				}
				// Private-listing system: a new listing is private while the user is under quota.
				StrCon cfg = Struser.Config;
				val["licit"] = "0";
				if (cfg.priva)
				{
					int n = retail ? DbSelect.licretail(Utils.myid, I("type"), 1) : DbSelect.lichouse(Utils.myid, I("type"), 1);
					if (n < cfg.privanum)
					{
						val["licit"] = "1";
					}
					else
					{
						MessageBox.Show("您的私盘数量已达上限，此房源将保存为公盘！");
					}
				}
			}
			else if (I("type") % 3 == 2 && O("type") != S("type"))
			{
				val["soldtime"] = Utils.GetDateTime();
			}
			val["pinyin"] = CHS2PinYin.Convert(S("title"));
			val["pinyinabb"] = CHS2PinYin.GetPYabb(S("title"));
			val["unitprice"] = (S("pricetype") == "元/㎡" ? D("price") : (I("type") < 3 && D("area") > 0 ? D("price") * 10000 / D("area") : 0)).ToString("0");
			if (!Store())
			{
				MessageBox.Show("保存房源失败！请检查服务器状态！");
				return;
			}
			AfterSave();
			MessageBox.Show("恭喜！保存房源成功！");
			retClick(sender, e);
		}

		private bool Store()
		{
			if (retail && modi)
			{
				return DbUpdate.updateretail(S("title"), S("lot"), S("address"), S("unit"), S("roomno"), S("decor"), S("contact"), S("property"), S("prono"), S("propertype"), S("tel"), S("pricetype"), S("wpricetype"), S("tranfees"), S("perip"), S("infra"), S("proadm"), S("proice"), S("proicetype"), S("commer"), I("addate"), S("status"), S("mortgage"), S("toward"), S("business"), S("seehou"), S("keyloca"), D("rentmoney"), S("rentype"), S("thisno"), S("pinyin"), S("pinyinabb"), S("detail"), S("wdetail"), D("bay"), D("intodeep"), D("area"), D("price"), D("wprice"), I("commiss"), I("userid"), I("payme"), I("type"), I("floor"), I("allfloor"), I("rec"), I("buid"), I("esid"), I("scid"), I("fiid"), I("stores"), I("nearby"), I("unitprice"), I("sztime"), S("soldtime"), recid);
			}
			if (retail)
			{
				return DbInsert.Insertretail(S("title"), S("lot"), S("address"), S("unit"), S("roomno"), S("decor"), S("contact"), S("property"), S("prono"), S("propertype"), S("tel"), S("pricetype"), S("wpricetype"), S("tranfees"), S("perip"), S("infra"), S("proadm"), S("proice"), S("proicetype"), S("commer"), S("status"), S("mortgage"), S("toward"), S("business"), I("addate"), D("rentmoney"), S("rentype"), S("seehou"), S("keyloca"), S("thisno"), S("pinyin"), S("pinyinabb"), S("detail"), S("wdetail"), D("bay"), D("intodeep"), D("area"), D("price"), D("wprice"), I("licit"), I("commiss"), I("userid"), I("payme"), I("type"), I("floor"), I("allfloor"), I("rec"), I("buid"), I("esid"), I("scid"), I("fiid"), I("stores"), I("nearby"), I("unitprice"), I("sztime"));
			}
			if (modi)
			{
				return DbUpdate.updatehouse(S("title"), S("lot"), S("address"), S("unit"), S("roomno"), S("decor"), S("contact"), S("property"), S("prono"), S("propertype"), S("tel"), S("pricetype"), S("wpricetype"), S("perip"), S("infra"), S("proadm"), S("proice"), S("proicetype"), S("pronat"), I("addate"), S("tranfees"), S("differ"), S("toward"), S("protype"), S("constru"), S("status"), S("seehou"), S("keyloca"), I("payme"), S("thisno"), S("pinyin"), S("pinyinabb"), S("detail"), S("wdetail"), D("area"), D("price"), D("wprice"), I("spartroom"), I("sparthall"), I("bath"), I("balcony"), I("type"), I("fiid"), I("scid"), I("esid"), I("buid"), I("userid"), I("floor"), I("allfloor"), I("rec"), I("licit"), I("commiss"), I("stores"), I("nearby"), I("unitprice"), I("sztime"), S("soldtime"), recid);
			}
			return DbInsert.Inserthouse(S("title"), S("lot"), S("address"), S("unit"), S("roomno"), S("decor"), S("contact"), S("property"), S("prono"), S("propertype"), S("tel"), S("pricetype"), S("wpricetype"), S("perip"), S("infra"), S("proadm"), S("proice"), S("proicetype"), S("pronat"), I("addate"), S("tranfees"), S("differ"), S("toward"), S("protype"), S("constru"), S("status"), S("seehou"), S("keyloca"), I("payme"), S("thisno"), S("pinyin"), S("pinyinabb"), S("detail"), S("wdetail"), D("area"), D("price"), D("wprice"), I("spartroom"), I("sparthall"), I("bath"), I("balcony"), I("type"), I("fiid"), I("scid"), I("esid"), I("buid"), I("userid"), I("floor"), I("allfloor"), I("rec"), I("licit"), I("commiss"), I("stores"), I("nearby"), I("unitprice"), I("sztime"));
		}

		/// <summary>
		/// Edit forms: updateretail has no licit, so a shop's 公私盘 change goes through
		/// updateretailid; every changed column is written to the change log (看修改记录).
		/// </summary>
		protected virtual void AfterSave()
		{
			if (!modi)
			{
				return;
			}
			if (retail && O("licit") != S("licit"))
			{
				DbUpdate.updateretailid(I("type"), I("licit"), recid);
			}
			string log = "";
			foreach (KeyValuePair<string, string> c in caps)
			{
				if (O(c.Key) != S(c.Key))
				{
					log += c.Value + ":" + O(c.Key) + "→" + S(c.Key) + "；";
				}
			}
			if (log != "")
			{
				DbInsert.Insertmodire(log);
			}
		}

		/// <summary>
		/// Back to main's list on the page it showed.
		/// </summary>
		protected virtual void retClick(object sender, EventArgs e)
		{
			main.MyPar.tableLayoutPanel1.Visible = true;
			main.MyPar.tableLayoutPanel2.Visible = true;
			main.MyPar.tableLayoutPanel3.Visible = true;
			main.MyPar.execution(Utils.Mypage);
			this.Controls.Clear();
			this.Dispose();
			this.Close();
		}
	}
}
