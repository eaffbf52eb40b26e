using System;
using Qualevel.Data;

namespace Qualevel.Soft
{
	/// <summary>
	/// New job posting: the moditalent form with no record loaded, saved by Insertalent under
	/// the talent permission.
	/// </summary>
	public class addtalent : moditalent
	{
		public addtalent()
		{
			this.Name = "addtalent";
			this.Text = "addtalent";
		}
		protected override bool Record(object sender, EventArgs e) { return true; }
		protected override bool Allowed() { return Struser.strperm.talent; }
		protected override bool Save() { return DbInsert.Insertalent(name, treat, gender, educat, requests, number); }
	}
}
