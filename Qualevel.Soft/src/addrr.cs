namespace Qualevel.Soft
{
	/// <summary>
	/// 商业出租录入 (module 4): the addhouse body on the retail table, type 3.
	/// </summary>
	public class addrr : addhouse
	{
		public addrr() : base(4, false)
		{
			this.Name = "addrr";
			this.Text = "addrr";
		}
	}
}
