/*
 * Builds a WinForms search form whose rows depend on Utils.Module, and turns what the user enters
 * into filter values held in static Utils fields. AddTable resets every filter to its empty value
 * and then calls Table_Load, which stacks rows made by TypeTable into the caller's
 * TableLayoutPanel. Each row is built from labels, text boxes, a map browser and a search button
 * wired to the caller's handler. Clicking a selector box drops a ComboBox into it, and MyComboBox
 * copies the pick into Utils straight away; typing in the address box fills a second panel with
 * matching estate names. subClick reads the remaining boxes and the map bounds into Utils, then
 * hides and empties both panels; CloseClick does the same hiding without reading anything.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using mshtml;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.MyForm
{
  /// <summary>
  /// Every handler here finds its controls in alltable by the names given in TypeTable, so those
  /// names are the keys that tie the layout, the handlers and subClick together. Renaming a box in
  /// one place and not the others silently drops that filter.
  /// </summary>
  public class seach
  {
    FormUi fu=new FormUi();
    /// <summary>
    /// Supplies most labels, text boxes, combo boxes and the web control. Its ReqCon and Request
    /// take a control name plus alltable and return that control or its text.
    /// </summary>
    AddControl MyAdd=new AddControl();
    /// <summary>
    /// Replaced by the caller's panel in AddTable; every other method assumes AddTable has already
    /// run.
    /// </summary>
    TableLayoutPanel alltable=new TableLayoutPanel();
    Panel maptable=new Panel();
    /// <summary>
    /// Also replaced in AddTable. It serves as the floating list of estate names shown under the
    /// address box.
    /// </summary>
    Panel seatable=new Panel();
    /// <summary>
    /// Utils.Module must already be set, because Table_Load and TypeTable branch on it. The Utils
    /// reset runs before Table_Load because Table_Load overwrites states again for modules 2 and 4.
    /// </summary>
    public void AddTable(TableLayoutPanel tablea,Panel tableb,MouseEventHandler myevent)
    {
      alltable=tablea;
      seatable=tableb;
      // Clearing all panels first means a second call rebuilds the form from scratch instead of
      // appending a second set of rows to the old one.
      alltable.Controls.Clear();
      maptable.Controls.Clear();
      seatable.Controls.Clear();
      // Text filters go back to null and numeric ranges to 0, so nothing typed or picked in an
      // earlier search carries into this one.
      Utils.thisno=null;
      Utils.address=null;
      Utils.detail=null;
      Utils.decor=null;
      Utils.proadm=null;
      Utils.constru=null;
      Utils.differ=null;
      Utils.protype=null;
      Utils.areaa=0;
      Utils.areab=0;
      Utils.pricea=0;
      Utils.priceb=0;
      Utils.allpricea=0;
      Utils.allpriceb=0;
      Utils.states=0;
      Utils.floora=0;
      Utils.floorb=0;
      Utils.unita=0;
      Utils.unitb=0;
      // payme starts at 5. In the rental payment list that TextBoxClick builds for modules 2 and
      // 4, the value "5" is the one shown as 不限.
      Utils.payme=5;
      Utils.addate=0;
      // The map bounds stay 0 unless subClick finds the map visible with its marking page loaded.
      Utils.xmax=0;
      Utils.ymax=0;
      Utils.xmin=0;
      Utils.ymin=0;

      // Commercial type, bay width and rent or transfer-fee ranges; subClick fills them only for
      // modules 3 and 4.
      Utils.commer=null;
      Utils.baya=0;
      Utils.bayb=0;
      Utils.rentmoneya=0;
      Utils.rentmoneyb=0;

      // Estate-level filters (bus line, building and household counts) are read back by subClick
      // only in module 9.
      Utils.names=null;
      Utils.tel=null;
      Utils.bus=null;
      Utils.builda=0;
      Utils.buildb=0;
      Utils.holdsa=0;
      Utils.holdsb=0;
      // Must come after the reset above, or the states value that Table_Load sets for modules 2
      // and 4 would be wiped back to 0.
      Table_Load(myevent);
    }
    /// <summary>
    /// Each module gets a fixed sequence of row types, placed top to bottom in a single column,
    /// with RowCount equal to the number of rows added. A module with no branch here leaves
    /// alltable empty but still makes it visible.
    /// </summary>
    public void Table_Load(MouseEventHandler myevent)
    {      
      alltable.Width=793;
      alltable.AutoSize=true;

      alltable.Margin=new System.Windows.Forms.Padding(0);
      alltable.Padding=new System.Windows.Forms.Padding(0);
      // The fixed location is paired with the hard-coded position of the estate list in
      // TextBoxClick (271,108), which is meant to sit below the address box of the second row.
      alltable.Location=new Point(24,53);
      if(Utils.Module==1)
      {
        alltable.RowCount=7; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(1,myevent),0,0);
        alltable.Controls.Add(TypeTable(2,myevent),0,1);
        alltable.Controls.Add(TypeTable(3,myevent),0,2);
        alltable.Controls.Add(TypeTable(4,myevent),0,3);
        alltable.Controls.Add(TypeTable(5,myevent),0,4);
        alltable.Controls.Add(TypeTable(24,myevent),0,5);
        alltable.Controls.Add(TypeTable(6,myevent),0,6);
      }
      else if(Utils.Module==2)
      {
        // Modules 2 and 4 start states at 3, which the rental status list in TextBoxClick shows as
        // 未租. This parallels the sale modules, whose first status value 0 is left in place by
        // AddTable.
        Utils.states=3;
        alltable.RowCount=6; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(1,myevent),0,0);
        alltable.Controls.Add(TypeTable(7,myevent),0,1);
        alltable.Controls.Add(TypeTable(3,myevent),0,2);
        alltable.Controls.Add(TypeTable(8,myevent),0,3);
        alltable.Controls.Add(TypeTable(24,myevent),0,4);
        alltable.Controls.Add(TypeTable(6,myevent),0,5);
      }

      else if(Utils.Module==3)
      {
        alltable.RowCount=7; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(1,myevent),0,0);
        alltable.Controls.Add(TypeTable(2,myevent),0,1);
        alltable.Controls.Add(TypeTable(9,myevent),0,2);
        alltable.Controls.Add(TypeTable(10,myevent),0,3);
        alltable.Controls.Add(TypeTable(11,myevent),0,4);
        alltable.Controls.Add(TypeTable(25,myevent),0,5);
        alltable.Controls.Add(TypeTable(6,myevent),0,6);
      }
      else if(Utils.Module==4)
      {
        Utils.states=3;
        alltable.RowCount=6; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(1,myevent),0,0);
        alltable.Controls.Add(TypeTable(7,myevent),0,1);
        alltable.Controls.Add(TypeTable(9,myevent),0,2);
        alltable.Controls.Add(TypeTable(12,myevent),0,3);
        alltable.Controls.Add(TypeTable(23,myevent),0,4);
        alltable.Controls.Add(TypeTable(6,myevent),0,5);
      }
      else if(Utils.Module==5||Utils.Module==6)
      {
        // Modules 5 and 6 share one layout: a header, the number/name/phone/address row, and a row
        // that holds only the search button.
        alltable.RowCount=3; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(18,myevent),0,0);
        alltable.Controls.Add(TypeTable(14,myevent),0,1);
        alltable.Controls.Add(TypeTable(13,myevent),0,2);
      }
      else if(Utils.Module==8)
      {
        // Modules 8, 12, 14, 17, 21 and 29 all use the map-less header type 18, followed by their
        // own field rows, and have no map.
        alltable.RowCount=2; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(18 ,myevent),0,0);
        alltable.Controls.Add(TypeTable(27,myevent),0,1);
      }
      else if(Utils.Module==9)
      {
        alltable.RowCount=4; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(1,myevent),0,0);
        alltable.Controls.Add(TypeTable(15,myevent),0,1);
        alltable.Controls.Add(TypeTable(26,myevent),0,2);
        alltable.Controls.Add(TypeTable(6,myevent),0,3);
      }
      else if(Utils.Module==12)
      {
        alltable.RowCount=2; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(18 ,myevent),0,0);
        alltable.Controls.Add(TypeTable(16,myevent) ,0,1);
      }
      else if(Utils.Module==14)
      {
        alltable.RowCount=2; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(18 ,myevent),0,0);
        alltable.Controls.Add(TypeTable(17,myevent) ,0,1);
      }
      else if(Utils.Module==17)
      {
        alltable.RowCount=3; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(18 ,myevent),0,0);
        alltable.Controls.Add(TypeTable(19,myevent) ,0,1);
        alltable.Controls.Add(TypeTable(20,myevent) ,0,2);
      }
      else if(Utils.Module==21)
      {
        alltable.RowCount=2; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(18 ,myevent ),0,0);
        alltable.Controls.Add(TypeTable(21,myevent) ,0,1);
      }
      else if(Utils.Module==29)
      {
        alltable.RowCount=2; alltable.ColumnCount=1;
        alltable.Controls.Add(TypeTable(18 ,myevent ),0,0);
        alltable.Controls.Add(TypeTable(22,myevent) ,0,1);
      }
      // Made visible even when no branch matched, in which case it shows an empty table.
      alltable.Visible=true;
    }
    /// <summary>
    /// A plain caption with zero margin and padding, used for unit suffixes such as "元~" and "㎡"
    /// that sit between the lower and upper range boxes.
    /// </summary>
    private Label Addlabel(string text,int width,int height)
    {
      Label AddLabel=new Label();
      AddLabel.Text=text;
      AddLabel.Width=width;  AddLabel.Height=height;
      AddLabel.Margin=new System.Windows.Forms.Padding(0);
      AddLabel.Padding=new System.Windows.Forms.Padding(0);
      AddLabel.TextAlign=ContentAlignment.MiddleLeft ;
      return AddLabel;
    }
    /// <summary>
    /// Used only for the address box in rows 2 and 7. Multiline with WordWrap off lets the box take
    /// the requested height of 24 instead of a font-driven single-line height. With AcceptsReturn
    /// false, Enter does not add a line break.
    /// </summary>
    private TextBox AddTextBox(string name,string text,int width,int height,EventHandler myevent)
    {
      TextBox AddControl=new TextBox();
      AddControl.Name=name; 
      AddControl.Text=text; 
      AddControl.Multiline=true;
      AddControl.WordWrap=false;
      AddControl.AcceptsReturn=false;
      AddControl.TextAlign=HorizontalAlignment.Left;
      AddControl.Size=new System.Drawing.Size(width,height);
		  AddControl.Margin=new System.Windows.Forms.Padding(3,3,3,3);
		  AddControl.Padding=new System.Windows.Forms.Padding(0,0,0,0);
      AddControl.ForeColor=Color.FromArgb(96,104,118);
		  AddControl.BackColor=Color.FromArgb(231,231,230);
		  // The handler is attached to TextChanged, not to a click. TextBoxClick therefore runs on
		  // every keystroke and also whenever code sets the text, as EsClick does.
		  if(myevent!=null){AddControl.TextChanged+=new EventHandler(myevent);}
      return AddControl;
    }
    /// <summary>
    /// Returns one self-contained row for a type code, with every column index kept below the
    /// ColumnCount set for that type. Each selector box is named with a trailing "s" ("decors",
    /// "paymes", "states"…), which is what TextBoxClick matches; the ComboBox it adds drops the "s"
    /// ("decor", "payme", "state"), which is what MyComboBox matches. An unknown type code returns
    /// an empty 793-wide table.
    /// </summary>
    private TableLayoutPanel TypeTable(int types,MouseEventHandler myevent)
    {
      TableLayoutPanel Mytable=new TableLayoutPanel();
      Mytable.Width=793;
      Mytable.Margin=new System.Windows.Forms.Padding(0);
      Mytable.Padding=new System.Windows.Forms.Padding(0);
      Mytable.Dock=System.Windows.Forms.DockStyle.Fill;
      Mytable.CellBorderStyle=System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
      if(types==1)
      {
        // Header row: a module-specific caption (600), the map toggle (107) and the close label
        // (85), 792 pixels in all within the 793-wide row.
        Mytable.ColumnCount=3; Mytable.Height=26;
        Mytable.BackColor=Color.FromArgb(14,246,232);
        // Only modules 1–4 and 9 get a caption. Those are also the only modules whose Table_Load
        // layout uses type 1.
        if(Utils.Module==1)
        {Mytable.Controls.Add(Addlabel(" 住房出售搜索(由于地图中每次点击都会更新地图数据,请选中地图区域后关闭地图,防止误点后搜索不精确)",600,26),0,0);}
        else if(Utils.Module==2)
        {Mytable.Controls.Add(Addlabel(" 住房出租搜索(由于地图中每次点击都会更新地图数据,请选中地图区域后关闭地图,防止误点后搜索不精确)",600,26),0,0);}
        else if(Utils.Module==3)
        {Mytable.Controls.Add(Addlabel(" 商业出售搜索(由于地图中每次点击都会更新地图数据,请选中地图区域后关闭地图,防止误点后搜索不精确)",600,26),0,0);}
        else if(Utils.Module==4)
        {Mytable.Controls.Add(Addlabel(" 商业出租搜索(由于地图中每次点击都会更新地图数据,请选中地图区域后关闭地图,防止误点后搜索不精确)",600,26),0,0);}
        else if(Utils.Module==9)
        {Mytable.Controls.Add(Addlabel(" 小区楼盘搜索(由于地图中每次点击都会更新地图数据,请选中地图区域后关闭地图,防止误点后搜索不精确)",600,26),0,0);}

        // The label's handler is openmap, which flips both the map's visibility and this label's
        // own text.
        Mytable.Controls.Add(fu.Czlabel("点此展开地图",""  ,107,26,new MouseEventHandler(openmap)),1,0);
        Mytable.Controls.Add(fu.redlabel("关闭搜索框",85,26,new MouseEventHandler(CloseClick))  ,2,0);
      }
      else if(types==2)
      {
        // Fourteen columns of label, box and unit triplets. The boxes are named pricea/priceb
        // (unit price) and allpricea/allpriceb (total price), and subClick reads them by those
        // names.
        Mytable.ColumnCount=14; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("编号:",45,30),0,0);
        // The number box is a plain MyAdd box. The estate box next to it uses the local AddTextBox
        // so typing in it drives the live estate lookup.
        Mytable.Controls.Add(MyAdd.AddTextBox("thisno" ,"",147,24,HorizontalAlignment.Left),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("楼盘:",45,30),2,0);
        Mytable.Controls.Add(AddTextBox("address","",147,24,new EventHandler(TextBoxClick)),3,0);
        Mytable.Controls.Add(MyAdd.newlabel("单价:",45,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("pricea","",54,24,HorizontalAlignment.Right),5,0);
        Mytable.Controls.Add(Addlabel("元~",23,30),6,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("priceb","",54,24,HorizontalAlignment.Right),7,0);
        Mytable.Controls.Add(Addlabel("元",17,30),8,0);
        Mytable.Controls.Add(MyAdd.newlabel("总价:",45,30),9,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("allpricea","",54,24,HorizontalAlignment.Right),10,0);
        Mytable.Controls.Add(Addlabel("万~",23,30),11,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("allpriceb","",54,24,HorizontalAlignment.Right),12,0);
        Mytable.Controls.Add(Addlabel("万",17,30),13,0);
      }
      else if(types==3)
      {
        Mytable.ColumnCount=17; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("面积:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("areaa","",54,24,HorizontalAlignment.Right),1,0);
        Mytable.Controls.Add(Addlabel("㎡~",23,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("areab","",53,24,HorizontalAlignment.Right),3,0);
        Mytable.Controls.Add(Addlabel("㎡",17,30),4,0);
        Mytable.Controls.Add(MyAdd.newlabel("楼层:",45,30),5,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("floora","",54,24,HorizontalAlignment.Right),6,0);
        Mytable.Controls.Add(Addlabel("楼~",23,30),7,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("floorb","",53,24,HorizontalAlignment.Right),8,0);
        Mytable.Controls.Add(Addlabel("楼",17,30),9,0);
        Mytable.Controls.Add(MyAdd.newlabel("户型:",45,30),10,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("unita" ,"",54,24,HorizontalAlignment.Right),11,0);
        Mytable.Controls.Add(Addlabel("室~",23,30),12,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("unitb" ,"",54,24,HorizontalAlignment.Right),13,0);
        Mytable.Controls.Add(Addlabel("室" ,17,30),14,0);
        Mytable.Controls.Add(MyAdd.newlabel("装修:",45,30),15,0);
        // TextBoxClick takes EventArgs, so it can be wrapped in a MouseEventHandler:
        // MouseEventArgs derives from EventArgs. The same method therefore serves both click-wired
        // selector boxes and the TextChanged-wired address box.
        Mytable.Controls.Add(MyAdd.AddTextBox("decors","",148,24,3,new MouseEventHandler(TextBoxClick)),16,0);
      }
      else if(types==4)
      {
        Mytable.ColumnCount=10; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("付款:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("paymes","",147,24,3,new MouseEventHandler(TextBoxClick)),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("物管:",45,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("proadms","",147,24,3,new MouseEventHandler(TextBoxClick)),3,0);
        Mytable.Controls.Add(MyAdd.newlabel("区位:",45,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("differs","",148,24,3,new MouseEventHandler(TextBoxClick)),5,0);
        Mytable.Controls.Add(MyAdd.newlabel("类型:",45,30),6,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("protypes","",148,24,3,new MouseEventHandler(TextBoxClick)),7,0);
      }
      else if(types==5)
      {
        Mytable.ColumnCount=9; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("结构:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("construs","",147,24,3,new MouseEventHandler(TextBoxClick)),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("房龄:",45,30),2,0);
        // The age box feeds Utils.addate through Utils.Maths in subClick, for modules 1 and 3.
        Mytable.Controls.Add(MyAdd.AddTextBox("addate","",127,24,HorizontalAlignment.Left) ,3,0);
        Mytable.Controls.Add(Addlabel("年",20,30) ,4,0);
        Mytable.Controls.Add(MyAdd.newlabel("业主:",45,30),5,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",148,24,HorizontalAlignment.Left),6,0);
        Mytable.Controls.Add(MyAdd.newlabel("电话:",45,30),7,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("tel"  ,"",148,24,HorizontalAlignment.Left),8,0);
      }
      else if(types==6)
      {
        // The Height values set in TypeTable add up to 26 + 5×30 + 384 = 560 for module 1, 26 +
        // 4×30 + 415 = 561 for modules 2 and 4, and 26 + 2×30 + 477 = 563 for module 9.
        Mytable.ColumnCount=10;
        if(Utils.Module==1 || Utils.Module==3)
        {
          Mytable.Height=384;
          // The browser is always named "webb", whatever its size, so openmap and subClick can
          // find it with a single name.
          Mytable.Controls.Add(MyAdd.AddWeb("webb",Utils.TechSupport+"/map/51ditu.aspx",793,384,false,false),0,0);
        }
        else if(Utils.Module==9)
        {
          Mytable.Height=477;
          Mytable.Controls.Add(MyAdd.AddWeb("webb",Utils.TechSupport+"/map/51ditu.aspx",793,477,false,false),0,0);
        }
        else
        {
          Mytable.Height=415;
          Mytable.Controls.Add(MyAdd.AddWeb("webb",Utils.TechSupport+"/map/51ditu.aspx",793,415,false,false),0,0);
        }
      }

      else if(types==7)
      {
        Mytable.ColumnCount=11; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("编号:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("thisno" ,"",147,24,HorizontalAlignment.Left),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("楼盘:",45,30),2,0);
        Mytable.Controls.Add(AddTextBox("address","",147,24,new EventHandler(TextBoxClick)),3,0);
        // The rental variant of row 2 keeps the names pricea/priceb but labels them 年租金. subClick
        // therefore stores the annual-rent range in Utils.pricea/priceb.
        Mytable.Controls.Add(MyAdd.newlabel("年租金" ,45,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("pricea","",54,24,HorizontalAlignment.Right),5,0);
        Mytable.Controls.Add(Addlabel("元~",23,30),6,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("priceb","",54,24,HorizontalAlignment.Right),7,0);
        Mytable.Controls.Add(Addlabel("元",17,30),8,0);
        Mytable.Controls.Add(MyAdd.newlabel("付款:",45,30),9,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("paymes","",148,24,3,new MouseEventHandler(TextBoxClick)),10,0);
      }
      else if(types==8)
      {
        Mytable.ColumnCount=8;  Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("物管:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("proadms","",147,24,3,new MouseEventHandler(TextBoxClick)),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("区位:",45,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("differs","",147,24,3,new MouseEventHandler(TextBoxClick)),3,0);
        Mytable.Controls.Add(MyAdd.newlabel("业主:",45,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",148,24,HorizontalAlignment.Left),5,0);
        Mytable.Controls.Add(MyAdd.newlabel("电话:",45,30),6,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("tel"  ,"",148,24,HorizontalAlignment.Left),7,0);
      }
      else if(types==9)
      {
        Mytable.ColumnCount=20; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("面积:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("areaa","",54,24,HorizontalAlignment.Right),1,0);
        Mytable.Controls.Add(Addlabel("㎡~",23,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("areab","",53,24,HorizontalAlignment.Right),3,0);
        Mytable.Controls.Add(Addlabel("㎡",17,30),4,0);
        Mytable.Controls.Add(MyAdd.newlabel("楼层:",45,30),5,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("floora","",54,24,HorizontalAlignment.Right),6,0);
        Mytable.Controls.Add(Addlabel("楼~",23,30),7,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("floorb","",53,24,HorizontalAlignment.Right),8,0);
        Mytable.Controls.Add(Addlabel("楼",17,30),9,0);

        Mytable.Controls.Add(MyAdd.newlabel("开间:",45,30),10,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("baya","",54,24,HorizontalAlignment.Right),11,0);
        Mytable.Controls.Add(Addlabel("米~",23,30),12,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("bayb","",54,24,HorizontalAlignment.Right),13,0);
        Mytable.Controls.Add(Addlabel("米",17,30),14,0);
        // Module 3 labels the rentmoneya/b pair 年租金 and other modules label it 转让费. Either way the
        // values land in Utils.rentmoneya/rentmoneyb.
        if(Utils.Module==3)
        {Mytable.Controls.Add(MyAdd.newlabel("年租金",45,30),15,0);}
        else
        {Mytable.Controls.Add(MyAdd.newlabel("转让费",45,30),15,0);}
        Mytable.Controls.Add(MyAdd.AddTextBox("rentmoneya","",54,24,HorizontalAlignment.Right),16,0);
        Mytable.Controls.Add(Addlabel("元~",23,30),17,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("rentmoneyb","",54,24,HorizontalAlignment.Right),18,0);
        Mytable.Controls.Add(Addlabel("元",17,30),19,0);
      }
      else if(types==10)
      {
        Mytable.ColumnCount=8;  Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("装修:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("decors","",147,24,3,new MouseEventHandler(TextBoxClick)),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("类型:",45,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("commers","",147,24,3,new MouseEventHandler(TextBoxClick)),3,0);
        Mytable.Controls.Add(MyAdd.newlabel("物管:",45,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("proadms","",148,24,3,new MouseEventHandler(TextBoxClick)),5,0);
        Mytable.Controls.Add(MyAdd.newlabel("付款:",45,30),6,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("paymes","",148,24,3,new MouseEventHandler(TextBoxClick)),7,0);
      }
      else if(types==11)
      {
        Mytable.ColumnCount=9; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("房龄:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("addate","",127,24,HorizontalAlignment.Left) ,1,0);
        Mytable.Controls.Add(Addlabel("年",20,30)  ,2,0);
        Mytable.Controls.Add(MyAdd.newlabel("业主:",45,30),3,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",147,24,HorizontalAlignment.Left),4,0);
        Mytable.Controls.Add(MyAdd.newlabel("电话:",45,30),5,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("tel"  ,"",148,24,HorizontalAlignment.Left),6,0);
        Mytable.Controls.Add(MyAdd.newlabel("状态:",45,30),7,0);
        // Module 3 gets its status selector from this row. Module 4 gets it from type 23, and
        // modules 1 and 2 get it from type 24.
        Mytable.Controls.Add(MyAdd.AddTextBox("states"  ,"",148,24,3,new MouseEventHandler(TextBoxClick)),8,0);
      }
      else if(types==12)
      {
        Mytable.ColumnCount=8;  Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("装修:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("decors","",147,24,3,new MouseEventHandler(TextBoxClick)),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("类型:",45,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("commers","",147,24,3,new MouseEventHandler(TextBoxClick)),3,0);
        Mytable.Controls.Add(MyAdd.newlabel("物管:",45,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("proadms","",148,24,3,new MouseEventHandler(TextBoxClick)),5,0);
        Mytable.Controls.Add(MyAdd.newlabel("描述:",45,30),6,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("detail"  ,"",148,24,HorizontalAlignment.Left),7,0);
      }
      else if(types==13)
      {
        Mytable.ColumnCount=1; Mytable.Height=30;
        // The 380-pixel left margin pushes the lone search button toward the middle of the
        // 793-wide row.
        Mytable.Controls.Add(LinkBut("开始搜索","",80,24,380,myevent),0,0);
      }

      else if(types==14)
      {
        Mytable.ColumnCount=8; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("编号:",70,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("thisno","",122,24,HorizontalAlignment.Left),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("姓名:",70,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",122,24,HorizontalAlignment.Left),3,0);
        Mytable.Controls.Add(MyAdd.newlabel("电话:",70,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("tel" ,"",122,24,HorizontalAlignment.Left),5,0);

        Mytable.Controls.Add(MyAdd.newlabel("地址:",70,30),6,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("address","",123,24,HorizontalAlignment.Left),7,0);
      }

      else if(types==15)
      {
        Mytable.ColumnCount=14; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("名称:",70,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",122,24,HorizontalAlignment.Left),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("公交线:",70,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("bus","",122,24,HorizontalAlignment.Left),3,0);

        Mytable.Controls.Add(MyAdd.newlabel("总栋数:",70,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("builda","",42,24,HorizontalAlignment.Right) ,5,0);
        Mytable.Controls.Add(Addlabel("栋~",23,30),6,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("buildb","",40,24,HorizontalAlignment.Right) ,7,0);
        Mytable.Controls.Add(Addlabel("栋"  ,17,30),8,0);

        Mytable.Controls.Add(MyAdd.newlabel("总户数:",70,30),9,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("holdsa","",42,24,HorizontalAlignment.Right) ,10,0);
        Mytable.Controls.Add(Addlabel("户~",23,30),11,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("holdsb","",40,24,HorizontalAlignment.Right) ,12,0);
        Mytable.Controls.Add(Addlabel("户"  ,17,30),13,0);
      }
      else if(types==16)
      {
        Mytable.ColumnCount=5; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("标题:",70,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",122,24,HorizontalAlignment.Left),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("内容:",70,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("detail","",192,24,HorizontalAlignment.Left),3,0);
        // Like the other single-row search types, this row carries its own search button, so these
        // modules need no type 13 row.
        Mytable.Controls.Add(LinkBut("开始搜索","",80,24,30,myevent),4,0);
      }

      else if(types==17)
      {
        Mytable.ColumnCount=7; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("姓名:",70,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",122,24,HorizontalAlignment.Left),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("电话:",70,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("tel","",122,24,HorizontalAlignment.Left),3,0);
        Mytable.Controls.Add(MyAdd.newlabel("描述:",70,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("detail","",192,24,HorizontalAlignment.Left),5,0);
        Mytable.Controls.Add(LinkBut("开始搜索","",80,24,30,myevent),6,0);
      }

      else if(types==18)
      {
        // Map-less header: a 707-wide caption plus the 85-wide close label, 792 pixels in all.
        Mytable.ColumnCount=2;
        Mytable.Height=30;
        Mytable.BackColor=Color.FromArgb(14,246,232);
        if(Utils.Module==5||Utils.Module==6)
        {Mytable.Controls.Add(Addlabel(" 客户信息搜索",707,26),0,0);}
        else if(Utils.Module==14)
        {Mytable.Controls.Add(Addlabel(" 管理员搜索",707,26),0,0);}
        else if(Utils.Module==12)
        {Mytable.Controls.Add(Addlabel(" 新闻内容搜索",707,26),0,0);}
        else if(Utils.Module==17)
        {Mytable.Controls.Add(Addlabel(" 合同内容搜索",707,26),0,0);}
        else if(Utils.Module==21)
        {Mytable.Controls.Add(Addlabel(" 工作总结搜索",707,26),0,0);}
        else if(Utils.Module==28)
        {Mytable.Controls.Add(Addlabel(" 中介名单搜索",707,26),0,0);}
        else if(Utils.Module==8)
        {Mytable.Controls.Add(Addlabel(" 路段搜索",707,26),0,0);}
        else
        {Mytable.Controls.Add(Addlabel("",707,26),0,0);}
        // This close label also runs CloseClick, so closing a map-less form works the same way as
        // closing a map form.
        Mytable.Controls.Add(fu.redlabel("关闭搜索框",85,26,new MouseEventHandler(CloseClick))  ,1,0);
      }
      else if(types==19)
      {
        // The box names reuse Utils slots regardless of their labels. The "decor" box holds 房源编号,
        // "detail" holds 房源地址 and "proadm" holds 客户姓名, and subClick copies each one by name.
        Mytable.ColumnCount=8; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("客户编号:",70,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("thisno","",122,24,HorizontalAlignment.Left),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("房源编号:",70,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("decor","",122,24,HorizontalAlignment.Left),3,0);
        Mytable.Controls.Add(MyAdd.newlabel("房源地址:",70,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("detail","",123,24,HorizontalAlignment.Left),5,0);

        Mytable.Controls.Add(MyAdd.newlabel("客户姓名:",70,30),6,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("proadm","",123,24,HorizontalAlignment.Left),7,0);
      }
      else if(types==20)
      {
        // The pattern continues here: "names" holds 客户电话, "tel" holds 业主姓名 and "address" holds
        // 业主电话. In module 17, Utils.names therefore receives the client's phone number.
        Mytable.ColumnCount=7; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("客户电话:",70,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",122,24,HorizontalAlignment.Left),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("业主姓名:",70,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("tel","",122,24,HorizontalAlignment.Left),3,0);
        Mytable.Controls.Add(MyAdd.newlabel("业主电话:",70,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("address","",123,24,HorizontalAlignment.Left),5,0);

        Mytable.Controls.Add(LinkBut("开始搜索","",80,24,30,myevent),6,0);
      }
      else if(types==21)
      {
        Mytable.ColumnCount=5; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("姓名:",70,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",122,24,HorizontalAlignment.Left),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("内容:",70,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("detail","",192,24,HorizontalAlignment.Left),3,0);
        Mytable.Controls.Add(LinkBut("开始搜索","",80,24,30,myevent),4,0);
      }
      else if(types==22)
      {
        Mytable.ColumnCount=7; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("姓名:",70,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",122,24,HorizontalAlignment.Left),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("电话:",70,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("tel","",122,24,HorizontalAlignment.Left),3,0);
        Mytable.Controls.Add(MyAdd.newlabel("所在中介:",70,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("detail","",192,24,HorizontalAlignment.Left),5,0);
        Mytable.Controls.Add(LinkBut("开始搜索","",80,24,30,myevent),6,0);
      }

      else if(types==23)
      {
        Mytable.ColumnCount=7; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("业主:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",147,24,HorizontalAlignment.Left),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("电话:",45,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("tel","",147,24,HorizontalAlignment.Left),3,0);
        Mytable.Controls.Add(MyAdd.newlabel("状态:",45,30),4,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("states","",148,24,3,new MouseEventHandler(TextBoxClick)),5,0);

        Mytable.Controls.Add(LinkBut("开始搜索","",80,24,30,myevent),6,0);
      }
      else if(types==24)
      {
        Mytable.ColumnCount=5; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("状态:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("states","",147,24,3,new MouseEventHandler(TextBoxClick)),1,0);
        Mytable.Controls.Add(MyAdd.newlabel("描述:",45,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("detail","",197,24,HorizontalAlignment.Left),3,0);

        Mytable.Controls.Add(LinkBut("开始搜索","",80,24,25,myevent),4,0);
      }
      else if(types==25)
      {
        Mytable.ColumnCount=3; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("描述:",45,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("detail","",197,24,HorizontalAlignment.Left),1,0);

        Mytable.Controls.Add(LinkBut("开始搜索","",80,24,25,myevent),2,0);
      }

      else if(types==26)
      {
        // Module 9 reuses floora/floorb for the 评估价 range and unita/unitb for the 税务价 range.
        // subClick stores these in Utils.floora/floorb and Utils.unita/unitb.
        Mytable.ColumnCount=13; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("评估价:",70,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("floora","",42,24,HorizontalAlignment.Right),1,0);
        Mytable.Controls.Add(Addlabel("元~",23,30),2,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("floorb","",40,24,HorizontalAlignment.Right),3,0);
        Mytable.Controls.Add(Addlabel("元",17,30),4,0);

        Mytable.Controls.Add(MyAdd.newlabel("税务价:",70,30),5,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("unita","",42,24,HorizontalAlignment.Right),6,0);
        Mytable.Controls.Add(Addlabel("元~",23,30),7,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("unitb","",40,24,HorizontalAlignment.Right) ,8,0);
        Mytable.Controls.Add(Addlabel("元" ,17,30),9,0);

        Mytable.Controls.Add(MyAdd.newlabel("描述:",70,30),10,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("detail","",197,24,HorizontalAlignment.Left),11,0);
        Mytable.Controls.Add(LinkBut("开始搜索","",80,24,25,myevent),12,0);
      }

      else if(types==27)
      {
        Mytable.ColumnCount=5; Mytable.Height=30;
        Mytable.Controls.Add(MyAdd.newlabel("路段名:",70,30),0,0);
        Mytable.Controls.Add(MyAdd.AddTextBox("names","",197,24,HorizontalAlignment.Left),1,0);
        // The button goes in column 4 of 5, leaving columns 2 and 3 empty, which matches the
        // column it takes in rows 16 and 21.
        Mytable.Controls.Add(LinkBut("开始搜索","",80,24,30,myevent),4,0);
      }
      return Mytable;
    }
    /// <summary>
    /// Dispatches on the sender's Name. For every selector box it adds a ComboBox inside the
    /// clicked box and routes the selection to MyComboBox. For the address box it rebuilds the
    /// estate suggestion list.
    /// </summary>
    private void TextBoxClick(object sender, EventArgs e)
    {
      int i=0;
      string mystr;
      DataTable dt=new DataTable();
      // The cast assumes a TextBox sender, which holds for every place this handler is wired in
      // TypeTable.
      if(((TextBox)sender).Name=="decors")
      {
        ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("decor",new string[7]{"不限","装修就行","毛坯房","简装房","中档房","精装房","豪装房"},new string[7]{"不限","装修就行","毛坯房","简装房","中档房","精装房","豪装房"},new EventHandler(MyComboBox)));
      }
      else if(((TextBox)sender).Name=="paymes")
      {
        // Rental modules use values 0–5, where 5 = 不限. Sale modules use 0–3, where 3 = 不限. Both
        // lists write to the same combo name "payme".
        if(Utils.Module==2 || Utils.Module==4)
        {((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("payme",new string[6]{"0","1","2","3","4","5"},new string[6]{"协商","月付","季付","半年付","年付","不限"},new EventHandler(MyComboBox)));}
        else
        {((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("payme",new string[4]{"0","1","2","3"},new string[4]{"一次付清","可按揭","分期","不限"},new EventHandler(MyComboBox)));}
      }
      else if(((TextBox)sender).Name=="differs")
      {
        ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("differ",new string[5]{"不限","中庭","临街","临江","临广场"},new string[5]{"不限","中庭","临街","临江","临广场"},new EventHandler(MyComboBox)));
      }
      else if(((TextBox)sender).Name=="states")
      {
        // Sale statuses use values 0–2 and rental statuses 3–5, so the single Utils.states field
        // can hold either without overlap. The customer modules 5 and 6 use the separate combo
        // name "sstate" with values 0–3. Any other module adds no combo.
        if(Utils.Module==1||Utils.Module==3)
        {((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("state",new string[3]{"0","1","2"},new string[3]{"未售","停售","已售"},new EventHandler(MyComboBox)));}
        else if(Utils.Module==2 || Utils.Module==4)
        {((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("state",new string[3]{"3","4","5"},new string[3]{"未租","停租","已租"},new EventHandler(MyComboBox)));}
        else if(Utils.Module==5)
        {((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("sstate",new string[4]{"0","1","2","3"},new string[4]{"未购","停购","他购","已购"},new EventHandler(MyComboBox)));}
        else if(Utils.Module==6)
        {((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("sstate",new string[4]{"0","1","2","3"},new string[4]{"未租","停租","他租","已租"},new EventHandler(MyComboBox)));}
      }
      else if(((TextBox)sender).Name=="construs")
      {
        ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("constru",new string[5]{"不限","平层","错层","跃层","独栋"},new string[5]{"不限","平层","错层","跃层","独栋"},new EventHandler(MyComboBox)));
      }
      else if(((TextBox)sender).Name=="proadms")
      {
        ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("proadm",new string[3]{"不限","有","无"},new string[3]{"不限","有","无"},new EventHandler(MyComboBox)));
      }
      else if(((TextBox)sender).Name=="protypes")
      {
        ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("protype",new string[6]{"不限","纯多层","小高层","电梯","别墅","其他"},new string[6]{"不限","纯多层","小高层","电梯","别墅","其他"},new EventHandler(MyComboBox)));
      }
      else if(((TextBox)sender).Name=="commers")
      {
        ((TextBox)sender).Controls.Add(MyAdd.AddComboBoxs("commer",new string[6]{"不限","临大街门市","临小街门市","商铺","写字楼","其他"},new string[6]{"不限","临大街门市","临小街门市","商铺","写字楼","其他"},new EventHandler(MyComboBox)));
      }
      else if(((TextBox)sender).Name=="address")
      {
        // Estate suggestions appear only in the house and commercial modules. Other modules'
        // address boxes come from MyAdd without this handler.
        if(Utils.Module==1 || Utils.Module==2 || Utils.Module==3 || Utils.Module==4)
        {
          // The panel is cleared before refilling, so each keystroke replaces the previous
          // suggestions instead of stacking more lists.
          seatable.Visible=true;
          seatable.Controls.Clear();
          seatable.Width=147;
          seatable.Height=200;
          seatable.AutoScroll=true;
          seatable.Location=new Point(271,108);
          seatable.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;

          TableLayoutPanel estable=new TableLayoutPanel();
          i=0;
          estable.Width=127;
          estable.Margin=new System.Windows.Forms.Padding(0);
          estable.Padding=new System.Windows.Forms.Padding(0);
          estable.AutoSize=true;
          estable.CellBorderStyle=System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;

          // Single quotes are doubled so a typed quote stays inside the '%…%' literal: O'K becomes
          // O''K. An empty box gives the pattern '%%'.
          mystr=MyAdd.Request("address",alltable).ToUpper().Replace("'","''");
          // Looks up estates whose name, address, estate_pyabb or estate_pingyin column contains
          // the text, ordered by highest id first.
          dt=Xmldata.XmlTable("estate","[estate_name] like '%"+mystr+"%' or [estate_address] like '%"+mystr+"%' or [estate_pyabb] like '%"+mystr+"%' or [estate_pingyin] like '%"+mystr+"%'","[id] desc",0,20);
          foreach(DataRow dr in dt.Rows)
          {
            // Each estate name becomes a 127×25 label in row i of a one-column table. Clicking a
            // label picks it, and hovering highlights it through EsMove/EsLeave.
            estable.Controls.Add(MyAdd.comlabel(dr["estate_name"].ToString(),"",127,25 ,new MouseEventHandler(EsClick),new MouseEventHandler(EsMove),new EventHandler(EsLeave)),0,i);
            i++;
          }
          // Set after the loop to the number of labels added. With no match it is 0, and the empty
          // framed panel stays visible.
          estable.RowCount=i;
          seatable.Controls.Add(estable);
        }
      }
    }
    private void EsLeave(object sender,EventArgs e)
    {((Label)sender).BackColor=Color.FromArgb(255,255,255);}

    /// <summary>
    /// The highlight colour is applied while the pointer moves over a suggestion, and EsLeave
    /// restores white.
    /// </summary>
    private void EsMove(object sender,MouseEventArgs e)
    {((Label)sender).BackColor=Color.FromArgb(220,243,251);}

    /// <summary>
    /// Setting the address text fires TextChanged, which runs TextBoxClick again and reopens the
    /// list with fresh results. The clear-and-hide steps must therefore come after the assignment,
    /// or the list would stay open.
    /// </summary>
    private void EsClick(object sender,MouseEventArgs e)
    {
      MyAdd.ReqCon("address",alltable).Text=((Label)sender).Text;
      seatable.Controls.Clear();
      seatable.Visible=false;
    }

    /// <summary>
    /// Toggles the map browser and keeps the clicked label's text in step. For example, a hidden
    /// map becomes visible and the label reads 点此关闭地图.
    /// </summary>
    private void openmap(object sender,MouseEventArgs e)
    {
      if(!MyAdd.ReqCon("webb",alltable).Visible)
      {
        MyAdd.ReqCon("webb",alltable).Visible=true;
        ((Label)sender).Text="点此关闭地图";
      }
      else
      {
        MyAdd.ReqCon("webb",alltable).Visible=false;
        ((Label)sender).Text="点此展开地图";
      }
    }

    /// <summary>
    /// Copies each selection into Utils as soon as it is made, since subClick never reads these
    /// combo boxes. The text choices are stored as strings; payme and the status values go through
    /// Utils.Maths into numeric fields.
    /// </summary>
    private void MyComboBox(object sender, EventArgs e)
    {
      if(((ComboBox)sender).Name=="decor")
      {Utils.decor=((ComValue)((ComboBox)sender).SelectedItem).selectValue;}
      if(((ComboBox)sender).Name=="differ")
      {Utils.differ=((ComValue)((ComboBox)sender).SelectedItem).selectValue;}
      if(((ComboBox)sender).Name=="constru")
      {Utils.constru=((ComValue)((ComboBox)sender).SelectedItem).selectValue;}
      if(((ComboBox)sender).Name=="proadm")
      {Utils.proadm=((ComValue)((ComboBox)sender).SelectedItem).selectValue;}
      if(((ComboBox)sender).Name=="protype")
      {Utils.protype=((ComValue)((ComboBox)sender).SelectedItem).selectValue;}

      if(((ComboBox)sender).Name=="commer")
      {Utils.commer=((ComValue)((ComboBox)sender).SelectedItem).selectValue;}

      if(((ComboBox)sender).Name=="payme")
      {Utils.payme=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);}
      // Values 0 and 3 are always accepted. Values 1 and 4 need Struser.strperm.housus, and values
      // 2 and 5 need houhas. For example, picking 停租 (4) without housus shows the permission
      // message and leaves Utils.states at its previous value, such as the 3 set by Table_Load.
      if(((ComboBox)sender).Name=="state")
      {
        if(Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue)==0)
        {Utils.states=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);}
        else if(Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue)==1 && Struser.strperm.housus)
        {Utils.states=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);}
        else if(Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue)==2 && Struser.strperm.houhas)
        {Utils.states=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);}
        else if(Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue)==3)
        {Utils.states=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);}
        else if(Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue)==4 && Struser.strperm.housus)
        {Utils.states=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);}
        else if(Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue)==5 && Struser.strperm.houhas)
        {Utils.states=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);}
        else
        {MessageBox.Show("您的权限不足！");}
      }
      // Customer statuses: 0 is always accepted, 1 needs cusus, 2 needs cusin and 3 needs cushas.
      // Any refusal shows the same message and leaves Utils.states unchanged.
      if(((ComboBox)sender).Name=="sstate")
      {
        if(Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue)==0)
        {Utils.states=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);}
        else if(Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue)==1 && Struser.strperm.cusus)
        {Utils.states=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);}
        else if(Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue)==2 && Struser.strperm.cusin)
        {Utils.states=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);}
        else if(Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue)==3 && Struser.strperm.cushas)
        {Utils.states=Utils.Maths(((ComValue)((ComboBox)sender).SelectedItem).selectValue);}
        else
        {MessageBox.Show("您的权限不足！");}
      }
    }
    /// <summary>
    /// Every call here passes an empty artid, so these buttons have no name. marleft sets only the
    /// left margin, which positions the button within its row. The caller's handler is attached to
    /// MouseClick, so keyboard activation of the button does not trigger it.
    /// </summary>
    private Button LinkBut(string text,string artid,int width,int height,int marleft,MouseEventHandler myevent)
    {
      Button lbt=new Button();
      lbt.Name=artid;
      lbt.Text=text;
      lbt.Width=width; lbt.Height=height;
      lbt.FlatStyle=System.Windows.Forms.FlatStyle.Flat;

      lbt.Margin=new System.Windows.Forms.Padding(marleft,2,0,0);
      lbt.Padding=new System.Windows.Forms.Padding(0,0,0,0);
      lbt.TextAlign=ContentAlignment.BottomCenter;
      if(myevent!=null){lbt.MouseClick+=new MouseEventHandler(myevent);}
      return lbt;
    }
    /// <summary>
    /// Must run before anything clears alltable, because every value is read by control name from
    /// that table. Text filters are copied as strings and ranges are converted with strtoble or
    /// Maths. Selector choices are already in Utils from MyComboBox. It always returns true.
    /// </summary>
    public bool subClick()
    {
      if(Utils.Module==1 || Utils.Module==2 || Utils.Module==3 || Utils.Module==4)
      {
        // Map bounds are read only when the browser is visible and showing the page titled 地图标注.
        // Otherwise the zeros set by AddTable remain.
        if(MyAdd.ReqCon("webb",alltable).Visible&&((WebBrowser)MyAdd.ReqCon("webb",alltable)).Document.Title=="地图标注")
        {
          IHTMLDocument2 doc=((WebBrowser)MyAdd.ReqCon("webb",alltable)).Document.DomDocument as IHTMLDocument2;
          IHTMLWindow2 win=doc.parentWindow as IHTMLWindow2;
          // InvokeMember with GetProperty reads the page script's global xmax, ymax, xmin and ymin
          // from its window object through late-bound COM, so the page must define all four.
          Type theType=win.GetType();
          object xmax=theType.InvokeMember("xmax",BindingFlags.GetProperty,null,win,new object[]{});
          object ymax=theType.InvokeMember("ymax",BindingFlags.GetProperty,null,win,new object[]{});
          object xmin=theType.InvokeMember("xmin",BindingFlags.GetProperty,null,win,new object[]{});
          object ymin=theType.InvokeMember("ymin",BindingFlags.GetProperty,null,win,new object[]{});
          Utils.xmax=Utils.Maths(xmax.ToString());
          Utils.ymax=Utils.Maths(ymax.ToString());
          Utils.xmin=Utils.Maths(xmin.ToString());
          Utils.ymin=Utils.Maths(ymin.ToString());
        }
        // These house-module reads run for modules 1–4. The module-specific block below then adds
        // each module's extra ranges.
        Utils.thisno=MyAdd.Request("thisno",alltable);
        Utils.address=MyAdd.Request("address",alltable);
        Utils.detail=MyAdd.Request("detail",alltable);
        Utils.names=MyAdd.Request("names",alltable);
        Utils.tel=MyAdd.Request("tel",alltable);
        Utils.areaa=Utils.strtoble(MyAdd.Request("areaa",alltable));
        Utils.areab=Utils.strtoble(MyAdd.Request("areab",alltable));
        Utils.pricea=Utils.strtoble(MyAdd.Request("pricea",alltable));
        Utils.priceb=Utils.strtoble(MyAdd.Request("priceb",alltable));
        Utils.floora=Utils.Maths(MyAdd.Request("floora",alltable));
        Utils.floorb=Utils.Maths(MyAdd.Request("floorb",alltable));
      }
      if(Utils.Module==1)
      {
        // Module 1 also reads the total-price and room-count ranges from rows 2 and 3, and the age
        // from row 5.
        Utils.allpricea=Utils.strtoble(MyAdd.Request("allpricea",alltable));
        Utils.allpriceb=Utils.strtoble(MyAdd.Request("allpriceb",alltable));
        Utils.unita=Utils.Maths(MyAdd.Request("unita",alltable));
        Utils.unitb=Utils.Maths(MyAdd.Request("unitb",alltable));
        Utils.addate=Utils.Maths(MyAdd.Request("addate",alltable));
      }
      else if(Utils.Module==2)
      {
        // Module 2's layout still includes row type 3, so its room-count boxes are read here as
        // well.
        Utils.unita=Utils.Maths(MyAdd.Request("unita",alltable));
        Utils.unitb=Utils.Maths(MyAdd.Request("unitb",alltable));
      }
      else if(Utils.Module==3)
      {
        Utils.baya=Utils.strtoble(MyAdd.Request("baya",alltable));
        Utils.bayb=Utils.strtoble(MyAdd.Request("bayb",alltable));
        Utils.addate=Utils.Maths(MyAdd.Request("addate",alltable));

        Utils.allpricea=Utils.strtoble(MyAdd.Request("allpricea",alltable));
        Utils.allpriceb=Utils.strtoble(MyAdd.Request("allpriceb",alltable));
        Utils.rentmoneya=Utils.strtoble(MyAdd.Request("rentmoneya",alltable));
        Utils.rentmoneyb=Utils.strtoble(MyAdd.Request("rentmoneyb",alltable));
      }
      else if(Utils.Module==4)
      {
        Utils.baya=Utils.strtoble(MyAdd.Request("baya",alltable));
        Utils.bayb=Utils.strtoble(MyAdd.Request("bayb",alltable));
        Utils.rentmoneya=Utils.strtoble(MyAdd.Request("rentmoneya",alltable));
        Utils.rentmoneyb=Utils.strtoble(MyAdd.Request("rentmoneyb",alltable));
      }

      else if(Utils.Module==5||Utils.Module==6)
      {
        Utils.thisno=MyAdd.Request("thisno",alltable);
        Utils.names=MyAdd.Request("names",alltable);
        Utils.tel=MyAdd.Request("tel",alltable);
        Utils.address=MyAdd.Request("address",alltable);
      }
      else if(Utils.Module==8)
      {
        Utils.names=MyAdd.Request("names",alltable);
      }
      else if(Utils.Module==9)
      {
        // The same map-bounds read as for modules 1–4. Module 9 shows a map but is not in that
        // earlier group, so the read is repeated here.
        if(MyAdd.ReqCon("webb",alltable).Visible&&((WebBrowser)MyAdd.ReqCon("webb",alltable)).Document.Title=="地图标注")
        {
          IHTMLDocument2 doc=((WebBrowser)MyAdd.ReqCon("webb",alltable)).Document.DomDocument as IHTMLDocument2;
          IHTMLWindow2 win=doc.parentWindow as IHTMLWindow2;
          Type theType=win.GetType();
          object xmax=theType.InvokeMember("xmax",BindingFlags.GetProperty,null,win,new object[]{});
          object ymax=theType.InvokeMember("ymax",BindingFlags.GetProperty,null,win,new object[]{});
          object xmin=theType.InvokeMember("xmin",BindingFlags.GetProperty,null,win,new object[]{});
          object ymin=theType.InvokeMember("ymin",BindingFlags.GetProperty,null,win,new object[]{});
          Utils.xmax=Utils.Maths(xmax.ToString());
          Utils.ymax=Utils.Maths(ymax.ToString());
          Utils.xmin=Utils.Maths(xmin.ToString());
          Utils.ymin=Utils.Maths(ymin.ToString());
        }
        Utils.names=MyAdd.Request("names",alltable);
        Utils.bus=MyAdd.Request("bus",alltable);
        Utils.builda=Utils.Maths(MyAdd.Request("builda",alltable));
        Utils.buildb=Utils.Maths(MyAdd.Request("buildb",alltable));
        Utils.holdsa=Utils.Maths(MyAdd.Request("holdsa",alltable));
        Utils.holdsb=Utils.Maths(MyAdd.Request("holdsb",alltable));
        // In module 9 these four boxes carry the 评估价 and 税务价 ranges from row 26, not floors or
        // rooms.
        Utils.floora=Utils.Maths(MyAdd.Request("floora",alltable));
        Utils.floorb=Utils.Maths(MyAdd.Request("floorb",alltable));
        Utils.unita=Utils.Maths(MyAdd.Request("unita",alltable));
        Utils.unitb=Utils.Maths(MyAdd.Request("unitb",alltable));
        Utils.detail=MyAdd.Request("detail",alltable);
      }
      else if(Utils.Module==12 || Utils.Module==21)
      {
        Utils.names=MyAdd.Request("names",alltable);
        Utils.detail=MyAdd.Request("detail",alltable);
      }
      else if(Utils.Module==14 || Utils.Module==29)
      {
        Utils.names=MyAdd.Request("names",alltable);
        Utils.tel=MyAdd.Request("tel",alltable);
        Utils.detail=MyAdd.Request("detail",alltable);
      }
      else if(Utils.Module==17)
      {
        Utils.thisno=MyAdd.Request("thisno",alltable);
        // Each of module 17's seven boxes has its own name (row 19: thisno, decor, detail, proadm;
        // row 20: names, tel, address), since Request gives the last box of a shared name.
        Utils.decor=MyAdd.Request("decor",alltable);
        Utils.address=MyAdd.Request("address",alltable);
        Utils.names=MyAdd.Request("names",alltable);
        Utils.tel=MyAdd.Request("tel",alltable);
        Utils.detail=MyAdd.Request("detail",alltable);
        Utils.proadm=MyAdd.Request("proadm",alltable);
      }
      // Set to 1 on every successful read. CloseClick leaves it untouched.
      Utils.MyTypes=1;
      seatable.Visible=false;
      alltable.Visible=false;
      seatable.Controls.Clear();
      // Clearing comes last, after every Request above. A new search needs AddTable to rebuild the
      // form.
      alltable.Controls.Clear();
      return true;
    }
    /// <summary>
    /// Discards typed text without copying it, but choices already written by MyComboBox stay in
    /// Utils until the next AddTable reset.
    /// </summary>
    private void CloseClick(object sender,EventArgs e)
    {
      seatable.Visible=false;
      alltable.Visible=false;
      seatable.Controls.Clear();
      alltable.Controls.Clear();
    }

  }
}
