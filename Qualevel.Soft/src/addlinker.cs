using System;
using Qualevel.Data;

namespace Qualevel.Soft
{
		/// <summary>
		/// New partner link: the modilinker form with no record loaded (type 0, WEB网站), saved by
		/// Insertlinker under the linker permission.
		/// </summary>
		public class addlinker : modilinker
		{
			public addlinker()
			{
				this.Name="addlinker";
				this.Text="addlinker";
			}
			protected override bool Record(object sender, EventArgs e){ return true; }
			protected override bool Allowed(){ return Struser.strperm.linker; }
			protected override bool Save(){ return DbInsert.Insertlinker(title,address,image,type); }
		}
}
