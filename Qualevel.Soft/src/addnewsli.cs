using System;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.Soft
{
		/// <summary>
		/// New news category: the modinewsli form with no record loaded, saved by Insertnewsli
		/// under the newsli permission.
		/// </summary>
		public class addnewsli : modinewsli
		{
			public addnewsli()
			{
				this.Name="addnewsli";
				this.Text="addnewsli";
			}
			protected override bool Record(object sender, EventArgs e){ return true; }
			protected override bool Allowed(){ return Struser.strperm.newsli; }
			protected override bool Save(){ return DbInsert.Insertnewsli(name,Keyword,Descript,Utils.myid); }
		}
}
