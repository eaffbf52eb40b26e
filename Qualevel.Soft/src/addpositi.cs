/*
 * Shows a borderless entry page for a new position, with its name, department, optional superior
 * position and duties, and saves it through DbInsert.Insertpositi. Form_Load stacks five row
 * panels, and AddTable builds each one from a type number. Clicking the department or superior
 * text box attaches a combo box filled from Xmldata, and MyComboBox stores the picked ids in
 * organi and level. The superior list can open only after a department is picked, and changing the
 * department resets level. A successful save hands control back to the main page through retClick,
 * which also disposes this form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Qualevel.MyForm;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.Soft
{
	public class addpositi:Form
    {
        /// <summary>
        /// Builds the controls on this page, and subClick later reads the text box values back by
        /// control name.
        /// </summary>
        AddControl MyAdd = new AddControl();
        
        /// <summary>
        /// Filled from the text boxes only when saving; duties also seeds the duties box in
        /// AddTable(3), where it is still empty at load.
        /// </summary>
        string names="";
        string duties="";
        
        /// <summary>
        /// Ids picked in the combo boxes, where 0 means nothing is picked; a level of 0 is saved
        /// as-is when no superior is chosen.
        /// </summary>
        int organi=0;
        int level=0;
        

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(790, 35);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// addpositi
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(794, 515);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(25, 104);
			this.Name = "addpositi";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "addpositi";
			this.Load += new System.EventHandler(this.Form_Load);
			this.ResumeLayout(false);

		}
		public addpositi()
		{
			InitializeComponent();
		}
        /// <summary>
        /// 加载职务添加界面
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
		{
            // The form's accept button, placed as 保存 in the button row.
            AcceptButton=MyAdd.Addbutton("sub","保存",50,25,3,new MouseEventHandler(subClick));
            // The header row uses the row style created in InitializeComponent, and each later row
            // adds its own RowStyle first.
            this.tableLayoutPanel1.Controls.Add(AddTable(0), 0, 0);
            // x counts the rows and n sums their pixel heights: 35+35+35+120+30 = 255, which
            // becomes the outer panel's height.
            int x=1;
            int n=35;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel1.Controls.Add(AddTable(1), 0, x);
            x++;
            n=n+35;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel1.Controls.Add(AddTable(2), 0, x);
            x++;
            n=n+35;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 120F));
            this.tableLayoutPanel1.Controls.Add(AddTable(3), 0, x);
            x++;
            n=n+120;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.Controls.Add(AddTable(4), 0, x);
            x++;
            n=n+30;
            // Set after all rows are added, so this ends as 5.
            tableLayoutPanel1.RowCount=x;
            this.tableLayoutPanel1.Size = new System.Drawing.Size(791, n);
    	}
        /// <summary>
        /// 根据类型添加界面
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel AddTable(int types)
        {
            // Each call returns a new panel that fills its cell in the outer table.
            System.Windows.Forms.TableLayoutPanel layoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            layoutPanel2.Width = 791;
            layoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            layoutPanel2.Padding = new System.Windows.Forms.Padding(0);
            layoutPanel2.Dock=DockStyle.Fill;
            layoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
            // Types 0 to 3 each pick a specific row, and any other value gives the button row.
            if (types == 0)
            {
                layoutPanel2.ColumnCount = 1;
                layoutPanel2.Height = 35;
                layoutPanel2.BackColor = System.Drawing.Color.FromArgb(247, 247, 240);
                layoutPanel2.Controls.Add(MyAdd.Addlabels("部门职务录入"), 0, 0);
            }
            else if (types == 1)
            {
                layoutPanel2.ColumnCount = 3;
                layoutPanel2.Height = 35;
                layoutPanel2.Controls.Add(MyAdd.newlabel("职务名称:",230,35),0,0);
                layoutPanel2.Controls.Add(MyAdd.AddTextBox("names", "",316,24,HorizontalAlignment.Left),1,0);
            }
            else if (types == 2)
            {
                layoutPanel2.ColumnCount = 3;
                layoutPanel2.Height = 35;
                layoutPanel2.Controls.Add(MyAdd.newlabel("所属部门:",230,35),0,0);
                // These boxes open a selection list on click through TextBoxClick instead of
                // taking typed ids.
                layoutPanel2.Controls.Add(MyAdd.AddTextBox("organis", "",140,24,3,new MouseEventHandler(TextBoxClick)), 1, 0);
                layoutPanel2.Controls.Add(MyAdd.AddTextBox("levels", "上级职务(不选则为该部最高)",170,24,3,new MouseEventHandler(TextBoxClick)), 2, 0);
            }
            else if (types == 3)
            {
                layoutPanel2.ColumnCount = 3;
                layoutPanel2.Height = 120;
                layoutPanel2.Controls.Add(MyAdd.newlabel("职责:",230,120),0,0);
                layoutPanel2.Controls.Add(MyAdd.AddTextBox("duties",duties,316,111),1,0);
            }
            else
            {
                layoutPanel2.ColumnCount = 4;
                layoutPanel2.Height = 30;
                
                layoutPanel2.Controls.Add(MyAdd.Addlabel("",300,30),0,0);
                // AcceptButton is cast to Control here, so Form_Load must assign it before it
                // calls AddTable(4).
                layoutPanel2.Controls.Add((Control)this.AcceptButton,1,0);
                layoutPanel2.Controls.Add(MyAdd.Addlabel("",75,30),2,0);
                layoutPanel2.Controls.Add(MyAdd.Addbutton("ret","返回",50,25,3,new MouseEventHandler(retClick)),3,0);
            }
            return layoutPanel2;
         }

        private void TextBoxClick(object sender, EventArgs e)
        {
            // The combo box is added as a child control of the text box that was clicked.
            if (((TextBox)sender).Name == "organis")
            {

                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("organi","id","organi_position",Xmldata.XmlTable("organi"),new EventHandler(MyComboBox)));
            }
            else if (((TextBox)sender).Name == "levels")
            {
                // The superior list is filtered by position_organi, so it needs a department id
                // first.
                if (organi <= 0)
                {
                    MessageBox.Show("请先选择所属部门！");
                    return;
                }
                ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("level","id","position_name",Xmldata.XmlTable("positi","[position_organi]="+organi),new EventHandler(MyComboBox)));
            }
        }
        private void MyComboBox(object sender, EventArgs e)
        {
            if (((ComboBox)sender).Name == "organi")
            {

                // Picking a department also zeroes level, so a superior from the previous
                // department is not saved with the new one.
                organi =Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
                level = 0;
                // The superior list belongs to the old department, so it goes with the pick.
                ((ComboBox)sender).Parent.Parent.Controls["levels"].Controls.Clear();
            }
            if (((ComboBox)sender).Name == "level")
            {

                level = Utils.Maths(((ComboBox)sender).SelectedValue.ToString());
            }
        }


        /// <summary>
        /// 提交保存添加信息
        /// </summary>
        private void subClick(object sender, EventArgs e)
        {
            // Both values are looked up by control name under tableLayoutPanel1 and are read at
            // click time, not kept in sync while typing.
            names = MyAdd.Request("names",tableLayoutPanel1);

            duties = MyAdd.Request("duties", tableLayoutPanel1);

            // Saving needs a non-empty name, non-empty duties and the positi permission flag; a
            // failure of any of the three shows the message below.
            if (!Utils.isNull(names)&&!Utils.isNull(duties)&&Struser.strperm.positi)
            {

                // On failure the method returns before retClick, so the form stays open with the
                // entered values.
                if (!DbInsert.Insertpositi(names, duties, organi, level))
                {
                    MessageBox.Show("信息保存失败！请检查服务器状态！");
                    return;
                }
                MessageBox.Show("恭喜！信息保存成功！");
                retClick(sender,e);
            }
            else
            {
                MessageBox.Show("职务名称不能为空，或者你没有权限添加此模块内容！");
            }
        }
        /// <summary>
        /// 返回之前列表
        /// </summary>
        private void retClick(object sender, EventArgs e)
        {
            // Makes the main page's three panels visible again and reruns its execution with
            // Utils.Mypage before this form clears and disposes itself.
            main.MyPar.tableLayoutPanel1.Visible = true;
            main.MyPar.tableLayoutPanel2.Visible = true;
            main.MyPar.tableLayoutPanel3.Visible = true;
            main.MyPar.execution(Utils.Mypage);
            this.Controls.Clear();
            Dispose();
            this.Close();
        }
	}
}
